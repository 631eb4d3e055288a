/// <summary>An enemy of the wave level (tag bloodenemy): its death counts toward the wave (enemy_ai_changed.killed_no).</summary>
public class DamageReceiver12 : DamageReceiverBase
{
	public void ApplyDamage(float damage)
	{
		ApplyDamage(new damagePar(damage, UnityEngine.Vector3.zero, 1f));
	}

	protected override void Killed()
	{
		enemy_ai_changed.killed_no++;
		HUD.deadCountHUD++;
		HUD.instance.UpdateKillsInsinglePlayer();
		Destroy(gameObject);
	}
}
