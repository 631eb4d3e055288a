/*
 * Drives the multiplayer arena screen of the menu scene against the local game server. It covers
 * arena locks and glow by medals, starting a battle with its energy cost and Photon room, a new
 * match client for each battle, running out of energy or losing the server, and the Facebook
 * friend battle with its one-time reward and friends leaderboard. The constructor starts the
 * server and clears the Facebook token, the arena flag and the chosen multiplayer level, and
 * Dispose stops the server and resets the friends variable, game type and start state, because
 * these statics are shared between tests. OpenArenas is the common setup that every test runs
 * first.
 */
using System;
using ExitGames.Client.Photon.LoadBalancing;
using Facebook.Unity;
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>The arena screen of the menu scene, reached as the player does: MULTIPLAYER, then the hub's and the squad screen's NEXT.</summary>
public class ArenaTests : EngineTest, IDisposable
{
	/// <summary>
	/// Set by OpenArenas; later steps check whether this screen is active again after another
	/// screen closes.
	/// </summary>
	MultiArenaSelectionScript arena;

	public ArenaTests()
	{
		GameServer.Start();
		AccessToken.CurrentAccessToken = null;
		GlobalScript._fbOnArena = false;
		PlayGameType.multiPlayLevel = MultiPlayLevel.None;
	}

	public void Dispose()
	{
		GameServer.Stop();
		Environment.SetEnvironmentVariable("FACEBOOK_FRIENDS", null);
		BIOMenu.gameType = GameType.SinglePlayer;
		ServerClientTests.NewStart();
	}

	static void Press(string control, int frames = 2) => MenuScene.Press(control, frames);

	/// <summary>The menu scene with its arena screen, a player with the medals and energy given, up to the arena screen.</summary>
	void OpenArenas(int medals, int energy)
	{
		MenuScene.NewPlayer(0, 0, energy);
		GlobalScript.totalMedals = medals;
		MenuScene.Load();
		GameObject go = new GameObject("MultiArenaSelection");
		// Kept inactive until its toolkits and glow position are assigned, so the script does not
		// start up with them unset.
		go.SetActive(false);
		arena = go.AddComponent<MultiArenaSelectionScript>();
		arena.buttonToolkit = Kit(go, "ButtonToolkit");
		arena.textToolkit = Kit(go, "TextToolkit");
		arena.commonToolkit = Kit(go, "CommonToolkit");
		arena.glowPosition = go.transform;
		go.SetActive(true);
		Engine.Step(2);
		Press("MULTIPLAYER");
		Press("NEXT");
		Press("NEXT");
		Assert.True(arena.isActiveAndEnabled);
	}

	static UIToolkit Kit(GameObject screen, string name) => Child(screen, name).AddComponent<UIToolkit>();

	static bool Glowing() => GameObject.Find("GlowButton1(Clone)") != null;

	[Fact]
	public void ArenasBelowTheirMedalsAreLockedAndTheOpenOnesGlow()
	{
		// 2500 medals open Arena_2 but not Arena_3, so pressing the third shows its name without
		// START BATTLE and the glow goes away.
		OpenArenas(2500, 10);
		Assert.True(Engine.StepUntil(Glowing, 100));
		Press("Arena_3.jpg");
		Assert.Contains("Aberdour Arena", UIToolkit.shownTexts);
		Assert.DoesNotContain("START BATTLE", UIToolkit.shownTexts);
		Assert.False(Glowing());
		Press("Arena_2.jpg");
		Assert.Contains("Ullastret Arena", UIToolkit.shownTexts);
		Assert.Contains("START BATTLE", UIToolkit.shownTexts);
		Assert.True(Glowing());
	}

