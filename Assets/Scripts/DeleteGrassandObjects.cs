/*
 * On iPad and iPhone device types, destroys its own object at start, then frees unused assets and
 * forces garbage collection.
 */
using UnityEngine;

public class DeleteGrassandObjects : MonoBehaviour
{
	void Start ()
    {
        if (SceneLoader.Device_Type == DeviceResolutionType.Ipad || SceneLoader.Device_Type == DeviceResolutionType.Iphone)
        {
            DestroyImmediate(gameObject);
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
	}
}
