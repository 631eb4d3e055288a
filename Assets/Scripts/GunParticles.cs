using UnityEngine;

/// <summary>The muzzle effect of the player's weapon: Start finds its particles again after the trace is replaced.</summary>
public class GunParticles : MonoBehaviour
{
	public ParticleSystem[] particles;

	public void Start()
	{
		particles = GetComponentsInChildren<ParticleSystem>();
	}
}
