// Stand-in for the Standard Assets image effects (ImageEffectBase, ImageEffects): an effect's
// material made from its shader, and the distortion pass, which sets the material's values.
// Nothing is rendered.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;
    Material effectMaterial;

    protected Material material
    {
        get
        {
            if (effectMaterial == null)
                effectMaterial = new Material(shader);
            return effectMaterial;
        }
    }
}

public static class ImageEffects
{
    public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
    {
        material.SetFloat("_Angle", angle);
        material.SetVector("_CenterRadius", new Vector4(center.x, center.y, radius.x, radius.y));
    }
}
