using UnityEngine;

/// <summary>One hit handed to an enemy's ApplyDamage: the damage, the push direction and the ragdoll force factor.</summary>
public class damagePar
{
	public float damage;
	public Vector3 dir;
	public float factor;

	public damagePar(float damage, Vector3 dir, float factor)
	{
		this.damage = damage;
		this.dir = dir;
		this.factor = factor;
	}
}
