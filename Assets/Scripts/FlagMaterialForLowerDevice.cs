/*
 * At start, sets this object's MeshRenderer material from Resources: "Flags_Low" on lower-end
 * devices, otherwise "Flags".
 */
using UnityEngine;

public class FlagMaterialForLowerDevice : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(SceneLoader.isLowerEndDevice)
		{
			GetComponent<MeshRenderer> ().sharedMaterial = Resources.Load ("Flags_Low") as Material;
		}
		else
		{
			GetComponent<MeshRenderer> ().sharedMaterial = Resources.Load ("Flags") as Material;
		}
	}
}
