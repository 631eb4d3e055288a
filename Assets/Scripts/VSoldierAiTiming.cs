using UnityEngine;

/// <summary>An infantry soldier's animation: hit and dead.</summary>
public class VSoldierAiTiming : MonoBehaviour
{
	public bool is_hit, died;
}
