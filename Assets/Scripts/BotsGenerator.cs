using UnityEngine;

/// <summary>The enemy boats of a boat level and their route.</summary>
public class BotsGenerator : MonoBehaviour
{
	public static int totalNumberOfWayPoints;
	public static Vector3[] wayPointContainer;
	public int boatCount;
	public GameObject[] boat;
}
