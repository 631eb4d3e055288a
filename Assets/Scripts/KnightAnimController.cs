using UnityEngine;

/// <summary>The rider's animation on a knight's horse: horseman_dead plays the fall.</summary>
public class KnightAnimController : MonoBehaviour
{
	public bool horseman_dead;
}
