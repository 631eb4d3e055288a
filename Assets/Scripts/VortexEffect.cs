/*
 * Full-screen vortex distortion that also runs in edit mode. Each rendered image goes through
 * ImageEffects.RenderDistortion with the inherited material and the angle, center and radius
 * fields.
 */
using UnityEngine;

[ExecuteInEditMode(), AddComponentMenu("Image Effects/Displacement/Vortex")]
public class VortexEffect : ImageEffectBase
		
{
	public Vector2 radius = new Vector2(0.4f,0.4f);
	public float angle = 50f;
	public Vector2 center = new Vector2(0.5f, 0.5f);
	
	void OnRenderImage (RenderTexture source, RenderTexture destination){
		ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);	
	}
}
