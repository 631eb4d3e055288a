using UnityEngine;

/// <summary>An infantry soldier on its walk: its group, once until it is counted as crossed, and whether it walks on.</summary>
public class SoldierWalk : MonoBehaviour
{
	public int group_id;
	public bool once = true, soldierStartAgain;
}
