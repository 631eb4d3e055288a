using UnityEngine;

/// <summary>A horse-cart soldier's reaction: struck, or alarmed by a blast near him.</summary>
public class HorseCartSoldierAITiming : MonoBehaviour
{
	public bool is_hit, self_hit;
}
