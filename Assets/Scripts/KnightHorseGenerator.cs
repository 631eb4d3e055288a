using UnityEngine;

/// <summary>
/// The knights' level: its groups and which were hit, the route, and the knights alive, killed
/// and killed by lung or heart shots, which decide the quest's result.
/// </summary>
public class KnightHorseGenerator : MonoBehaviour
{
	public static bool overlap;
	public static int L, totalKilledKnightsInTheScene, currentKnights, totalKnightsInTheScene, lungCount, heartCount, totalNumberOfWayPoints;
	public static Vector3[][] wayPointContainer;
	public bool[] group_hit;
	public int no_of_enemies;
}
