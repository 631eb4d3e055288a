using UnityEngine;

/// <summary>A knight's foot soldier's reaction to a hit: struck, then stopping, then walking on.</summary>
public class soldier_ai_timing : MonoBehaviour
{
	public bool soldier_hit, soldier_stop, soldier_walk;
}
