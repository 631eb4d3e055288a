using UnityEngine;

/// <summary>
/// The aim: each frame the spear's target is where the crosshair, the middle of the main camera's
/// view, meets the world. ekaurtexture switches the spear's crosshair on.
/// </summary>
public class aimchangescript : MonoBehaviour
{
	public static bool ekaurtexture;
	public SpearFireScript spearFireScript;

	void Update()
	{
		if (spearFireScript == null)
			return;
		Transform cam = Camera.main.transform;
		RaycastHit hit;
		spearFireScript.directionfromC = Physics.Raycast(cam.position, cam.forward, out hit) ? hit.point : cam.position + cam.forward * 1000f;
	}
}
