using UnityEngine;

/// <summary>The infantry level: its soldiers by group, hits, the group targeted, crossings and kills.</summary>
public class SoldierGenerator : MonoBehaviour
{
	public static bool hitSoldier, show_healthbar;
	public static int xTargetGroup, totalKilledSoldiersInTheScene, soldierCount;
	public int crossedSoldier, no_of_groups;
	public GameObject[][] soldier;

	/// <summary>Each infantry level counts its own kills.</summary>
	void Awake()
	{
		totalKilledSoldiersInTheScene = 0;
	}
}
