/*
 * Tests the single-player result screen that PrintScore brings up. A win pays stars, medals, cash,
 * coins and experience, and can show the rank-up popup; a loss is followed by retry, which checks
 * energy; and the screen offers a share.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class ResultTests : BattleTest
{
	// A new player's medals and rank: each test's result starts from its own total.
	public ResultTests() => GlobalScript.totalMedals = GlobalScript.RankIndex = 0;

	/// <summary>
	/// Shows a result, then waits up to 3000 frames until the screen has set its retry control.
	/// </summary>
	void Show(bool won, float seconds)
	{
		AppPrefsNew.SetBool("IsStartingTut", false);
		GlobalScript.playerId = "p1";
		WonSinglePlayer.PrintScore(won, 100, 50, 20, seconds, 5, 10);
		Assert.True(Engine.StepUntil(() => WonSinglePlayer.instance != null && WonSinglePlayer.instance.retry != null, 3000));
	}

	[Fact]
	public void AWinPaysStarsMedalsCashAndTheRankUpReward()
	{
		// This win's 50 medals take 240 to 290, past the 250 the next rank needs. So the rank-up
		// popup comes first and must be collected before the screen finishes.
		GlobalScript.totalMedals = 240;
		int cash = GlobalScript.Cash, coins = GlobalScript.Coin;
		float xp = GlobalScript.expCurrentValue;
		AppPrefsNew.SetBool("IsStartingTut", false);
		GlobalScript.playerId = "p1";
		WonSinglePlayer.PrintScore(true, 100, 50, 20, 150f, 5, 10);
		Assert.True(Engine.StepUntil(() => NotificationScreenScript.instance != null, 3000));
		Engine.Press("COLLECT");
		Assert.True(Engine.StepUntil(() => WonSinglePlayer.instance.retry != null, 3000));
		// A 150-second win stores three stars under the player's key; the 400-second loss below
		// stores none.
		Assert.Equal(3, AppPrefsNew.GetInt("p1*3", 0));
		Assert.Equal(290, GlobalScript.totalMedals);
		// The cash gain is checked as 20 + 2 × 50 + 5 + 10, built from the arguments 20, 50, 5 and
		// 10 passed above. Experience gains the second argument, 100.
		Assert.Equal(cash + 20 + 2 * 50 + 5 + 10, GlobalScript.Cash);
		Assert.Equal(coins + 3, GlobalScript.Coin);
		Assert.Equal(xp + 100, GlobalScript.expCurrentValue);
		Engine.Press("continue");
		Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.Contains("Store"), 300));
	}

	[Fact]
	public void AWinJustShortOfTheNextRankPromotesNobody()
	{
		// 201 + 48 = 249 of the 250 the next rank needs: the bar stops just short of full.
		GlobalScript.totalMedals = 201;
		AppPrefsNew.SetBool("IsStartingTut", false);
		GlobalScript.playerId = "p1";
		WonSinglePlayer.PrintScore(true, 100, 48, 20, 150f, 5, 10);
		Assert.True(Engine.StepUntil(() => WonSinglePlayer.instance != null && WonSinglePlayer.instance.retry != null, 3000));
		Assert.True(NotificationScreenScript.instance == null);
		Assert.Equal(0, GlobalScript.RankIndex);
		Engine.Press("continue");
		Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.Contains("Store"), 300));
	}

	[Fact]
	public void RetryTakesEnergyAndReplaysTheLevelOrOpensTheEnergyScreen()
	{
		Show(false, 400f);
		Assert.Equal(0, AppPrefsNew.GetInt("p1*3", 0));
		GlobalScript.energy = 1;
		Engine.Press("retry");
		// With one energy, retry opens a popup instead of loading the level. With five, it loads
		// scene 13 and takes CutEnergy.
		Assert.True(Engine.StepUntil(() => NotificationScreenScript.instance != null, 10));
		Assert.Empty(Engine.LoadedScenes);
		GlobalScript.energy = 5;
		Engine.Press("retry");
		Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.Contains("13"), 300));
		Assert.Equal(5 - GlobalScript.CutEnergy, GlobalScript.energy);
	}

	[Fact]
	public void ShareIsPrintedByTheFacebookStandIn()
	{
		Show(true, 400f);
		Engine.Press("share");
		Engine.Step();
		// Share writes a log line naming the medals.
		Assert.Contains(Engine.Log, l => l.Contains("Got") && l.Contains("medals"));
	}
}
