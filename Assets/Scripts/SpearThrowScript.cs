using UnityEngine;

/// <summary>A thrown spear's landing: machinefire is raised once the spear has struck what hit holds.</summary>
public class SpearThrowScript : MonoBehaviour
{
	public static bool machinefire;
	public static RaycastHit hit;
}
