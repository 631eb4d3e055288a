using UnityEngine;
using UnityHost;
using Xunit;

public class WaveLevelTests : BattleTest
{
	/// <summary>The wave level as its scene holds it: six near positions for the level, each with its
	/// waypoint and spawn point 20 units ahead, and the director with its banner and score screen.</summary>
	static enemy_ai_changed WaveLevel()
	{
		GameObject positions = new GameObject("Enemy_positions"), spawns = new GameObject("spawnpts");
		for (int i = 0; i < 6; i++)
		{
			Vector3 at = new Vector3(-10 + 4 * i, 1, 20);
			Child(positions, "position" + i).AddComponent<parameters>().level_id = GlobalScript.level;
			positions.transform.GetChild(i).position = at;
			Child(new GameObject("waypoint" + (i + 1)), "point").transform.position = at;
			Child(spawns, "spawn" + i).transform.position = at;
		}
		GameObject director = new GameObject("enemy_ai_changed");
		director.SetActive(false);
		enemy_ai_changed waves = director.AddComponent<enemy_ai_changed>();
		waves.im = waves.back = waves.transparent = Resources.Load<Texture2D>("wave banner");
		waves.tuteLanlerio = new GameObject("tuteLanlerio");
		waves.score_anim = new GameObject("score_anim");
		waves.score_anim.SetActive(false);
		director.SetActive(true);
		return waves;
	}

	[Fact]
	public void WavesSpawnUntilTheLastFallsAndTheBestScoreIsSaved()
	{
		GlobalScript.level = 1;
		Player();
		enemy_ai_changed waves = WaveLevel();
		// Each wave's enemies are speared until they fall; a low-end device's spear deals 10 to 15.
		for (int throws = 0; !enemy_ai_changed.stop && throws < 400; throws++)
		{
			Assert.True(Engine.StepUntil(() => GameObject.FindGameObjectWithTag("bloodenemy") != null, 1000));
			Throw(GameObject.FindGameObjectWithTag("bloodenemy").transform.position);
		}
		Assert.True(enemy_ai_changed.stop);
		Assert.Equal(GlobalScript.level + 3, enemy_ai_changed.i);
		int[] wave = enemy_ai_changed.wavenumber;
		Assert.Equal(wave[0] + wave[1] + wave[2] + wave[3], enemy_ai_changed.killcnt);
		Assert.True(enemy_ai_changed.score > enemy_ai_changed.killcnt * 40);
		Assert.Equal(enemy_ai_changed.score, AppPrefsNew.GetInt("Best_score1"));
		Engine.Step(30);
		Assert.True(waves.score_anim.activeSelf);
	}

	[Fact]
	public void AfterADeathAndTheLevelMenuTheNextDeathShowsTheScoreAgain()
	{
		PlayGameType.singlePlayWeapon = SinglePlayWeapon.Catapult;
		for (int play = 0; play < 2; play++)
		{
			if (play > 0)
			{
				Spawn<HUD>();
				Spawn<GameOverScript>();
			}
			Player();
			enemy_ai_changed waves = WaveLevel();
			Engine.Step();
			health.ApplyDamage(150);
			health.ApplyDamage(150);
			Assert.True(rotatespine.died);
			Assert.True(Engine.StepUntil(() => waves.score_anim.activeSelf, 400));
			// The menu button comes 7 s after the score screen.
			Engine.Step(330);
			Engine.Press("LEVEL MENU");
			Engine.Step();
			Assert.Equal(play + 1, Engine.LoadedScenes.Count);
		}
	}
}
