using UnityEngine;
using UnityHost;
using Xunit;

public class CatapultTests : BattleTest
{
	/// <summary>Sets the level and its weapon, as the mission select does, before its enemies are built.</summary>
	static void Level(SinglePlayGameType level, SinglePlayWeapon weapon)
	{
		PlayGameType.singlePlayGameType = level;
		PlayGameType.singlePlayWeapon = weapon;
	}

	/// <summary>A stone lands at the point: the dispatcher (explosion) with its trigger below it.</summary>
	static void Land(Vector3 at)
	{
		Engine.Step();
		GameObject stone = new GameObject("stone");
		stone.SetActive(false);
		stone.transform.position = at;
		GameObject trigger = Part(stone, "trigger", typeof(SphereCollider), typeof(CatapultTriggerEnter));
		trigger.GetComponent<SphereCollider>().isTrigger = true;
		stone.AddComponent<explosion>().trigger = trigger.transform;
		stone.SetActive(true);
		Engine.Step(3);
	}

	/// <summary>A cart tagged horseCart: the horse, then the cart that takes the blows.</summary>
	static DamageReceiverHorseCart Cart(float x)
	{
		GameObject cart = new GameObject("HorseCart") { tag = "horseCart" };
		cart.transform.position = new Vector3(x, 1, 40);
		Child(cart, "horse");
		return Part(cart, "cart", typeof(BoxCollider), typeof(DamageReceiverHorseCart)).GetComponent<DamageReceiverHorseCart>();
	}

	static DamageReceiverBoat Boat(float x)
	{
		GameObject boat = new GameObject("Boat") { tag = "Boat" };
		boat.transform.position = new Vector3(x, 1, 40);
		boat.AddComponent<BoxCollider>();
		Part(boat, "guard", typeof(DamageReceiverT14BoatGaurd)).tag = "soldier";
		return boat.AddComponent<DamageReceiverBoat>();
	}

	[Fact]
	public void AnImpactSplashesTheEnemiesNearItAndHitsTheStruckOneHarder()
	{
		gunconfiguration.Damage_Cat = gunconfiguration.Damage_Sp = 100;
		PlayGameType.singlePlayGameTypeLevel = 1;
		Player();
		new GameObject("launchers").AddComponent<CatapultLauncher>().gameObject.AddComponent<SpearLauncher>();
		Engine.Step();
		GameObject[] enemies = EnemiesOfEachTag();

		// The jungle: a struck cart loses the stone's full damage, one 2 units off half, a rider 1.5 off a quarter.
		Level(SinglePlayGameType.CATAPULT_JUNGLE, SinglePlayWeapon.Catapult);
		DamageReceiverHorseCart struckCart = Cart(0), nearCart = Cart(2);
		var rider = Wire<DamageReceiverHorseSoldier>(Enemy("soldier", new Vector3(0, 1, 41.5f), null, null, typeof(DamageReceiverHorseSoldier), typeof(HorseCartSoldierAITiming), typeof(RagdoLLinstantiatorNEW)));
		Land(new Vector3(0, 1, 40));
		Assert.Equal(60, struckCart.hitPoints);
		Assert.Equal(110, nearCart.hitPoints);
		Assert.Equal(135, rider.hitPoints);

		// The river: a struck soldier loses it all, one 3 units off half.
		Level(SinglePlayGameType.CATAPULT_RIVER, SinglePlayWeapon.Catapult);
		var infantry = new SoldierDamageController[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject soldier = Enemy("p_soldier", new Vector3(3 * i, 1, 60), null, null, typeof(SoldierDamageController), typeof(SoldierWalk), typeof(VSoldierAiTiming), typeof(RagdoLLinstantiatorNEW));
			infantry[i] = Wire<SoldierDamageController>(soldier);
		}
		// The river's generator holds its soldiers in groups, as it spawned them.
		SoldierGenerator soldiers = Object.FindObjectOfType<SoldierGenerator>();
		soldiers.no_of_groups = 1;
		soldiers.soldier = new[] { new[] { infantry[0].gameObject, infantry[1].gameObject } };
		Land(new Vector3(0, 1, 60));
		Assert.Equal(60, infantry[0].hitPoints);
		Assert.Equal(110, infantry[1].hitPoints);

		// The top tower: a struck boat and one 2 units off, its guard drawing the blast to it.
		Level(SinglePlayGameType.CATAPULT_TOP_TOWER, SinglePlayWeapon.Catapult);
		DamageReceiverBoat struckBoat = Boat(20), nearBoat = Boat(22);
		Land(new Vector3(20, 1, 40));
		Assert.Equal(60, struckBoat.hitPoints);
		Assert.Equal(110, nearBoat.hitPoints);

		// The boats: a stone on a hull splashes its guard 1.5 units off.
		Level(SinglePlayGameType.CATAPULT_BOAT, SinglePlayWeapon.Catapult);
		GameObject hull = new GameObject("Boat") { tag = "Boat" };
		hull.transform.position = new Vector3(40, 1, 40);
		hull.AddComponent<BoxCollider>();
		GameObject guard = Part(hull, "guard", typeof(DamageReceiverBoatGuard));
		guard.tag = "blood";
		guard.transform.position = new Vector3(41.5f, 1, 40);
		BotsGenerator boats = new GameObject("EnemyBoatsGenerator").AddComponent<BotsGenerator>();
		boats.boatCount = 1;
		boats.boat = new[] { hull };
		Land(new Vector3(40, 1, 40));
		Assert.Equal(85, guard.GetComponent<DamageReceiverBoatGuard>().hitPoints);

		// The battering ram's spear launcher: a struck knight, a soldier 1.5 units off on each side and
		// a knight 1.5 behind: every one in range takes its share.
		Level(SinglePlayGameType.BATTERING_RAM, SinglePlayWeapon.Spear);
		enemies[2].transform.position = At(6) + new Vector3(1.5f, 0, 0);
		GameObject otherSoldier = KnightSoldier(6), otherKnight = Knight(6);
		otherSoldier.transform.position = At(6) - new Vector3(1.5f, 0, 0);
		otherKnight.transform.position = At(6) + new Vector3(0, 0, 1.5f);
		otherSoldier.SetActive(true);
		otherKnight.SetActive(true);
		Land(At(6));
		Assert.Equal(60, enemies[6].GetComponent<KnightDamageReceiver>().hitPoints);
		Assert.Equal(110, enemies[2].GetComponent<DamageReceiverSoldier>().hitPoints);
		Assert.Equal(110, otherSoldier.GetComponent<DamageReceiverSoldier>().hitPoints);
		Assert.Equal(135, otherKnight.GetComponent<KnightDamageReceiver>().hitPoints);
	}
}
