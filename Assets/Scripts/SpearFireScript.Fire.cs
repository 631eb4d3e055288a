using UnityEngine;

public partial class SpearFireScript
{
	/// <summary>
	/// Throws one spear when the fire rate allows: the throw pose, then showHealthHit aims and
	/// launches it. An empty quiver throws nothing, and once no refill is left it shows OUT OF AMMO.
	/// </summary>
	public virtual void Fire()
	{
		if (bowsLeft == 0)
		{
			nothingLeft = true;
			return;
		}
		if (Time.time < nextFireTime)
			return;
		// showHealthHit adds fireRate once the spear leaves the hand, 0.2 s from now.
		nextFireTime = Time.time + 0.2f;
		FirstAnimatorScript.fire = true;
		StartCoroutine(showHealthHit());
	}
}
