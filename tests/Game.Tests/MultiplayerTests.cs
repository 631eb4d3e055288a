/*
 * The constructor builds a one-on-one match. The tests then drive its pre-match screen, death and
 * team scoreboards, result screen and health messages by calling their static entry points,
 * pressing controls and stepping frames. Checks read shown texts and labels, shared statics, saved
 * prefs and the events the Photon peer records as sent. Dispose puts the game type and music back
 * so later test classes start in single player. Every wait has a frame cap, so a screen that never
 * closes fails its check instead of hanging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>
/// A one-on-one match scene as its scene file would hold it: the camera rig with its music, the player,
/// the HUD in multiplayer, the opponent's health bar naming the bot, the battle director, and the Photon glue
/// the arena screen started. The match scripts keep their state in statics, so each test starts
/// them as a new match does.
/// </summary>
public class MultiplayerTests : EngineTest, IDisposable
{
	/// <summary>
	/// The camera under the rig; its parent carries CameraOnDie.
	/// </summary>
	readonly Camera cam;
	/// <summary>
	/// Its _botName1 is the name the pre-match screen shows for the bot.
	/// </summary>
	readonly HealthBarRect bar;
	/// <summary>
	/// The death and scoreboard tests read its revived flag after a revive.
	/// </summary>
	readonly enemy_ji director;
	/// <summary>
	/// Made from the UsePhoton resource; Events reads its peer's sent list.
	/// </summary>
	readonly usePhoton photon;

	public MultiplayerTests()
	{
		// Resets every match static these tests rely on before any object is built.
		BIOMenu.gameType = GameType.MultiPlayer;
		GlobalScript.isAIBot = GlobalScript.ismultiplayerEnemy = GlobalScript.gameStartedMulti = GlobalScript.isStartDemo = false;
		GlobalScript._multiplayerEnemyName = "Ragnar";
		GlobalScript.totalMedals = GlobalScript.RankIndex = GlobalScript.RankIndexEnemy = 0;
		GlobalScript.Coin = 0;
		ScoreSinglePlayer.Medals = 0;
		MultiplayerStart.GamePause = MultiplayerStart.GameOver = false;
		PlayGameType.multiPlayType = MultiPlayType.OneOnOne; // as the arena sets it
		WonMultiPlayer.gameOverMulti = WonMultiPlayer.playerLeft = false;
		ShooterGameCamera.respawn = false;
		rotatespine.died = false;
		SettingsLanlerio.isMusic = true;

		// The rig at y 1.6 carries the music source, the camera scripts and CameraOnDie. Its child
		// camera is tagged MainCamera, so Camera.main finds it.
		GameObject rig = new GameObject("Rig");
		rig.AddComponent<AudioSource>();
		rig.AddComponent<ShooterGameCamera>();
		rig.AddComponent<CameraOnDie>();
		rig.transform.position = new Vector3(0, 1.6f, 0);
		GameObject camObj = Child(rig, "Camera");
		camObj.tag = "MainCamera";
		cam = camObj.AddComponent<Camera>();
		Spawn<HUD>();
		GameObject player = new GameObject("hide idle2");
		player.AddComponent<FirstAnimatorScript>();
		Child(player, "hitsound").AddComponent<AudioSource>();
		player.AddComponent<DamageReciever1>();
		bar = Spawn<HealthBarRect>("HealthBarRect");
		bar._botName1 = "Bot Ulf";
		director = Spawn<enemy_ji>();
		director.enabled = false; // the wave director; its waves need a level scene
		photon = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UsePhoton"))).GetComponent<usePhoton>();
		photon.namePlayer = "Aella";
		// StartGame runs after the player name is set, and one step lets the new objects start.
		photon.StartGame();
		Engine.Step();
	}

	public void Dispose()
	{
		BIOMenu.gameType = GameType.SinglePlayer;
		SettingsLanlerio.isMusic = true;
	}

	static List<string> Shown => UIToolkit.shownTexts;

	/// <summary>
	/// Each entry is the byte event code and its payload, oldest first; tests compare the last
	/// entry or the count.
	/// </summary>
	List<KeyValuePair<byte, object>> Events => photon.GameInstance.loadBalancingPeer.SentEvents;

	[Fact]
	public void PreMatchScreenShowsBothPlayersAndCountsDownThenTheIntroCameraStartsTheMatch()
	{
		// The saved "N" and photon's namePlayer are both Aella, the own name the screen must show.
		AppPrefsNew.SetString("N", "Aella");
		GlobalScript.isAIBot = GlobalScript.isStartDemo = true;
		GlobalScript.RankIndex = 2;
		GlobalScript.totalMedals = 5000;
		gunconfiguration.Name_Bow = "Short Bow";
		MainBotGunConfig.Name_AR = "Long Bow";
		gunconfiguration.Name_Arm = "Leather";
		MainBotGunConfig.Name_Arm = "Chain Mail";
		new GameObject("hide idle2Enemy").transform.position = new Vector3(0, 1, 30);
		GameObject introObj = new GameObject("IntroCamera");
		introObj.transform.position = new Vector3(5, 3, 10);
		StartingCameraMultiPlayer intro = introObj.AddComponent<StartingCameraMultiPlayer>();
		intro.cam = introObj.AddComponent<Camera>();

		var counted = new List<string>();
		// Steps up to 600 frames until the given condition holds. Each countdown digit from 1 to 5
		// is recorded the first frame it is shown, in the order seen.
		Func<Func<bool>, bool> watch = until => Engine.StepUntil(() =>
		{
			string count = Shown.FirstOrDefault(t => t.Length == 1 && t[0] >= '1' && t[0] <= '5');
			if (count != null && !counted.Contains(count)) counted.Add(count);
			return until();
		}, 600);
		// Chain Mail is the last text of the list checked below, so waiting for it waits for the
		// whole screen.
		Assert.True(watch(() => Shown.Contains("Chain Mail")));
		Assert.True(MultiplayerStart.GamePause);
		// The own side, then the bot's: its name from the health bar, the rank its medals give (5,000: Baron), its weapons.
		foreach (string text in new[] { "KNOW YOUR OPPONENT", "Aella", "Knight", "Short Bow", "Leather", "Bot Ulf", "Baron", "Long Bow", "Chain Mail" })
			Assert.Contains(text, Shown);

		// The screen closing hands over to the intro camera, with the demo flag still up.
		Assert.True(watch(() => InfoScreenMultiScript.instance == null));
		Assert.True(intro.startCameraAnimation);
		Assert.True(GlobalScript.isStartDemo);
		Vector3 flown = Vector3.zero;
		// Steps until the match starts, keeping the intro camera's last position while it still
		// exists.
		Assert.True(Engine.StepUntil(() =>
		{
			if (intro) flown = intro.transform.position;
			return GlobalScript.gameStartedMulti;
		}, 600));
		// The countdown was seen during the two watched waits, each digit once and descending.
		Assert.Equal(new[] { "5", "4", "3", "2", "1" }, counted);
		Assert.False(GlobalScript.isStartDemo);
		Assert.False(MultiplayerStart.GamePause);
		Assert.False(HUD.zoom.hidden);
		Assert.True(bar.gameObject.activeSelf);
		Engine.Step();
		Assert.True(intro == null);
		// A frame later the intro camera is destroyed, and the main camera stands within 0.1 of
		// where the intro ended.
		Near(cam.transform.position, flown, 0.1f);
	}

	void Die(bool gameOver)
	{
		// Passes both players' names and numbers and the game-over flag in one call; one step
		// draws the screen.
		InGameDeath.PrintScoreMultiplayer("Aella", 1, 2, 30, 0, 1200, "Ragnar", 3, 1, 40, 5, 1500, gameOver);
		Engine.Step();
	}

	[Fact]
	public void DeathScreenShowsTheScoresHidesTheHudAndCountsDownToAFreeRevive()
	{
		GlobalScript.ismultiplayerEnemy = true;
		GlobalScript.RankIndexEnemy = 5;
		// RankIndexEnemy 5 shows as Viscount.
		Die(false);
		foreach (string text in new[] { "YOU ARE DEAD", "Aella", "Ragnar", "1,200", "Viscount" })
			Assert.Contains(text, Shown);
		Assert.True(HUD.fire.hidden);
		Assert.True(MultiplayerStart.GamePause);
		// Right after the death, the revive countdown reads 9 seconds.
		Assert.Contains(Shown, t => t.EndsWith("9 SEC."));

		Assert.True(Engine.StepUntil(() => InGameDeath.instance == null, 600));
		Assert.True(director.revived);
		Assert.False(HUD.fire.hidden);
		Assert.False(MultiplayerStart.GamePause);
		// The countdown revive takes no coin.
		Assert.Equal(0, GlobalScript.Coin);
	}

	[Fact]
	public void PlayNowRevivesAtOnceForACoinAndIsOffWithoutCoins()
	{
		// One coin pays for PLAY NOW.
		GlobalScript.Coin = 1;
		Die(false);
		Engine.Press("PLAY NOW");
		Engine.Step(2);
		Assert.Null(InGameDeath.instance);
		Assert.Equal(0, GlobalScript.Coin);
		Assert.True(director.revived);
		// The revive turns off CameraOnDie on the rig.
		Assert.False(cam.transform.parent.GetComponent<CameraOnDie>().enabled);
		Assert.False(HUD.fire.hidden);
		Assert.False(MultiplayerStart.GamePause);

		director.Revive(true);
		// This second death finds Coin at 0, so PLAY NOW leaves the screen up and no revive
		// happens.
		Die(false);
		Engine.Press("PLAY NOW");
		Engine.Step(2);
		Assert.NotNull(InGameDeath.instance);
		Assert.False(director.revived);
	}

	[Fact]
	public void GameOverContinuesToTheResultScreen()
	{
		Die(true);
		Assert.Contains("GAME OVER !", Shown);
		// A game-over death offers no paid revive.
		Assert.DoesNotContain("PLAY NOW", Shown);
		Engine.Press("CONTINUE");
		Engine.Step(2);
		Assert.Null(InGameDeath.instance);
		Assert.True(MultiplayerStart.GameOver);
		Assert.NotNull(WonMultiPlayer.instance);
		Assert.True(WonMultiPlayer.gameOverMulti);
	}

	[Fact]
	public void TeamScoreboardRanksEachTeamByMedalsAndRespawnsThroughPhoton()
	{
		GlobalScript.Coin = 1;
		// Aella is the local player on team A, Bjorn is her teammate and Ragnar is on team B; no
		// call ends the game.
		InGameWonLostMulti.PrintScore("Aella", 3, 1, 20, 2, "A", "India", true, false);
		InGameWonLostMulti.PrintScore("Bjorn", 5, 0, 50, 3, "A", "Norway", false, false);
		InGameWonLostMulti.PrintScore("Ragnar", 4, 2, 40, 4, "B", "Denmark", false, false);
		// Waits for the last row's label, then 40 frames for the board to settle.
		Assert.True(Engine.StepUntil(() => Engine.Labels.Contains("Ragnar"), 200));
		Engine.Step(40);
		// Team A comes first with Bjorn above Aella, then team B.
		Assert.Equal(new[] { "Bjorn", "Aella", "Ragnar" }, Engine.Labels.Where(l => l != "").ToArray());
		Assert.Contains(Shown, t => t.StartsWith("YOU WILL RESPAWN IN 7"));
		Assert.True(MultiplayerStart.GamePause);

		Engine.Press("PLAY NOW");
		Engine.Step(2);
		Assert.Null(InGameWonLostMulti.instance);
		Assert.Equal(0, GlobalScript.Coin);
		Assert.True(director.revived);
		// Paying to respawn sends the respawn event as the last one.
		Assert.Equal(GameClient.RespawnEvent, Events.Last().Key);

		// The next death, with no coin left: the countdown brings the player back.
		director.Revive(true);
		// Counts the sent events so the free respawn can be checked to send exactly one more.
		int sent = Events.Count;
		InGameWonLostMulti.PrintScore("Aella", 3, 2, 20, 2, "A", "India", true, false);
		Assert.True(Engine.StepUntil(() => InGameWonLostMulti.instance == null, 600));
		Assert.True(director.revived);
		Assert.Equal(sent + 1, Events.Count);
		Assert.False(MultiplayerStart.GamePause);
	}

	[Fact]
	public void TeamGameOverShowsTheOutcomeAndContinuesToTheResultScreen()
	{
		// WinningStatus 1 together with the game-over flag gives the win text.
		InGameWonLostMulti.WinningStatus = 1;
		InGameWonLostMulti.PrintScore("Aella", 3, 1, 20, 2, "A", "India", true, true);
		Engine.Step();
		Assert.Contains("YOU WIN!", Shown);
		// This screen's control is the lower-case continue.
		Engine.Press("continue");
		Engine.Step(2);
		Assert.Null(InGameWonLostMulti.instance);
		Assert.True(MultiplayerStart.GameOver);
		Assert.NotNull(WonMultiPlayer.instance);
	}

	[Fact]
	public void ResultAddsAndSavesTheMatchPaysThePromotionSharesAndContinuesToTheStore()
	{
		AppPrefsNew.SetBool("IsStartingTut", false);
		GlobalScript.playerId = "p1";
		GlobalScript.totalMedals = 240;
		GlobalScript.Cash = 1000;
		GlobalScript.Coin = 5;
		float xp = GlobalScript.expCurrentValue;
		int battles = GlobalScript.battles, kills = GlobalScript.totalKills;
		ScoreMultiplayer.Medals = 30;
		ScoreMultiplayer.Coins = 150;
		ScoreMultiplayer.Experience = 40;
		ScoreMultiplayer.battles = 1;
		enemy_ji.winner = true;
		enemy_ji.deathsEnemy = 4;
		enemy_ji.killsPlayer = 4;

		// Adds the match to the totals: 240+30 medals, 1000+150 cash, 40 experience, one battle
		// and four kills. It saves the match's 30 medals under playerId plus "y".
		WonMultiPlayer.PrintScore();
		Assert.Equal(270, GlobalScript.totalMedals);
		Assert.Equal(1150, GlobalScript.Cash);
		Assert.Equal(xp + 40, GlobalScript.expCurrentValue);
		Assert.Equal(battles + 1, GlobalScript.battles);
		Assert.Equal(kills + 4, GlobalScript.totalKills);
		Assert.Equal(30, AppPrefsNew.GetInt("p1y", 0));
		// 270 medals pass 250: promoted to El. Warrior, whose reward is collected on the popup.
		Assert.True(Engine.StepUntil(() => NotificationScreenScript.instance != null, 3000));
		Assert.Contains("You have been promoted to El. Warrior. Collect your reward.", Shown);
		Engine.Press("COLLECT");
		Assert.True(Engine.StepUntil(() => Shown.Contains("CONTINUE"), 3000));
		Engine.Step(40);
		// The rank reward raises Coin from 5 to 8, and the new RankIndex 1 is saved under playerId
		// plus "i".
		Assert.Equal(8, GlobalScript.Coin);
		Assert.Equal(1, GlobalScript.RankIndex);
		Assert.Equal(1, AppPrefsNew.GetInt("p1i", 0));

		Engine.Press("share");
		Engine.Step();
		// Share logs a message carrying the new medal total.
		Assert.Contains(Engine.Log, l => l.EndsWith("Got 270 medals in multiplayer!!"));
		Engine.Press("continue");
		// continue leads to the Store scene.
		Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.Contains("Store"), 300));
	}

	[Fact]
	public void AResultJustShortOfTheNextRankPromotesNobody()
	{
		// 201 + 48 = 249 of the 250 the next rank needs: the bar stops just short of full.
		AppPrefsNew.SetBool("IsStartingTut", false);
		GlobalScript.playerId = "p1";
		GlobalScript.totalMedals = 201;
		ScoreMultiplayer.Medals = 48;
		enemy_ji.winner = true;
		WonMultiPlayer.PrintScore();
		Assert.True(Engine.StepUntil(() => Shown.Contains("CONTINUE"), 3000));
		Engine.Step(40);
		// Forty frames after CONTINUE shows, no promotion popup has opened.
		Assert.True(NotificationScreenScript.instance == null);
		Assert.Equal(0, GlobalScript.RankIndex);
	}

	[Fact]
	public void HealthSyncSendsThePlayersHealthAndReportsAHitOnTheRemotePlayer()
	{
		GlobalScript.ismultiplayerEnemy = true;
		gunconfiguration.Health_Arm = 200;
		GameOverScript.gameOver = GlobalScript.isTutorial = false;
		GameObject player = new GameObject("hide idle2");
		// Components are added and filled while the player is inactive, so they find their fields
		// set once activation starts them.
		player.SetActive(false);
		player.AddComponent<FirstAnimatorScript>();
		DamageReciever1 health = player.AddComponent<DamageReciever1>();
		health.arrowHitSource = Child(player, "hitsound").AddComponent<AudioSource>();
		health.hitsounds = new[] { new AudioClip() };
		player.SetActive(true);
		Engine.Step();
		health.ApplyDamage(30);
		// Single fails unless exactly one health event was sent; its Hashtable carries hitPoints
		// after the 30 damage under "Hl".
		var sent = (Hashtable)Events.Single(e => e.Key == GameClient.HealthEvent).Value;
		Assert.Equal(health.hitPoints, sent["Hl"]);

		new GameObject("HealthBar");
		GameObject remote = new GameObject("remote") { tag = "bloodenemy" };
		remote.SetActive(false);
		DamageControl control = remote.AddComponent<DamageControl>();
		RemoteAiControl ai = remote.AddComponent<RemoteAiControl>();
		control.healthbar = Child(remote, "healthbar").transform;
		control.health_black = control.health_green = new Texture2D(100, 10);
		control.hitsource = remote.AddComponent<AudioSource>();
		control.hitsounds = new[] { new AudioClip() };
		remote.SetActive(true);
		// Actor number 2 is the value the hit event must carry.
		control.SetActorNr(2);
		Engine.Step();
		control.SetDamage();
		Engine.Step(2);
		// A hit on the remote sends HitEvent with its actor number, marks the remote AI as hit and
		// plays a hit sound.
		Assert.Equal(new KeyValuePair<byte, object>(GameClient.HitEvent, 2), Events.Last());
		Assert.True(ai.is_hit);
		Assert.True(control.hitsource.isPlaying);
	}
}
