using UnityEngine;

/// <summary>A remote AI soldier's state: firing, and in combat.</summary>
public class AIRemote : MonoBehaviour
{
	public bool fire, CombatMode;
}
