using UnityEngine;

/// <summary>The route of the boats of the T14 levels.</summary>
public class BoatGenerator : MonoBehaviour
{
	public static int totalNumberOfWayPoints;
	public static Vector3[] wayPointContainer;
}
