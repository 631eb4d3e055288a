using UnityEngine;

/// <summary>Which of the four power-ups (cube, sphere, capsule, cylinder) the player has shot.</summary>
public class PowerUpHit : MonoBehaviour
{
	public bool isPowerHit1, isPowerHit2, isPowerHit3, isPowerHit4;
}
