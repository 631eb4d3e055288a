using UnityEngine;

/// <summary>A knight's horse's animation: the rider's fall, whether its health bar may show, and its target arrow.</summary>
public class HorseAnimController : MonoBehaviour
{
	public bool horseman_dead, health_show;
	public ArrowOnScreen arrowOnScreen;
}
