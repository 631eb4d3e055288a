/// <summary>A horse cart of the catapult levels (on a child of the cart tagged horseCart): when it breaks, the whole cart is gone and counts as killed.</summary>
public class DamageReceiverHorseCart : DamageReceiverBase
{
	protected override void Killed()
	{
		HorseCartGenerator.totalKilledKnightsInTheScene++;
		ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.Kill_Enemy, GlobalScript.episode, GlobalScript.level, 0f);
		ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Cavalry);
		HUD.deadCountHUD++;
		HUD.instance.UpdateKillsInsinglePlayer();
		Destroy(transform.root.gameObject);
	}
}
