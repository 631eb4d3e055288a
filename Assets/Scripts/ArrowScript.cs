using UnityEngine;

/// <summary>The bow's shot as the enemies see it: machineFire is raised for a shot that landed at hit.</summary>
public class ArrowScript : MonoBehaviour
{
	public static bool machineFire;
	public static RaycastHit hit;
}
