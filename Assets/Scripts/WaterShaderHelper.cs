/*
 * Every frame caps the material's shader at LOD 300 and passes it a light direction: the assigned
 * transform's forward, or a fixed default.
 */
using UnityEngine;

public class WaterShaderHelper : MonoBehaviour
{
	public Transform lightDir;

	public virtual void Update () {
		Material mat = GetComponent<Renderer>().material;
		mat.shader.maximumLOD = 300;
		
		// Set default, or global light direction
		if (lightDir)
			mat.SetVector("_WorldLightDir", lightDir.forward);
		else
			mat.SetVector("_WorldLightDir", new Vector3(0.7f, 0.7f, 0));
	}
}
