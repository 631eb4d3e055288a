using UnityEngine;

/// <summary>
/// What the battle's simpler targets share: hit points from the level, a direct hit of the weapon's
/// full damage or a splash that falls off from full at 1 unit to none at range from explosion.pos
/// (both raised by explosion), and death once the hit points are gone.
/// </summary>
public class DamageReceiverBase : MonoBehaviour
{
	public float hitPoints;
	public float range = 3f;
	public bool directHit, doDamage;
	protected bool killed;

	protected virtual void Start()
	{
		hitPoints = WeaponDetails.enemiesHealth();
	}

	protected virtual void Update()
	{
		if (!directHit && !doDamage)
			return;
		float damage = PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult ? CatapultLauncher.damage : SpearLauncher.damage;
		if (!directHit)
			damage *= Mathf.Clamp01((range - Vector3.Distance(explosion.pos, transform.position)) / (range - 1f));
		directHit = doDamage = false;
		if (damage > 0f)
			ApplyDamage(new damagePar(damage, (transform.position - explosion.pos).normalized, 2f));
	}

	public virtual void ApplyDamage(damagePar hit)
	{
		if (killed)
			return;
		hitPoints -= hit.damage;
		if (hitPoints > 0f)
			return;
		killed = true;
		Killed();
	}

	/// <summary>A kill pays the enemy's coins and experience, counts on the HUD and removes the target.</summary>
	protected virtual void Killed()
	{
		ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.ENEMY, GlobalScript.episode, GlobalScript.level, 0f);
		ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.ENEMY);
		HUD.deadCountHUD++;
		HUD.instance.UpdateKillsInsinglePlayer();
		Destroy(gameObject);
	}
}
