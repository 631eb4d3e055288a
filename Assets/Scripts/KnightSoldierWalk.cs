using UnityEngine;

/// <summary>A knight's foot soldier on its walk: its group, its waypoints and whether it walks on or turns on a far shooter.</summary>
public class KnightSoldierWalk : MonoBehaviour
{
	public int group_id, wayPointCount;
	public bool longRangeFlag_KSW, soldierStartAgain;
}