	[Fact]
	public void StartBattleTakesEnergyStartsPhotonAndLoadsTheArenasScene()
	{
		// 30000 medals are enough for Arena_3, whose battle is one-on-one, so the room holds 2
		// players.
		OpenArenas(30000, 10);
		Press("Arena_3.jpg");
		Press("START BATTLE");
		Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.Contains("Combined_Multiplayer_L3"), 600));
		Assert.Equal(10 - GlobalScript.MuliCutEnergy, GlobalScript.energy);
		Assert.Equal(MultiPlayLevel.LevelThree, PlayGameType.multiPlayLevel);
		Assert.Equal(MultiPlayType.OneOnOne, PlayGameType.multiPlayType);
		Room room = usePhoton.instance.GameInstance.CurrentRoom;
		Assert.Equal(2, room.MaxPlayers);
		Assert.Equal(NotificationScreenScript.playername, usePhoton.instance.namePlayer);
		// The Photon glue outlives the menu's scene.
		Engine.Step(2);
		Assert.True(usePhoton.instance != null);
	}

	[Fact]
	public void EachBattleHasItsOwnMatchClientAndEvents()
	{
		OpenArenas(0, 10);
		Press("START BATTLE");
		Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.Contains("Combined_Multiplayer_L1"), 600));
		GameClient first = usePhoton.instance.GameInstance;
		// An event sent on the first battle's client; the empty SentEvents check at the end shows
		// it does not carry over to the second client.
		usePhoton.instance.DownLifeGranade(2);

		Application.LoadLevel("Menu");
		Engine.Step();
		OpenArenas(0, 10);
		Press("START BATTLE");
		// The second battle loads the same scene again, so its name must appear twice among the
		// loaded scenes.
		Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.FindAll(s => s == "Combined_Multiplayer_L1").Count == 2, 600));
		Assert.False(first.IsConnected);
		Assert.NotSame(first, usePhoton.instance.GameInstance);
		Assert.Empty(usePhoton.instance.GameInstance.loadBalancingPeer.SentEvents);
	}

	[Fact]
	public void StartBattleWithTooLittleEnergyOpensTheEnergyScreenAndAnUnreachableServerRestarts()
	{
		// 2 energy is below a battle's cost, so nothing is taken and no Photon glue is created.
		OpenArenas(0, 2);
		Press("START BATTLE", 10);
		Assert.Contains("OUT OF ENERGY", UIToolkit.shownTexts);
		Assert.Equal(2, GlobalScript.energy);
		Assert.True(usePhoton.instance == null);
		Press("OK", 30);

		// With the server stopped and energy refilled, the start fails: energy stays at 10, the
		// failure flag is set and CONTINUE restarts from the start-video scene.
		GameServer.Stop();
		GlobalScript.energy = 10;
		Press("START BATTLE", 10);
		Assert.True(Engine.StepUntil(() => UIToolkit.shownTexts.Contains("SORRY"), 200));
		Assert.Equal(10, GlobalScript.energy);
		Assert.True(GlobalScript.networkConnectionFailure);
		Press("CONTINUE", 30);
		Assert.Contains("GameStartVideo", Engine.LoadedScenes);
	}

	[Fact]
	public void FriendBattleSignsInPaysTheRewardOnceAndOpensTheFriendsScreen()
	{
		OpenArenas(0, 10);
		// Only one frame is stepped here, unlike the helper's two, so the sign-in screen can be
		// seen before it gives way to the friends screen.
		Engine.Press("Friend battle");
		Engine.Step();
		Assert.NotNull(GameObject.Find("FacebookUI(Clone)"));
		Engine.Step(3);
		// The player began with 0 cash, so this is the friend-battle reward alone.
		Assert.Equal(1000, GlobalScript.Cash);
		Assert.NotNull(GameObject.Find("ChallengeFriendsScreen(Clone)"));
		Assert.False(arena.isActiveAndEnabled);

		// Back from the friends screen and signed in: straight to the friends screen again.
		Press("Back button.png");
		Assert.Null(GameObject.Find("ChallengeFriendsScreen(Clone)"));
		Assert.True(arena.isActiveAndEnabled);
		Press("Friend battle", 4);
		Assert.Null(GameObject.Find("FacebookUI(Clone)"));
		Assert.NotNull(GameObject.Find("ChallengeFriendsScreen(Clone)"));

		// Signed in anew later (a new session): the reward is not paid again.
		AccessToken.CurrentAccessToken = null;
		Application.LoadLevel("Menu");
		Engine.Step();
		OpenArenas(0, 10);
		int cash = GlobalScript.Cash;
		Press("Friend battle", 4);
		Assert.True(FB.IsLoggedIn);
		Assert.Equal(cash, GlobalScript.Cash);
	}

	[Fact]
	public void TheMenuCreatesItsChatSoTheFriendBattleListsThePlayerAndGoesBack()
	{
		OpenArenas(300, 10);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<Load_chat>());
		Press("Friend battle", 4);
		Assert.Contains("FRIEND'S LEADERBOARD", UIToolkit.shownTexts);
		Assert.Contains("Player 1000", UIToolkit.shownTexts);
		Press("Back button.png");
		Assert.True(arena.isActiveAndEnabled);
		Assert.NotNull(GameObject.Find("ShowChat(Clone)"));
	}

	[Fact]
	public void FriendsLeaderboardRanksTheFriendsAndThePlayerByMedalsAndBackReturnsToTheArenas()
	{
		OpenArenas(700, 10);
		// Set after the arena screen is open but before Friend battle, and the leaderboard below
		// shows it is read then.
		Environment.SetEnvironmentVariable("FACEBOOK_FRIENDS", "2:Ann:0,3:Bob:1500,4:Cid:300");
		Press("Friend battle", 4);
		ChallengeFriends screen = GameObject.Find("ChallengeFriendsScreen(Clone)").GetComponent<ChallengeFriends>();
		// Bob (1500), the player (700), Cid (300) and Ann (0) ranked 1 to 4, then the player's own
		// row of name, medals and rank 2.
		Assert.Equal(new[] { "FRIEND'S LEADERBOARD", "Bob", "1", "1,500", "Player 1000", "2", "700", "Cid", "3", "300", "Ann", "4", "0",
			"Player 1000", "700", "2" }, screen.textToolkit.shown);
		// The chat is hidden while the friends screen is up and comes back, with the header, after
		// Back.
		Assert.Null(GameObject.Find("ShowChat(Clone)"));

		Press("Back button.png");
		Assert.True(arena.isActiveAndEnabled);
		Assert.NotNull(GameObject.Find("ShowChat(Clone)"));
		Assert.NotNull(GameObject.Find("UpperHeader(Clone)"));
	}
}
