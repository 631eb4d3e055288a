using UnityEngine;
using UnityHost;
using Xunit;

public class HorseCartTests : BattleTest
{
	GameObject Mission()
	{
		PlayGameType.singlePlayGameType = SinglePlayGameType.TypeTwelve;
		PlayGameType.singlePlayGameTypeLevel = 2;
		PlayGameType.environmentType = EnvironmentType.EnvironmentOne;
		GameObject route = new GameObject("waypoints_HorseCart");
		Child(route, "w0").transform.position = new Vector3(0, 0, 60);
		Child(route, "w1").transform.position = new Vector3(-20, 0, 60);
		Child(new GameObject("spawnpoints_HorseCart"), "sp0").transform.position = new Vector3(0, 0, 40);
		GameObject generator = new GameObject("HorseCartGenerator");
		generator.SetActive(false);
		generator.AddComponent<ShowWaveText>();
		generator.AddComponent<HorseCartGenerator>();
		generator.SetActive(true);
		new GameObject("DemoCam").AddComponent<CameraTransitions>().ChangeColor();
		Engine.Step(60);
		return generator;
	}

	[Fact]
	public void TheMissionIsWonWhenEnoughCartsAreStopped()
	{
		Mission();
		DamageReceiverHorseCart[] carts = Object.FindObjectsOfType<DamageReceiverHorseCart>();
		Assert.Equal(8, carts.Length);
		Assert.True(HorseCartGenerator.showWave.show);
		carts[0].ApplyDamage(new damagePar(500, Vector3.forward, 1));
		carts[2].ApplyDamage(new damagePar(500, Vector3.forward, 1));
		Assert.True(Engine.StepUntil(() => WonSinglePlayer.instance != null, 3000));
		Assert.True(GameOverScript.win);
		Assert.Equal(2, HorseCartGenerator.totalKilledKnightsInTheScene);
		Assert.Equal(2, HorseCartGenerator.reachedEnd);
	}

	[Fact]
	public void TheMissionIsLostWhenTheLastCartEscapes()
	{
		Mission();
		Object.FindObjectsOfType<DamageReceiverHorseCart>()[0].ApplyDamage(new damagePar(500, Vector3.forward, 1));
		Assert.True(Engine.StepUntil(() => GameOverScript.gameOver, 3000));
		Assert.False(GameOverScript.win);
		Assert.Equal(3, HorseCartGenerator.reachedEnd);
		Assert.True(Engine.StepUntil(() => WonSinglePlayer.instance != null, 300));
	}
}
