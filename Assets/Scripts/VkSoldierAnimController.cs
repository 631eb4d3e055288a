using UnityEngine;

/// <summary>The rider of a horse with soldier: hit, falling and dead.</summary>
public class VkSoldierAnimController : MonoBehaviour
{
	public bool horseman_hit, horseman_dead, died;
}
