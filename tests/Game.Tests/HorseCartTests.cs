/*
 * Plays the horse-cart mission. Mission builds the level's waypoints, spawn point and generator
 * behind its briefing, and PressStart leaves the briefing. Tests then damage carts and read the
 * generator's static counters and the game-over flags. BattleTest supplies Briefing, Player,
 * Levels and the soldier helpers. The last test first plays a knights' mission and then loads a
 * new level, so the cart mission's kill count and its hold on carts are checked after earlier
 * play.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class HorseCartTests : BattleTest
{
	/// <summary>The cart level as its scene holds it, its briefing up.</summary>
	static void Mission()
	{
		PlayGameType.singlePlayGameType = SinglePlayGameType.TypeTwelve;
		PlayGameType.singlePlayGameTypeLevel = 2;
		PlayGameType.environmentType = EnvironmentType.EnvironmentOne;
		GameObject route = new GameObject("waypoints_HorseCart");
		Child(route, "w0").transform.position = new Vector3(0, 0, 60);
		Child(route, "w1").transform.position = new Vector3(-20, 0, 60);
		Child(new GameObject("spawnpoints_HorseCart"), "sp0").transform.position = new Vector3(0, 0, 40);
		// The generator is built inactive and switched on only once both components are attached.
		// Its startup code then finds ShowWaveText already on the object.
		GameObject generator = new GameObject("HorseCartGenerator");
		generator.SetActive(false);
		generator.AddComponent<ShowWaveText>();
		generator.AddComponent<HorseCartGenerator>();
		generator.SetActive(true);
		Briefing();
		Engine.Step();
	}

	static void PressStart()
	{
		Engine.Press("START");
		// Sixty frames give the generator time to send out its carts.
		Engine.Step(60);
	}

	[Fact]
	public void TheMissionIsWonWhenEnoughCartsAreStopped()
	{
		Mission();
		PressStart();
		DamageReceiverHorseCart[] carts = Object.FindObjectsOfType<DamageReceiverHorseCart>();
		// Eight carts are out after START, and the wave text is showing.
		Assert.Equal(8, carts.Length);
		Assert.True(HorseCartGenerator.showWave.show);
		// The last cart spawned is stopped first: the others still run, so the mission goes on.
		carts[carts.Length - 1].ApplyDamage(new damagePar(500, Vector3.forward, 1));
		Engine.Step(2);
		Assert.False(GameOverScript.gameOver);
		carts[0].ApplyDamage(new damagePar(500, Vector3.forward, 1));
		// Stopping a second cart ends the mission in a win. By the time the win screen shows, two
		// carts are stopped and two have reached the end.
		Assert.True(Engine.StepUntil(() => WonSinglePlayer.instance != null, 3000));
		Assert.True(GameOverScript.win);
		Assert.Equal(2, HorseCartGenerator.totalKilledKnightsInTheScene);
		Assert.Equal(2, HorseCartGenerator.reachedEnd);
	}

	[Fact]
	public void TheMissionIsLostWhenTheLastCartEscapes()
	{
		Mission();
		PressStart();
		// With only one cart stopped, the game ends lost once three carts reach the end. The
		// WonSinglePlayer screen still appears afterwards.
		Object.FindObjectsOfType<DamageReceiverHorseCart>()[0].ApplyDamage(new damagePar(500, Vector3.forward, 1));
		Assert.True(Engine.StepUntil(() => GameOverScript.gameOver, 3000));
		Assert.False(GameOverScript.win);
		Assert.Equal(3, HorseCartGenerator.reachedEnd);
		Assert.True(Engine.StepUntil(() => WonSinglePlayer.instance != null, 300));
	}

	[Fact]
	public void ANextMissionCountsItsOwnKillsAndHoldsItsCartsUntilStart()
	{
		// A knights' mission: START, then a foot soldier speared down.
		Player();
		Levels();
		GameObject knight = KnightSoldier(2);
		knight.SetActive(true);
		Briefing();
		Engine.Step();
		PressStart();
		Throw(knight.transform.position);
		// A destroyed GameObject compares false, so this checks that the spear removed the knight.
		Assert.False(knight);

		// The next mission's scene: a cart level with infantry, behind its briefing.
		Application.LoadLevel(13);
		Engine.Step();
		Spawn<HUD>();
		Spawn<GameOverScript>();
		Player();
		Levels();
		GameObject[] soldiers = { Infantry(2), Infantry(3) };
		foreach (GameObject soldier in soldiers)
			soldier.SetActive(true);
		Mission();
		// No cart exists before START: the generator holds them back behind the briefing.
		Assert.Empty(Object.FindObjectsOfType<DamageReceiverHorseCart>());
		PressStart();
		Assert.Equal(8, Object.FindObjectsOfType<DamageReceiverHorseCart>().Length);
		// Kills are counted from here. Two speared infantry add 2 to the HUD count and set
		// SoldierGenerator's count to 2, with nothing carried over from the knights' mission.
		int kills = HUD.deadCountHUD;
		foreach (GameObject soldier in soldiers)
			Throw(soldier.transform.position);
		Assert.False(soldiers[0] || soldiers[1]);
		Assert.Equal(kills + 2, HUD.deadCountHUD);
		Assert.Equal(2, SoldierGenerator.totalKilledSoldiersInTheScene);
	}
}
