using UnityEngine;

/// <summary>A horse with soldier: hit, its rider dead, and whether its health bar may show.</summary>
public class VkHorseAnimController : MonoBehaviour
{
	public bool health_show, horseman_dead, h_hit;
}
