/*
 * Applies damage directly to enemy receivers built as the levels hold them. It checks hit points,
 * destruction, the coins and experience paid, and the kill counters kept by the HUD and the
 * generators. BattleTest zeroes these statics for each test, so every sum here starts from zero.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class EnemyDamageTests : BattleTest
{
	[Fact]
	public void EachReceiverLosesHitPointsDiesAtZeroPaysAndCountsTheKill()
	{
		Player();
		GameObject[] enemies = EnemiesOfEachTag();
		PlayGameType.singlePlayGameType = SinglePlayGameType.AttackEasyMode;
		Engine.Step();
		var soldier = enemies[3].GetComponent<SoldierDamageController>();
		// The infantry soldier starts at 160 hit points, so 60 damage leaves 100 and it stays
		// alive.
		soldier.ApplyDamage(new damagePar(60, Vector3.forward, 1));
		Assert.Equal(100, soldier.hitPoints);
		Assert.True(enemies[3]);
		// Killing with the first damaging hit pays the one-shot coins; each kill pays experience and counts.
		enemies[6].GetComponent<KnightDamageReceiver>().ApplyDamage(new damagePar(500, Vector3.forward, 1));
		enemies[7].GetComponent<VkDamageReceiver>().ApplyDamage(new damagePar(500, Vector3.forward, 1));
		Engine.Step(3);
		// The two one-hit kills pay 20 coins and 30 experience between them. They count two dead
		// on the HUD but only one in the knight generator's total.
		Assert.Equal(15 + 5, ScoreSinglePlayer.Coins);
		Assert.Equal(20 + 10, ScoreSinglePlayer.Experience);
		Assert.Equal(2, HUD.deadCountHUD);
		Assert.Equal(1, KnightHorseGenerator.totalKilledKnightsInTheScene);
		soldier.ApplyDamage(new damagePar(100, Vector3.forward, 1));
		Engine.Step(3);
		Assert.False(enemies[3]);
		// The soldier's second hit finishes it. It adds no coins, since its first damaging hit
		// didn't kill, but pays 10 more experience, taking 30 to 40.
		Assert.Equal(20, ScoreSinglePlayer.Coins);
		Assert.Equal(40, ScoreSinglePlayer.Experience);
		Assert.Equal(3, HUD.deadCountHUD);
		Assert.Equal(1, SoldierGenerator.totalKilledSoldiersInTheScene);
	}

	[Fact]
	public void HorseAndElephantSoldiersTakeTheDamageOfTheirOwnHitAndFallInOneScene()
	{
		Player();
		Levels();
		var horse = Wire<DamageReceiverHorseSoldier>(Enemy("soldier", At(1), null, null, typeof(DamageReceiverHorseSoldier), typeof(HorseCartSoldierAITiming), typeof(RagdoLLinstantiatorNEW)));
		GameObject elephantObj = Enemy("soldier", At(2), null, null, typeof(DamageReceiverElephantSoldier), typeof(SoldierAnimController), typeof(RagdoLLinstantiatorNEW));
		Part(elephantObj, "Rider", typeof(KnightAnimController));
		var elephant = Wire<DamageReceiverElephantSoldier>(elephantObj);
		Engine.Step();
		horse.ApplyDamage(new damagePar(40, Vector3.forward, 1));
		elephant.ApplyDamage(new damagePar(70, Vector3.forward, 1));
		// Both soldiers start at 160 hit points, so 40 and 70 damage leave 120 and 90.
		Assert.Equal(120, horse.hitPoints);
		Assert.Equal(90, elephant.hitPoints);
		horse.ApplyDamage(new damagePar(200, Vector3.forward, 1));
		Engine.Step(3);
		Assert.False(horse);
		Assert.Equal(15, ScoreSinglePlayer.Experience);
		// Each class keeps its own bodies: the elephant's rider falls after the cart's.
		elephant.ApplyDamage(new damagePar(200, Vector3.forward, 1));
		Engine.Step(3);
		Assert.False(elephant);
	}
}
