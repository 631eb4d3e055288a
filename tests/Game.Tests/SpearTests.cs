/*
 * Battle tests for the spear weapon: throws at one enemy of each damage receiver type, a head hit
 * that scores and shows HEADSHOT, the HUD spear count running down to OUT OF AMMO, and a power-up
 * capsule that raises damage and later drops it back. Each test builds its player and targets
 * through the BattleTest helpers and advances frames with Engine.Step.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class SpearTests : BattleTest
{
	[Fact]
	public void ThrowsReachTheReceiverOfEachEnemyTag()
	{
		// With Damage_Sp at 60, only the first receiver is expected to lose hit points, ending
		// between 145 and 150; the other seven are expected to read 100.
		gunconfiguration.Damage_Sp = 60;
		Player();
		GameObject[] enemies = EnemiesOfEachTag();
		Engine.Step();
		foreach (GameObject enemy in enemies)
			Throw(enemy.transform.position);
		Assert.InRange(enemies[0].GetComponent<DamageReceiver12>().hitPoints, 145, 150);
		Assert.Equal(100, enemies[1].GetComponent<DamageReceiver>().hitPoints);
		Assert.Equal(100, enemies[2].GetComponent<DamageReceiverSoldier>().hitPoints);
		Assert.Equal(100, enemies[3].GetComponent<SoldierDamageController>().hitPoints);
		Assert.Equal(100, enemies[4].GetComponent<DamageReceiverBoatGuard>().hitPoints);
		Assert.Equal(100, enemies[5].GetComponent<VDamageReceiver>().hitPoints);
		Assert.Equal(100, enemies[6].GetComponent<KnightDamageReceiver>().hitPoints);
		Assert.Equal(100, enemies[7].GetComponent<VkDamageReceiver>().hitPoints);
		// The eighth spear emptied the quiver with no reserve: the reserve is refilled, and the HUD counts it.
		Assert.Equal(500, HUD.globalbullets);
	}

	[Fact]
	public void HeadShotScoresAndShowsHeadshot()
	{
		Player();
		GameObject enemy = Enemy("bloodenemy", At(3), "Bip01 Head", null, typeof(DamageReceiver12));
		enemy.SetActive(true);
		Engine.Step();
		cam.transform.LookAt(enemy.transform.position);
		// Aiming the camera at the head-tagged enemy and pressing fire should, within 100 steps,
		// score 100 at multiplier 3 and count one headshot.
		Engine.Press("fire");
		Assert.True(Engine.StepUntil(() => Engine.Labels.Contains("HEADSHOT"), 100));
		Assert.Equal(100, HUD.scorePlayer);
		Assert.Equal(3, HUD.multiplierPlayer);
		Assert.Equal(1, enemy_ai_changed.headshots);
		Assert.InRange(enemy.GetComponent<DamageReceiver12>().hitPoints, 129, 140);
		Engine.Step(200);
	}

	[Fact]
	public void TheHudCountsTheSpearsCarriedUntilAnEmptyQuiverWithNoRefillStopsTheFire()
	{
		gunconfiguration.Damage_Sp = 1;
		Player();
		// With totalBows at 2 the HUD starts by showing 10. Ten throws fire ten spears and bring
		// the count to 0, and after 200 more steps an eleventh throw fires nothing and shows OUT
		// OF AMMO.
		spear.totalBows = 2;
		GameObject enemy = Enemy("blood", At(3), null, null, typeof(DamageReceiver));
		enemy.SetActive(true);
		Engine.Step();
		Assert.Contains("10", UIToolkit.shownTexts);
		for (int i = 0; i < 10; i++)
			Throw(enemy.transform.position);
		Assert.Equal(10, enemy_ai_changed.bullets_fired);
		Assert.Contains("0", UIToolkit.shownTexts);
		Engine.Step(200);
		Throw(enemy.transform.position);
		Assert.Equal(10, enemy_ai_changed.bullets_fired);
		Assert.Contains("OUT OF AMMO", Engine.Labels);
	}

	[Fact]
	public void APowerUpHitBoostsDamageForAMinute()
	{
		Player();
		GameObject capsule = Enemy("IsPower", At(3), null, null);
		capsule.name = "Capsule";
		capsule.SetActive(true);
		Engine.Step();
		Throw(capsule.transform.position);
		// The capsule hit sets damage to 250, sets the third power-hit flag and destroys the
		// capsule, which Unity's bool conversion then reports as false; after 3000 steps damage is
		// back to 200.
		Assert.Equal(250, spear.damage);
		Assert.True(Object.FindObjectOfType<PowerUpHit>().isPowerHit3);
		Assert.False(capsule);
		Engine.Step(3000);
		Assert.Equal(200, spear.damage);
	}
}
