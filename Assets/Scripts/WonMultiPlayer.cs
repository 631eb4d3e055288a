/*
 * Shows the end-of-match multiplayer result screen, commits the match rewards to the saved player
 * totals, and animates everything onto the screen step by step. PrintScore is the entry point: it
 * spawns the result prefab at most once and hands the match statistics to start. start diverts
 * touch handling away from other UI toolkits, or leaves that to Update while a pause menu is still
 * open. It then runs the startAnim coroutine, which saves the totals first and then builds panels
 * with timed waits, count-up numbers, a rank bar with promotion popups, and share and continue
 * buttons. Update shortens the waits on any input, OnGUI draws profile pictures over placeholder
 * sprites, and OnDestroy restores the touch flags and clears the static enemy state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Linq;
using System.Timers;
using System.Collections.Generic;

public class WonMultiPlayer : MonoBehaviour {
	/// <summary>
	/// Set at the start of startAnim and cleared in OnDestroy; PrintScore spawns a new screen only
	/// while this is null.
	/// </summary>
	public static WonMultiPlayer instance;
	/// <summary>
	/// commonToolkit and textToolkit are shifted along z in startAnim, platoonKit supplies the
	/// legion images, and buttonToolkit holds the two buttons and keeps touch input while the other
	/// toolkits are switched over.
	/// </summary>
	public UIToolkit textToolkit;
	public UIToolkit platoonKit;
	public UIToolkit buttonToolkit;
	public UIToolkit commonToolkit;
	private UISprite horizontalLine;
	UISprite leaderBoardBackground;
	UISprite boxFrame;
	UISprite boxFrame1;
	UISprite rankBarBack;
	UISprite rankBarGreen;
	UISprite smallBoxFrame1, smallBoxFrame2, smallBoxFrame3, smallBoxFrame4;
	UISprite dp_own, dp_enemy;
	UIButton share;
	UIButton continued;
	UIText text1, text3;
	string tempString;
	/// <summary>
	/// Update drops both timings to 0.01 on any tap or key press, so every later wait in startAnim
	/// and every count-up started afterwards finishes almost at once. Count-ups already running
	/// keep the duration they were started with.
	/// </summary>
	public float animDelayTime = 0.5f;
	public float textAnimTime = 0.5f;
	public AudioClip sound;
	public GUISkin mySkin;
	/// <summary>
	/// Starts as the medals earned this match (the badge argument) and feeds the rank search, the
	/// medals row and the per-player medal counter.
	/// </summary>
	int medalCount;
	/// <summary>
	/// The cashs argument; it is added to GlobalScript.Cash and is also the target of the count-up
	/// in the Total chip.
	/// </summary>
	int cashCount;
	/// <summary>
	/// Taken from ScoreMultiplayer.winBonusInCoins, not from the coins argument; shown in the Win
	/// Bonus chip and part of the Total sum.
	/// </summary>
	int coinCount;
	/// <summary>
	/// Taken from ScoreMultiplayer.accuracyBonusInCoins; shown in the Accuracy Bonus chip.
	/// </summary>
	int rocketCount;
	int expertCount;
	int deathCount;
	int deathCountEnemy;
	int killCount;
	int killCountEnemy;
	int tanksDestroyedCount;
	int tanksCapturedCount;
	int scoreCount;
	int scoreCountEnemy;
	/// <summary>
	/// Medal total after this match, kept for the text posted by the share button.
	/// </summary>
	int totalMedalShare;
	/// <summary>
	/// Set to true by PrintScore when the result screen is spawned.
	/// </summary>
	public static bool gameOverMulti;
	public static bool playerLeft;

	UITextInstance name_own, score_own, score2_own, rank_own, alliance_own_name, kills_own, deaths_own, medals_own;
	UITextInstance name_enemy, score_enemy, score2_enemy, rank_enemy, alliance_enemy_name, kills_enemy, deaths_enemy, medals_enemy;

	/// <summary>
	/// Touch flags are restored only when no pause menu exists. kitstouch is filled only by
	/// disableToolkitTouches, which start or Update call once no pause menu is open. Clearing
	/// instance lets a later PrintScore spawn a fresh screen. The enemy texture, enemy medal count
	/// and enemy download string are reset, so the next match starts without the previous
	/// opponent's data.
	/// </summary>
	private void OnDestroy() {
		if (MultiPause.instance == null)
		{
			enableToolkitTouches();
		}
		instance = null;
		GlobalScript.textureFbEnemy = null;
		enemy_ji.medalsEnemy = 0;
		GlobalScript.stringEnemyDownload = string.Empty;
	}

	/// <summary>
	/// Parallel to toolkits: kitstouch[i] holds the useOutsideTouchControl value that toolkits[i]
	/// had before disableToolkitTouches forced it to true.
	/// </summary>
	bool[] kitstouch;
	UnityEngine.Object[] toolkits;
	/// <summary>
	/// Finds every UIToolkit in the scene at call time, remembers each one's flag and sets it to
	/// true. The caller then sets buttonToolkit back to false, so it is the one toolkit found here
	/// whose flag ends up false. Toolkits created after this call are not recorded and are not
	/// restored later.
	/// </summary>
	void disableToolkitTouches()
	{
		toolkits = GameObject.FindObjectsOfType (typeof(UIToolkit));
		kitstouch = new bool[toolkits.Length];
		for (int i = 0; i < toolkits.Length; i++) {
			kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
			((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
		}
	}

	void enableToolkitTouches()
	{
		// A toolkit found earlier may have been destroyed since then. Unity's null comparison on
		// destroyed objects skips it, so only surviving toolkits get their saved flag back.
		for (int i = 0; i < kitstouch.Length; i++) {
			if (toolkits[i] != null){
				((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
			}
		}
	}

	/// <summary>
	/// Static entry for the end of a match. It does nothing while a notification screen exists, and
	/// it builds the result screen only when none exists yet. startAnim sets instance before its
	/// first yield, and StartCoroutine runs that far synchronously, so a second call in the same
	/// frame already finds instance set.
	/// </summary>
	public static void PrintScore() {
		if (NotificationScreenScript.instance != null) {
			return;
		}
		
		// The in-game death screen is destroyed immediately, so it is gone in the same frame
		// before the result prefab appears.
		if (InGameDeath.instance != null) {
			GameObject.DestroyImmediate(InGameDeath.instance.gameObject);
		}
		
		if (instance == null) {
			gameOverMulti = true;
			if (InGameDeath.instance != null) {
				GameObject.DestroyImmediate(InGameDeath.instance.gameObject);
			}
			// The "WonSingleMulti" resource must carry a WonMultiPlayer component, since its start
			// method is called on it right after instantiation.
			GameObject aaGo = Instantiate(Resources.Load("WonSingleMulti")) as GameObject;
			if (SettingsLanlerio.isMusic) {
				// The music source is expected on the parent of the main camera's transform. It is
				// unmuted and switched to the win or lose clip according to enemy_ji.winner, and
				// this happens only when music is enabled.
				AudioSource audioSoruce = (Camera.main.transform.parent.transform as Transform).GetComponent<AudioSource>();
				audioSoruce.mute = false;
				if (enemy_ji.winner) {
					audioSoruce.clip = (Resources.Load("WinSound") as AudioClip);
				} else {
					audioSoruce.clip = (Resources.Load("LostSound") as AudioClip);
				}
				audioSoruce.Play();
			}
			if (GlobalScript.isAIBot) {
				// For a bot opponent the shown enemy XP is the smaller of a random int from 10 to
				// 16 (Unity's int Range excludes the upper bound) and the enemy score divided by
				// 100 with integer division. A score of 1200 with a roll of 15 gives 12, and a
				// score of 450 gives 4 whatever the roll.
				GlobalScript.enemyXp = Mathf.Min(UnityEngine.Random.Range (10, 17), HUD.scoreEnemy / 100);
			}
			// The arguments bind by position, so start's parameter names do not match their
			// sources. coins gets 0, rocketlaunchers gets enemy_ji.headshots, score gets
			// enemy_ji.Total_score, kills gets enemy_ji.killsPlayer, tanksDestroyed gets
			// head_shots, deaths gets enemy_ji.deathsPlayer and tanksCaptured gets squad_kills.
			aaGo.GetComponent<WonMultiPlayer>().start(enemy_ji.winner, ScoreMultiplayer.Medals, ScoreMultiplayer.Coins, 0, enemy_ji.headshots, enemy_ji.Total_score, enemy_ji.killsPlayer,ScoreMultiplayer.head_shots,enemy_ji.deathsPlayer,ScoreMultiplayer.squad_kills,ScoreMultiplayer.Experience,GlobalScript.enemyXp);
		}
	}

	/// <summary>
	/// Unity runs Start later, before the object's first Update. The lower-case start called by
	/// PrintScore in the same frame as Instantiate has therefore already begun the coroutine when
	/// these flags are cleared.
	/// </summary>
	private void Start() {
		GlobalScript.gameStartedMulti = false;
		StartingCameraMultiPlayer.instance = null;
	}

	/// <summary>
	/// While true, OnGUI draws the profile textures; buttonPressed clears it on any button press.
	/// </summary>
	bool _showPic = true;
	/// <summary>
	/// Duration of the glow's shrink animation in startEffect.
	/// </summary>
	float effecttime = 0.5f;

	/// <summary>
	/// If a pause menu is open, touches on the other toolkits are left alone. buttonToolkit is set
	/// to true and isPause is set, so that Update performs the same switch-over in the first frame
	/// after the pause menu disappears.
	/// </summary>
	public void start(bool isWon, int badge, int cashs, int coins, int rocketlaunchers, int score, int kills, int tanksDestroyed, int deaths, int tanksCaptured, int myXP, int enemyXP) {

		if (MultiPause.instance == null)
		{
			disableToolkitTouches();
			buttonToolkit.useOutsideTouchControl = false;
		}
		else
		{
			buttonToolkit.useOutsideTouchControl = true;
			isPause = true;
		}

		StartCoroutine(startAnim(isWon, badge, cashs, coins, rocketlaunchers, score, kills, tanksDestroyed, deaths, tanksCaptured, myXP, enemyXP));
	}

	/// <summary>
	/// Runs the whole screen as one coroutine. All totals are updated and saved before the first
	/// yield, so the rewards are stored even if the screen is destroyed mid-animation. After that,
	/// each block of UI is built and then waits a delay before starting its count-up. Count-ups run
	/// as separate coroutines alongside the building that follows.
	/// </summary>
	IEnumerator startAnim(bool isWon, int badge, int cashs, int coins, int rocketlaunchers, int score, int kills, int tanksDestroyed, int deaths, int tanksCaptured, int myXP, int enemyXP) {
		instance = this;

		// The enemy kill and death counts and the enemy score come from static match state rather
		// than from the arguments.
		killCountEnemy = enemy_jiEnemy.killsOpponent;
		medalCount = badge;
		cashCount = cashs;
		coinCount = ScoreMultiplayer.winBonusInCoins;
		rocketCount = ScoreMultiplayer.accuracyBonusInCoins;
		deathCount = deaths;
		deathCountEnemy = enemy_ji.deathsEnemy;
		killCount = kills;
		tanksDestroyedCount = tanksDestroyed;
		tanksCapturedCount = tanksCaptured;
		scoreCount = score;
		scoreCountEnemy = HUD.scoreEnemy;

		// Offsets the two toolkits from each other along z, the text toolkit twice as far as the
		// common one, which sets their relative depth for everything drawn below.
		commonToolkit.gameObject.transform.localPosition -= Vector3.forward * 1;
		textToolkit.gameObject.transform.localPosition -= Vector3.forward * 2;

		// Both names refer to the same GlobalScript.rankNames array, which must have at least 15
		// entries, since rank indices run up to 14.
		string[] rankArray = GlobalScript.rankNames;
		string[] rankFullNames = GlobalScript.rankNames;
		// medalian[i] is the lowest medal total for rank index i. The 15 entries give indices 0 to
		// 14, and index 14 is the top rank.
		int[] medalian = new int[] {
			0, 250, 1000, 2000, 4000, 8000, 15000, 30000, 65000, 125000, 250000,
			500000, 900000, 1500000, 3000000
		}; // Use long if more than 95,000,000
		
		string[] smallBoxTextDisplay = new string[] {"KILLS  :", "TANKS DESTROYED  :", "DEATHS  :", "TANKS CAPTURED  :"};

		// Textures initializing
		UISprite[] tables = new UISprite [5];
		var achievement = new UISprite [6];


		// Every text instance below is created from one of these two font assets; text1 and text3
		// are kept as fields.
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");

		// These four DEVICEFACTOR values get wider letter spacing here, and the same four values
		// get 1.2 scaling on most text instances below.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			text3.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
		}

		// totalmedals becomes the new lifetime total. It is stored in GlobalScript and sent as the
		// score, and the rank search later subtracts medalCount again to find the rank held before
		// this match.
		int totalmedals = GlobalScript.totalMedals;
		totalmedals += badge;
		Debug.Log("<color=yellow>medals added, total = </color>" + totalmedals);

		totalMedalShare = totalmedals;

		GlobalScript.totalMedals = totalmedals;
		FacebookManager.instance.postScore = true;
		FacebookManager.instance.SetScore(GlobalScript.totalMedals);
		// Cash and coins are added directly. From PrintScore the coins argument is 0, so Coin
		// changes here only through the promotion rewards further down.
		GlobalScript.Cash += cashs;
		GlobalScript.Coin += coins;
		GlobalScript.expCurrentValue += ScoreMultiplayer.Experience;

		// Per-player counter under the key playerId + "y", default 0; the medals of this match are
		// added to it and written back further down. A stored 40 plus 12 medals gives 52.
		int _totalChangeMedals = AppPrefsNew.GetInt(GlobalScript.playerId + "y",0);

		// The lifetime counters each add a match field from enemy_ji or ScoreMultiplayer; the
		// pairing is fixed here and differs from the arguments passed to start.
		GlobalScript.totalKills += enemy_ji.deathsEnemy;
		GlobalScript.battles += ScoreMultiplayer.battles;
		GlobalScript.tanks_destroyed += ScoreMultiplayer.head_shots;
		GlobalScript.death_Blows += ScoreMultiplayer.death_Blows;
		GlobalScript.tanks_captured += enemy_ji.killsPlayer;
		
		AppPrefsNew.SetInt(GlobalScript.playerId + "y", _totalChangeMedals + medalCount);
		
		GlobalScript.totalDeaths += enemy_ji.deathsPlayer;

		
		// Writes the per-player "UMC" key: 1 when kills is below 3, otherwise 2 when deaths is
		// above 2, otherwise the stored value stays as it was. Kills 2 with deaths 5 gives 1,
		// kills 5 with deaths 4 gives 2, and kills 5 with deaths 1 writes nothing.
		if (kills < 3) {
			AppPrefsNew.SetInt(GlobalScript.playerId + "UMC", 1);
		} else if (deaths > 2) {
			AppPrefsNew.SetInt(GlobalScript.playerId + "UMC", 2);
		}

		// First save, before any UI exists. A second save with a flush at the end also stores the
		// rank and any promotion coins.
		GlobalScript.savedata ();

		// The outer frame is 1.06 × 0.8 ≈ 0.85 of the screen width and 0.93 × 0.93 ≈ 0.86 of its
		// height; leaderBoardBackground later parents the divider line and the hidden table frame.
		float windowwidth = Screen.width *(0.8f);
		float windowheight = Screen.height*(0.93f);
		
		leaderBoardBackground = commonToolkit.createBackground("UI_Bar_BG.png", windowwidth * 1.06f, windowheight * 0.93f, 2); // Created the whole UI Background Frame
		leaderBoardBackground.positionCenter(); // Position the UI Background in the center

		// Screen Background
		var screenBg = commonToolkit.addSprite("shop_icon_bg.jpg");
		// A full-screen backdrop that parents the header, the stats panels and the button bar, so
		// their positions are fractions of the whole screen.
		screenBg.setSize(Screen.width, Screen.height);
		screenBg.positionCenter ();
		
		// Header with orange lining and image of screen
		var headerimage = commonToolkit.addSprite("Bar_glow.png",0,0,-2);
		headerimage.setSize (Screen.width, Screen.height*0.1f);
		headerimage.parentUIObject = screenBg;
		headerimage.positionFromTop(0.002f);

		var screenName = text3.addTextInstance(isWon ? "YOU WIN!" : "YOU LOSE!", 0, 0,1);
		screenName.color = GlobalScript.creamColor;
		screenName.parentUIObject = headerimage;
		screenName.positionCenter ();

		// Finds the rank held before this match: rankFound ends as the highest i with medalian[i]
		// at or below totalmedals - medalCount. A pre-match total of 1500 stops at 2000 and leaves
		// rankFound = 2. Any total of 3,000,000 or more gives 14, and a total below 250 keeps 0.
		int rankFound = 0;

		for (var i = 0; i < 15; i++) {
			if (medalian[i] > (totalmedals-medalCount)) {
				break;
			} else {
				rankFound = i;
			}
		}

		// The 0.8 factor applies only to the two legion images, and only for these two
		// DEVICEFACTOR values.
		float scaleFactor = 1;

		if(SceneLoader.DEVICEFACTOR == "_iphone6p"){
			scaleFactor = 0.8f;
		}
		if(SceneLoader.DEVICEFACTOR == "_iphone6"){
			scaleFactor = 0.8f;
		}

		// Main stats panel. Both player columns and the three stat rows are parented to it, so
		// their offsets are fractions of its size.
		UISprite blackBg = commonToolkit.createBackground("Bar_BG.png", Screen.width * (0.95f), Screen.height * (0.6f), 3);
		blackBg.parentUIObject = screenBg;
		blackBg.positionFromTop(0.095f);

		// White background of names
		UISprite blackBgMain1 = commonToolkit.createBackground("White.png", Screen.width * (0.95f), Screen.height * (0.515f), new Color(0f, 0f, 0f, 0.2f), 0);
		blackBgMain1.parentUIObject = screenBg;
		blackBgMain1.positionFromTop(0.09f);

////======================================= Player
		UISprite tile_own = commonToolkit.addSprite("orange_icon.png", 0, 0, -1);
		tile_own.setSize(blackBg.height*0.23f, blackBg.height*0.23f);
		tile_own.parentUIObject = blackBg;
		tile_own.positionFromTopLeft(0.04f, 0.025f);

		// Placeholder profile image. OnGUI draws GlobalScript.textureFbOwn over this sprite's
		// rectangle when that texture is set.
		dp_own = commonToolkit.addSprite("Profile icon.png", 0, 0, -3);
		dp_own.setSize(tile_own.width * 0.95f, tile_own.height*0.95f);
		dp_own.parentUIObject = tile_own;
		dp_own.positionCenter();
	
		// The player's name is read from AppPrefsNew under the key "N".
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			name_own = text3.addTextInstance(AppPrefsNew.GetString("N"), 0, 0, 1.2f);
		else
			name_own = text3.addTextInstance(AppPrefsNew.GetString("N"), 0, 0);

		// The name goes through GlobalScript.appendWithEllipsisX with the byte value 32, and the
		// returned string replaces the text.
		name_own.text = GlobalScript.appendWithEllipsisX (name_own, byte.Parse("32"));
		name_own.parentUIObject = blackBg;
		name_own.positionFromTopRight(0.05f, 0.65f);
		name_own.color = GlobalScript.orangeNameColor;

		// The format receives a string, so "N0" does not group its digits; from the first frame,
		// scoreAnim rewrites this text with grouped whole numbers.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			score_own = text3.addTextInstance(string.Format ("{0:N0}", ("" + scoreCount)), 0, 0, 1.2f);
		else
			score_own = text3.addTextInstance(string.Format ("{0:N0}", ("" + scoreCount)), 0, 0);

		score_own.parentUIObject = blackBg;
		score_own.positionFromTopRight(0.16f, 0.65f);
		score_own.color = GlobalScript.creamColor;
	
		// Each wait reads animDelayTime when it is reached, so a tap during the screen shortens
		// every wait after it.
		yield return new WaitForSeconds(animDelayTime);

		// Not awaited: the count-up runs while the following elements are built.
		StartCoroutine(scoreAnim(score_own, 0, scoreCount, textAnimTime));

		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			score2_own = text1.addTextInstance("+" + myXP, 0, 0, 1.2f);
		else
			score2_own = text1.addTextInstance("+" + myXP, 0, 0);

		score2_own.parentUIObject = blackBg;
		score2_own.positionFromTopRight(0.38f, 0.605f);
		score2_own.color = GlobalScript.orangeNameColor;

		// The rank icon and the name below use the stored GlobalScript.RankIndex, which is still
		// the rank from before this match; rank index n uses the file "Rank symbol n+1.png".
		UISprite rankImg_own = commonToolkit.addSprite("Rank symbol " + (GlobalScript.RankIndex+1) + ".png", 0, 0, -2);
		rankImg_own.setSize(rankImg_own.width*0.85f, rankImg_own.height*0.85f);
		rankImg_own.parentUIObject = blackBg;
		rankImg_own.positionFromTopLeft(0.284f, 0.025f);

		var rank_own = text1.addTextInstance("" + rankFullNames[GlobalScript.RankIndex], 0, 0);
		rank_own.parentUIObject = blackBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			rank_own.scale = new Vector3(1.2f, 1.2f, 1.2f);
		rank_own.positionFromTopLeft(0.3f, 0.065f);
		rank_own.color = GlobalScript.creamColor;

		// A legion image of "Default" is shown as Bear.png tinted gray; any other value is used as
		// the sprite name in platoonKit.
		UISprite allianceImg_own = platoonKit.addSprite((GlobalScript.myLegionImage.Equals ("Default")) ? "Bear.png" : GlobalScript.myLegionImage, 0, 0, -2);
		if (GlobalScript.myLegionImage.Equals ("Default")) {
			allianceImg_own.color = Color.gray;
		}
		allianceImg_own.setSize(allianceImg_own.width*0.85f*scaleFactor, allianceImg_own.height*0.85f*scaleFactor);
		allianceImg_own.parentUIObject = blackBg;
		allianceImg_own.positionFromTopLeft(0.377f, 0.025f);

		var alliance_own = text1.addTextInstance(GlobalScript.myLegionName, 0, 0);
		alliance_own.parentUIObject = blackBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			alliance_own.scale = new Vector3(1.2f, 1.2f, 1.2f);
		alliance_own.positionFromTopLeft(0.39f, 0.065f);
		alliance_own.color = GlobalScript.creamColor;

		// Placeholder text that starts empty.
		alliance_own_name = text1.addTextInstance("", 0, 0);
		alliance_own_name.parentUIObject = blackBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			alliance_own_name.scale = new Vector3(1.2f, 1.2f, 1.2f);
		alliance_own_name.positionFromTopLeft(0.385f, 0.65f);
		alliance_own_name.color = GlobalScript.creamColor;
/////============================================ Enemy
		UISprite tile_enemy = commonToolkit.addSprite("orange_icon.png", 0, 0, -1);
		tile_enemy.setSize(blackBg.height*0.23f, blackBg.height*0.23f);
		tile_enemy.parentUIObject = blackBg;
		tile_enemy.positionFromTopRight(0.04f, 0.025f);
		
		dp_enemy = commonToolkit.addSprite("Profile icon.png", 0, 0, -3);
		dp_enemy.setSize(tile_enemy.width * 0.95f, tile_enemy.height * 0.95f);
		dp_enemy.parentUIObject = tile_enemy;
		dp_enemy.positionCenter();
		// The enemy name comes from GlobalScript._multiplayerEnemyName and is shortened in the
		// same way as the player's.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			name_enemy = text3.addTextInstance(""+GlobalScript._multiplayerEnemyName, 0, 0, 1.2f);
		else
			name_enemy = text3.addTextInstance(""+GlobalScript._multiplayerEnemyName, 0, 0);
		name_enemy.text = GlobalScript.appendWithEllipsisX (name_enemy, byte.Parse("32"));
		name_enemy.parentUIObject = blackBg;
		name_enemy.positionFromTopLeft(0.05f, 0.65f);
		name_enemy.color = GlobalScript.orangeNameColor;

		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			score_enemy = text3.addTextInstance (string.Format ("{0:N0}", "" + HUD.scoreEnemy), 0, 0, 1.2f);
		else
			score_enemy = text3.addTextInstance (string.Format ("{0:N0}", "" + HUD.scoreEnemy), 0, 0);
		score_enemy.parentUIObject = blackBg;
		score_enemy.positionFromTopLeft(0.16f, 0.65f);
		score_enemy.color = GlobalScript.creamColor;

		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(score_enemy, 0, scoreCountEnemy, textAnimTime));
		
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			score2_enemy = text1.addTextInstance("+" + enemyXP, 0, 0, 1.2f);
		else
			score2_enemy = text1.addTextInstance("+" + enemyXP, 0, 0);
		score2_enemy.parentUIObject = blackBg;
		score2_enemy.positionFromTopLeft(0.38f, 0.605f);
		score2_enemy.color = GlobalScript.orangeNameColor;

		// A bot opponent is shown with the player's pre-match rank index; a human opponent uses
		// GlobalScript.RankIndexEnemy.
		int enemyRankFound = rankFound;
		if (!GlobalScript.isAIBot) {
			enemyRankFound = GlobalScript.RankIndexEnemy;
		}

		UISprite rankImg_enemy = commonToolkit.addSprite ("Rank symbol " + (enemyRankFound+1) + ".png", 0, 0, -2);
		rankImg_enemy.setSize (rankImg_enemy.width * 0.85f, rankImg_enemy.height * 0.85f);
		rankImg_enemy.parentUIObject = blackBg;
		rankImg_enemy.positionFromTopRight (0.284f, 0.025f);
		
		var rank_enemy = text1.addTextInstance("" + rankFullNames[enemyRankFound], 0, 0);
		rank_enemy.parentUIObject = blackBg;
		// On the enlarged device layouts the enemy rank text sits further in from the right edge
		// (0.085 instead of 0.065), because it is scaled 1.2 times.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			rank_enemy.scale = new Vector3(1.2f, 1.2f, 1.2f);
			rank_enemy.positionFromTopRight(0.3f, 0.085f);
		}
		else{
			rank_enemy.positionFromTopRight(0.3f, 0.065f);
		}
		rank_enemy.color = GlobalScript.creamColor;

		UISprite allianceImg_enemy = platoonKit.addSprite((GlobalScript.enemyLegionImage.Equals ("Default")) ? "Bear.png" : GlobalScript.enemyLegionImage, 0, 0, -2);
		if (GlobalScript.enemyLegionImage.Equals ("Default")) {
			allianceImg_enemy.color = Color.gray;
		}
		allianceImg_enemy.setSize(allianceImg_enemy.width*0.85f*scaleFactor, allianceImg_enemy.height*0.85f*scaleFactor);
		allianceImg_enemy.parentUIObject = blackBg;
		allianceImg_enemy.positionFromTopRight(0.377f, 0.025f);
			
		var alliance_enemy = text1.addTextInstance(GlobalScript.enemyLegionName, 0, 0);
		alliance_enemy.parentUIObject = blackBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6"){
			alliance_enemy.scale = new Vector3(1.2f, 1.2f, 1.2f);
			alliance_enemy.positionFromTopRight(0.39f, 0.085f);
		}
		else {
			alliance_enemy.positionFromTopRight(0.39f, 0.065f);
		}
		alliance_enemy.color = GlobalScript.creamColor;

		alliance_enemy_name = text1.addTextInstance("", 0, 0);
		alliance_enemy_name.parentUIObject = blackBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			alliance_enemy_name.scale = new Vector3(1.2f, 1.2f, 1.2f);
		alliance_enemy_name.positionFromTopRight(0.385f, 0.65f);
		alliance_enemy_name.color = GlobalScript.creamColor;

		// Vs In Middle of 2 Players
		var _versuslabel = text3.addTextInstance("Vs", 0, 0);
		_versuslabel.color = GlobalScript.orangeNameColor;
		_versuslabel.parentUIObject = blackBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			_versuslabel.scale = new Vector3(1.2f, 1.2f, 1.2f);
		// "Vs" and the experience icon are centred between the two columns, above the XP values.
		_versuslabel.positionFromCenter(-0.225f, 0);
		
		UISprite xpImg = commonToolkit.addSprite("Experience.png", 0, 0, -2);
		xpImg.setSize(xpImg.width*0.85f, xpImg.height*0.85f);
		xpImg.parentUIObject = blackBg;
		xpImg.positionFromCenter(-0.105f, 0);

/////============================= Kills
		UISprite tile_Kills_bg = commonToolkit.addSprite("Green bar 2.png", 0, 0, -3);
		tile_Kills_bg.parentUIObject = blackBg;
		tile_Kills_bg.positionFromTopLeft(0.469f, 0.025f);
		tile_Kills_bg.setSize (blackBg.width * 0.955f, blackBg.height * 0.12f);
		
		UISprite tile_Kills_fg = commonToolkit.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
		tile_Kills_fg.setSize (blackBg.width * 0.955f, tile_Kills_bg.height * 0.9f);
		tile_Kills_fg.parentUIObject = tile_Kills_bg;
		tile_Kills_fg.positionCenter();
		
		UITextInstance labelKills = text3.addTextInstance("KILLS", 0, 0, 1, -1);
		labelKills.parentUIObject = tile_Kills_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			labelKills.scale = new Vector3(1.2f, 1.2f, 1.2f);
		labelKills.positionCenter();
		labelKills.color = GlobalScript.creamColor;
			
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			kills_own = text1.addTextInstance(""+killCount, 0, 0, 1.2f, -1);
		else
			kills_own = text1.addTextInstance(""+killCount, 0, 0, 1, -1);
		kills_own.parentUIObject = tile_Kills_fg;
		kills_own.positionFromLeft(0.2f);
		kills_own.color = GlobalScript.creamColor;

		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			kills_enemy = text1.addTextInstance(""+killCountEnemy, 0, 0, 1.2f, -1);
		else
			kills_enemy = text1.addTextInstance(""+killCountEnemy, 0, 0, 1, -1);
		kills_enemy.parentUIObject = tile_Kills_fg;
		kills_enemy.positionFromRight(0.2f);
		kills_enemy.color = GlobalScript.creamColor;

		// The player's value starts counting one delay before the enemy's, so the two sides count
		// up one after the other.
		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(kills_own, 0, killCount, textAnimTime));
		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(kills_enemy, 0, killCountEnemy, textAnimTime));

/////============================= Deaths
		UISprite tile_Deaths_bg = commonToolkit.addSprite("Green bar 2.png", 0, 0, -3);
		tile_Deaths_bg.parentUIObject = blackBg;
		tile_Deaths_bg.positionFromTopLeft(0.594f, 0.025f);
		tile_Deaths_bg.setSize (blackBg.width * 0.955f, blackBg.height * 0.12f);
		
		UISprite tile_Deaths_fg = commonToolkit.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
		tile_Deaths_fg.setSize (blackBg.width * 0.955f, tile_Deaths_bg.height * 0.9f);
		tile_Deaths_fg.parentUIObject = tile_Deaths_bg;
		tile_Deaths_fg.positionCenter();
		
		UITextInstance labelDeaths = text3.addTextInstance("DEATHS", 0, 0, 1, -1);
		labelDeaths.parentUIObject = tile_Deaths_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			labelDeaths.scale = new Vector3(1.2f, 1.2f, 1.2f);			
		labelDeaths.positionCenter();
		labelDeaths.color = GlobalScript.creamColor;
		
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			deaths_own = text1.addTextInstance(""+deathCount, 0, 0, 1.2f, -1);
		else
			deaths_own = text1.addTextInstance(""+deathCount, 0, 0, 1, -1);
		deaths_own.parentUIObject = tile_Deaths_fg;
		deaths_own.positionFromLeft(0.2f);
		deaths_own.color = GlobalScript.creamColor;
		
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			deaths_enemy = text1.addTextInstance(""+deathCountEnemy, 0, 0, 1.2f, -1);
		else
			deaths_enemy = text1.addTextInstance(""+deathCountEnemy, 0, 0, 1, -1);
		deaths_enemy.parentUIObject = tile_Deaths_fg;
		deaths_enemy.positionFromRight(0.2f);
		deaths_enemy.color = GlobalScript.creamColor;
		
		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(deaths_own, 0, deathCount, textAnimTime));
		
		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(deaths_enemy, 0, deathCountEnemy, textAnimTime));

		
/////============================ Medals
		UISprite tile_Medals_bg = commonToolkit.addSprite("Green bar 2.png", 0, 0, -3);
		tile_Medals_bg.parentUIObject = blackBg;
		tile_Medals_bg.positionFromTopLeft(0.72f, 0.025f);
		tile_Medals_bg.setSize (blackBg.width * 0.955f, blackBg.height * 0.12f);
		
		UISprite tile_Medals_fg = commonToolkit.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
		tile_Medals_fg.setSize (blackBg.width * 0.955f, tile_Medals_bg.height * 0.9f);
		tile_Medals_fg.parentUIObject = tile_Medals_bg;
		tile_Medals_fg.positionCenter();
		
		UITextInstance labelMedals = text3.addTextInstance("MEDALS", 0, 0, 1, -1);
		labelMedals.parentUIObject = tile_Medals_fg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			labelMedals.scale = new Vector3(1.2f, 1.2f, 1.2f);
		labelMedals.positionCenter();
		labelMedals.color = GlobalScript.creamColor;
		
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			medals_own = text1.addTextInstance(""+medalCount, 0, 0, 1.2f, -1);
		else
			medals_own = text1.addTextInstance(""+medalCount, 0, 0, 1, -1);
		medals_own.parentUIObject = tile_Medals_fg;
		medals_own.positionFromLeft(0.2f);
		medals_own.color = GlobalScript.creamColor;
		
		// The enemy medal text starts at "0", because its target is known only after the wait
		// below.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			medals_enemy = text1.addTextInstance("0", 0, 0, 1.2f, -1);
		else
			medals_enemy = text1.addTextInstance("0", 0, 0, 1, -1);
		medals_enemy.parentUIObject = tile_Medals_fg;
		medals_enemy.positionFromRight(0.2f);
		medals_enemy.color = GlobalScript.creamColor;
		
		yield return new WaitForSeconds(animDelayTime);
		Debug.Log("<color=yellow>1 medal count= </color>"+medalCount);
		StartCoroutine(scoreAnim(medals_own, 0, medalCount, textAnimTime));
		
		yield return new WaitForSeconds(animDelayTime);

		if (GlobalScript.isAIBot) {
			// From here on medalCount holds the opponent's medals. Against a bot the value is
			// scoreEnemy / 100 - 7, at least 1. With 1500 that gives 8, and with 500 it gives 1.
			medalCount = (int)Mathf.Max (enemygunsconfigMainBot.scoreEnemy * 0.01f - 7, 1);
		} else {
			medalCount = enemy_ji.medalsEnemy;
		}

		Debug.Log("<color=yellow>2 medal count= </color>"+medalCount);
		StartCoroutine(scoreAnim(medals_enemy, 0, medalCount, textAnimTime));

	// Box BG below the stats table
		UISprite blackBgMain2 = commonToolkit.createBackground("Bar_BG.png", Screen.width * (0.95f), Screen.height * (0.22f), 3);
		blackBgMain2.parentUIObject = screenBg;
		blackBgMain2.positionFromBottom(0.14f);

		UISprite chip1 = commonToolkit.addSprite("Bar_BG.png", 0, 0, -2);
		chip1.setSize (Screen.width * 0.47f, Screen.height * 0.06f);
		chip1.parentUIObject = blackBgMain2;
		chip1.positionFromTopLeft(-0.13f, 0.012f);

		var _Text1 = text3.addTextInstance("Win Bonus", 0, 0);
		_Text1.parentUIObject = chip1;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			_Text1.scale = new Vector3(1.2f, 1.2f, 1.2f);
		_Text1.positionFromLeft(0.03f);
		_Text1.color = GlobalScript.creamColor;

		UISprite coin = commonToolkit.addSprite("Coins icon.png", 0, 0, -3);
		coin.setSize (coin.width * 0.4f, coin.height * 0.4f);
		coin.parentUIObject = chip1;
		coin.positionFromRight(0.03f);

		var coinText = text3.addTextInstance(string.Format("{0:N0}", coinCount), 0, 0);
		coinText.parentUIObject = chip1;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			coinText.scale = new Vector3(1.2f, 1.2f, 1.2f);
		coinText.positionFromRight(0.15f);
		coinText.color = GlobalScript.creamColor;
		
		// Each chip is pushed 2000 units to the left and then slides back to its layout position
		// over textAnimTime.
		var chip1Pos = chip1.localPosition;
		chip1.localPosition = chip1.localPosition + Vector3.left * 2000f;
		chip1.positionTo(textAnimTime, chip1Pos, Easing.Linear.easeOut);

		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(coinText, 0, coinCount, textAnimTime));	

		// Waiting textAnimTime after a count-up starts makes each chip appear only after the
		// previous one has had time to slide in.
		yield return new WaitForSeconds(textAnimTime);
	
		UISprite chip2 = commonToolkit.addSprite ("Bar_BG.png", 0, 0, -2);
		chip2.setSize (Screen.width * 0.47f, Screen.height * 0.06f);
		chip2.parentUIObject = blackBgMain2;
		chip2.positionFromTopLeft (0.18f, 0.012f);

		var _Text2 = text3.addTextInstance("Accuracy Bonus", 0, 0);
		_Text2.parentUIObject = chip2;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			_Text2.scale = new Vector3(1.2f, 1.2f, 1.2f);
		_Text2.positionFromLeft(0.03f);
		_Text2.color = GlobalScript.creamColor;

		UISprite grenade = commonToolkit.addSprite("Coins icon.png", 0, 0, -3);
		grenade.setSize (grenade.width * 0.4f, grenade.height * 0.4f);
		grenade.parentUIObject = chip2;
		grenade.positionFromRight(0.03f);

		var grenadeText = text3.addTextInstance(string.Format("{0:N0}", rocketCount), 0, 0);
		grenadeText.parentUIObject = chip2;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			grenadeText.scale = new Vector3(1.2f, 1.2f, 1.2f);
		grenadeText.positionFromRight(0.15f);
		grenadeText.color = GlobalScript.creamColor;

		var chip2Pos = chip2.localPosition;		
		chip2.localPosition = chip2.localPosition + Vector3.left * 2000f;
		chip2.positionTo(textAnimTime, chip2Pos, Easing.Linear.easeOut);

		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(grenadeText, 0, rocketCount, textAnimTime));
		
		yield return new WaitForSeconds(textAnimTime);

		UISprite chip3 = commonToolkit.addSprite("Bar_BG.png", 0, 0, -2);
		chip3.setSize (Screen.width * 0.47f, Screen.height * 0.06f);
		chip3.parentUIObject = blackBgMain2;
		chip3.positionFromTopLeft(0.49f, 0.012f);

		var _Text3 = text3.addTextInstance("Kill Bonus", 0, 0);
		_Text3.parentUIObject = chip3;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			_Text3.scale = new Vector3(1.2f, 1.2f, 1.2f);
		_Text3.positionFromLeft(0.03f);
		_Text3.color = GlobalScript.creamColor;

		UISprite expert = commonToolkit.addSprite("Coins icon.png", 0, 0, -3);
		expert.setSize (expert.width * 0.4f, expert.height * 0.4f);
		expert.parentUIObject = chip3;
		expert.positionFromRight(0.03f);
		
		// The kill bonus is read from ScoreMultiplayer.killBonusInCoins each time rather than from
		// a stored field.
		var expertText = text3.addTextInstance(string.Format("{0:N0}", ScoreMultiplayer.killBonusInCoins), 0, 0);
		expertText.parentUIObject = chip3;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			expertText.scale = new Vector3(1.2f, 1.2f, 1.2f);
		expertText.positionFromRight(0.15f);
		expertText.color = GlobalScript.creamColor;

		var chip3Pos = chip3.localPosition;		
		chip3.localPosition = chip3.localPosition + Vector3.left * 2000f;
		chip3.positionTo(textAnimTime, chip3Pos, Easing.Linear.easeOut);

		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(expertText, 0, ScoreMultiplayer.killBonusInCoins, textAnimTime));
		
		yield return new WaitForSeconds(textAnimTime);

		UISprite chip4 = commonToolkit.addSprite("Bar_BG.png", 0, 0, -2);
		chip4.setSize (Screen.width * 0.47f, Screen.height * 0.06f);
		chip4.parentUIObject = blackBgMain2;
		chip4.positionFromTopLeft(0.8f, 0.012f);
		
		// Sum of the three bonuses shown in the chips above: 100 + 50 + 25 gives 175.
		int _totalScore = (coinCount + rocketCount + ScoreMultiplayer.killBonusInCoins);
		
		var _Text4 = text3.addTextInstance("Total", 0, 0);
		_Text4.parentUIObject = chip4;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			_Text4.scale = new Vector3(1.2f, 1.2f, 1.2f);
		_Text4.positionFromLeft(0.03f);
		_Text4.color = GlobalScript.orangeNameColor;

		UISprite cashicon = commonToolkit.addSprite("Coins icon.png", 0, 0, -3); 
		cashicon.setSize (cashicon.width * 0.4f, cashicon.height * 0.4f);
		cashicon.parentUIObject = chip4;
		cashicon.positionFromRight(0.03f);

		var cashText = text3.addTextInstance(string.Format("{0:N0}", ("" + _totalScore)), 0, 0);
		cashText.parentUIObject = chip4;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			cashText.scale = new Vector3(1.2f, 1.2f, 1.2f);
		cashText.positionFromRight(0.15f);
		cashText.color = GlobalScript.orangeNameColor;

		var chip4Pos = chip4.localPosition;
		chip4.localPosition = chip4.localPosition + Vector3.left * 2000f;
		chip4.positionTo(textAnimTime, chip4Pos, Easing.Linear.easeOut);

		yield return new WaitForSeconds(animDelayTime);
		StartCoroutine(scoreAnim(cashText, 0, cashCount, textAnimTime));
		
		yield return new WaitForSeconds(textAnimTime);

		// Panel on the right of the bottom box that holds the rank progress bar, its two rank
		// icons and the medal totals.
		UISprite chipBar = commonToolkit.addSprite("Bar_BG.png", 0, 0, -2);
		chipBar.setSize (blackBgMain2.width*0.484f, blackBgMain2.height*1.2f);
		chipBar.parentUIObject = blackBgMain2;
		chipBar.positionFromTopRight(-0.125f, 0);

		rankBarBack = commonToolkit.addSprite ("UI_Bar_BG.png", 0, 0, -2);
		rankBarBack.parentUIObject = chipBar;
		rankBarBack.setSize(rankBarBack.width, rankBarBack.height);
		rankBarBack.positionFromCenter(-0.035f, 0);

		// setOriginalWidth records the full bar width, and with resizeTextureOnChange the bar is
		// redrawn whenever value is set. The fractions set below run from 0 to 1 of that width.
		UIProgressBar rankBarGreen = UIProgressBar.create(commonToolkit, "UI_Bar_green.png", 0, 0, false, -3);
		rankBarGreen.setSize(rankBarBack.width * 0.995f, rankBarGreen.height);
		rankBarGreen.setOriginalWidth(rankBarGreen.width);
		rankBarGreen.parentUIObject = rankBarBack;
		rankBarGreen.positionFromLeft(-0.045f, 0.005f);
		rankBarGreen.resizeTextureOnChange = true;

		// Rank to display
		tempString = rankArray[rankFound];
		var textLeftToRankBar = text3.addTextInstance("", 0, 0, 0.8f, 0);
		textLeftToRankBar.color = GlobalScript.creamColor;
		textLeftToRankBar.parentUIObject = rankBarBack;		
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			textLeftToRankBar.scale = new Vector3(1.2f, 1.2f, 1.2f);
		textLeftToRankBar.positionFromRight(1.04f);
		textLeftToRankBar.color = GlobalScript.orangeNameColor;
		
		tempString = "Rank symbol " + (rankFound+1) + ".png";
		UISprite rankIcon1 = commonToolkit.addSprite(tempString, 0, 0, -3);
		rankIcon1.parentUIObject = rankBarBack;
		rankIcon1.setSize(rankIcon1.width, rankIcon1.height);
		rankIcon1.positionFromLeft(-0.13f);

		// Remaining Rank to Display
		tempString = (rankFound < 14) ? rankArray[rankFound + 1] : rankArray[rankFound];
		var textRightToRankBar = text3.addTextInstance("", 0, 0, 0.8f, 0);
		textRightToRankBar.color = GlobalScript.creamColor;
		textRightToRankBar.parentUIObject = rankBarBack;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			textRightToRankBar.scale = new Vector3(1.2f, 1.2f, 1.2f);
		textRightToRankBar.positionFromLeft(1.04f);
		textRightToRankBar.color = GlobalScript.orangeNameColor;

		// Below index 14 the right icon is the next rank's symbol. Icon files are numbered from 1,
		// so rank index n uses symbol n+1.
		tempString = "Rank symbol " + ((rankFound < 14) ? rankFound + 2 : (rankFound+1)) + ".png";
		UISprite rankIcon2 = commonToolkit.addSprite(tempString, 0, 0, -3);
		rankIcon2.parentUIObject = rankBarBack;
		rankIcon2.setSize(rankIcon2.width, rankIcon2.height);
		rankIcon2.positionFromRight(-0.13f);

		float prevMedalValue = 0;
		float finalMedalValue = 0;

		// Fractions of the current rank band, before and after this match's medals. In band 2
		// (1000 to 2000), a pre-match total of 1500 with 300 medals gives 0.5 then 0.8. A
		// pre-match total of 1800 with 400 medals gives 0.8 then 1.2, which triggers a promotion.
		if (rankFound < 14){
			prevMedalValue = (float)((totalmedals-badge) - medalian[rankFound]) / (medalian[rankFound + 1] - medalian[rankFound]);
			finalMedalValue = (float)(totalmedals - medalian[rankFound]) / (medalian[rankFound + 1] - medalian[rankFound]); 
			rankBarGreen.value = prevMedalValue;
		}
		else {
			textLeftToRankBar.hidden = true;
			rankIcon1.hidden = true;
			rankBarBack.hidden = true;
			rankBarGreen.hidden = true;
			
			var chipBar2 = commonToolkit.addSprite ("UI_Bar_BG.png", 0, 0, -2);
			chipBar2.color = new Color(0,0,0,0);
			chipBar2.setSize (textRightToRankBar.width, rankIcon2.height);
			textRightToRankBar.parentUIObject = chipBar2;
			textRightToRankBar.positionCenter();
			
			UIHorizontalLayout chipBarLayout = new UIHorizontalLayout( (int) (rankIcon2.width * 0.2f));
			chipBarLayout.addChild (chipBar2);
			chipBarLayout.addChild (rankIcon2);
			chipBarLayout.matchSizeToContentSize();
			chipBarLayout.parentUIObject = rankBarBack;
			chipBarLayout.positionFromCenter(-0.5f, 0);
		}

		yield return new WaitForSeconds(0.2f);

		// Fills the bar by Time.deltaTime each frame, so a full band takes about one second of
		// scaled time. Min keeps the fill from passing finalMedalValue. The loop ends once the
		// fill reaches the final fraction or the rank reaches 14.
		while (prevMedalValue < finalMedalValue && rankFound < 14) {
			prevMedalValue = Mathf.Min(prevMedalValue + Time.deltaTime, finalMedalValue);
			rankBarGreen.value = prevMedalValue;
			yield return 0;

			// When the fill reaches 1, a promotion popup is shown and the coroutine stops until
			// its collect callback runs. The callback adds 3 coins and releases the loop.
			if(prevMedalValue >= 1){
				bool collectPressed = false;
				MessageWithColor[]messwithcolor = new MessageWithColor[1];
				messwithcolor[0]=new MessageWithColor(rankFullNames[rankFound+1],new Color(240f/255f,230f/255f,140f/255f,1f));

				GameObject notif = Instantiate(Resources.Load("Notification")) as GameObject;
				notif.GetComponent<NotificationScreenScript>().rewardPopup("CONGRATULATIONS", "You have been promoted to "+ rankFullNames[rankFound+1]+ ". Collect your reward.", 3, messwithcolor,()=>{
					GlobalScript.Coin = GlobalScript.Coin + 3;
					collectPressed = true;
				});

				while(!collectPressed){
					yield return null;
				}

				// Below index 13 the rank advances and the bar restarts at 0 against the next
				// band. With 2200 medals, band 3 (2000 to 4000) gives a final fraction of 0.1. At
				// index 13 the rank advances to 14, the top-rank layout replaces the bar and the
				// loop exits.
				if (rankFound < 13) {
					rankFound += 1;

					prevMedalValue = 0;
					finalMedalValue = (float)(totalmedals - medalian[rankFound]) / (medalian[rankFound + 1] - medalian[rankFound]); 

					tempString = "Rank symbol " + (rankFound+1) + ".png";
					rankIcon1.setSpriteImage (tempString);
					tempString = rankArray[rankFound];
					textLeftToRankBar.text = "";

					tempString = "Rank symbol " + (rankFound + 2) + ".png";
					rankIcon2.setSpriteImage (tempString);
					tempString = rankArray[rankFound + 1];
					textRightToRankBar.text = "";
				} else {
					rankFound += 1;
					textLeftToRankBar.hidden = true;
					rankIcon1.hidden = true;
					rankBarBack.hidden = true;
					rankBarGreen.hidden = true;

					var chipBar2 = commonToolkit.addSprite ("UI_Bar_BG.png", 0, 0, -2);
					chipBar2.color = new Color(0,0,0,0);
					chipBar2.setSize (textRightToRankBar.width, rankIcon2.height);
					textRightToRankBar.parentUIObject = chipBar2;
					textRightToRankBar.positionCenter();
					
					UIHorizontalLayout chipBarLayout = new UIHorizontalLayout( (int) (rankIcon2.width * 0.2f));
					chipBarLayout.addChild (chipBar2);
					chipBarLayout.addChild (rankIcon2);
					chipBarLayout.matchSizeToContentSize();
					chipBarLayout.parentUIObject = rankBarBack;
					chipBarLayout.positionFromCenter(-0.5f, 0);
					break;
				}
			}
			// Re-applied after a promotion so the bar shows the reset fill of 0 for the new band.
			rankBarGreen.value = prevMedalValue;
		}

		// The rank after all promotions is written back here; it reaches storage with the final
		// save at the end of this coroutine.
		GlobalScript.RankIndex = rankFound;
		GlobalScript.rank = rankArray[rankFound];
		// Medals still needed: at rank 3 (next threshold 4000) with 2200 medals, this gives 1800.
		// It stays 0 at the top rank, where the text is hidden.
		long medalCountLeftForNextRank = 0;
		if (rankFound < 14) {
			medalCountLeftForNextRank = medalian[rankFound + 1] - totalmedals;
		}
		tempString = string.Format("{0:N0}", medalCountLeftForNextRank) + " more for next rank";
		var textAboveRankBar = text3.addTextInstance (tempString, 0, 0, 1, 0);
		textAboveRankBar.color = GlobalScript.creamColor;
		textAboveRankBar.parentUIObject = rankBarBack;
		textAboveRankBar.positionFromTop (-1.85f);
		
		UISprite medal1 = commonToolkit.addSprite("Medal.png", 0, 0, -2);
		medal1.parentUIObject = textAboveRankBar;
		medal1.setSize (medal1.width * 0.25f, medal1.height * 0.25f);
		medal1.positionFromLeft (-0.15f);
		medal1.hidden = true;

		if(rankFound >= 14){
			textAboveRankBar.hidden = true;
			medal1.hidden = true;
		}

		// The lifetime medal total, including this match, is shown under the bar next to a medal
		// icon.
		UISprite medal2 = commonToolkit.addSprite("Medal.png", 0, 0, -2);
		medal2.setSize (medal2.width * 0.85f, medal2.height * 0.85f);
		medal2.parentUIObject = rankBarBack;
		medal2.positionFromTopLeft (1.55f, 0.5f);

		var medalCountBelowRankBar = text3.addTextInstance(string.Format("{0:N0}", totalmedals), 0, 0, 1, 0);
		medalCountBelowRankBar.color = GlobalScript.creamColor;
		medalCountBelowRankBar.parentUIObject = medal2;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") 
			medalCountBelowRankBar.scale = new Vector3(1.2f, 1.2f, 1.2f);
		medalCountBelowRankBar.positionFromTop (1.2f);

		yield return new WaitForSeconds(0.5f);

		// Horizontal Line Upper the Devider Line
		horizontalLine = commonToolkit.addSprite("Line.png", 0, 0);
		horizontalLine.parentUIObject = leaderBoardBackground;
		horizontalLine.positionFromTopLeft(0.14f, 0.0091f);
		horizontalLine.setSize (leaderBoardBackground.width * 0.98f, horizontalLine.height);
		yield return new WaitForSeconds(0.2f);

		// Five table cells are chained: each cell is parented to the previous one and placed at
		// 0.98 of its width, so they form one row inside boxFrame.
		boxFrame = commonToolkit.createBackground("Big Box.png", Screen.width * (0.76f), Screen.height * (0.41f), 4);
		boxFrame.parentUIObject = leaderBoardBackground;
		boxFrame.positionFromTopLeft(0.17f, (leaderBoardBackground.width - boxFrame.width) / 2 / leaderBoardBackground.width);
		boxFrame.hidden = true;

		tables[0] = commonToolkit.addSprite("Black box.png", 0, 0);
		tables[0].parentUIObject = boxFrame;
		tables[0].positionFromTopLeft(0.02f, 0.033f);
		tables[0].setSize (boxFrame.width * 0.19f, tables[0].height);
		
		UISprite middleLine = commonToolkit.addSprite("Separation line of box.png", 0, 0);
		middleLine.parentUIObject = tables[0];
		middleLine.positionFromTopLeft(0.5f, 0);
		middleLine.setSize (middleLine.width * 1.2f, middleLine.height);		
		
		for (int i = 1; i < 5; i++) {
			tables[i] = commonToolkit.addSprite("Black box.png", 0, 0);
			tables[i].parentUIObject = tables[i - 1];
			tables[i].positionFromLeft(0.98f);
			tables[i].setSize (boxFrame.width * 0.19f, tables[i].height);
			
			UISprite middleLine2 = commonToolkit.addSprite("Separation line of box.png", 0, 0);
			middleLine2.parentUIObject = tables[i];
			middleLine2.positionFromTopLeft(0.5f, 0);
			middleLine2.setSize (middleLine2.width * 1.2f, middleLine2.height);
		}

		yield return new WaitForSeconds(0.2f);
		
		// Bottom bar holding the share and continue buttons; it slides in from below further down.
		boxFrame1 = commonToolkit.createBackground("Big Box.png", Screen.width * (0.76f), Screen.height * (0.12f), 2);
		boxFrame1.parentUIObject = screenBg;
		boxFrame1.positionFromBottom(0.01f);

		
		// After a loss the share button uses the disabled sprite and is marked disabled; after a
		// win it is a normal button.
		if(!isWon){
			share = UIButton.create(buttonToolkit, "disable_button.png", "disable_button.png", 0, 0, -1); 
			share.disable = true;
		}
		else{
			share = UIButton.create(buttonToolkit, "Upgrade icon.png", "Upgrade icon.png", 0, 0, -2); 
		}

		share.parentUIObject = boxFrame1;
		share.setSize(share.width, share.height);
		share.Name = "share";
		share.showScaleAnim = true;
		// Both buttons feed the same handler, which tells them apart by the Name set just before.
		share.onTouchUpInside += buttonPressed;
		share.positionFromLeft(0.18f);
		share.touchDownSound = sound;
		
		var shareName = text3.addTextInstance("SHARE", 0, 0, 1, -2);
		shareName.parentUIObject = share;
		shareName.positionFromLeft(0.26f);
		shareName.color = GlobalScript.creamColor;
		// Labels and icons are placed relative to their button first, then moved under boxFrame1
		// while it slides in. After 0.6 seconds they go back under their buttons, and the parent
		// changes leave the placed positions in place.
		shareName.parentUIObject = boxFrame1;
		
		UISprite shareIcon = commonToolkit.addSprite("facebook icon.png", 0, 0, -2);
		shareIcon.color = GlobalScript.creamColor;
		shareIcon.parentUIObject = share;
		shareIcon.positionFromBottomRight(0.05f, 0.1f);
		shareIcon.setSize(shareIcon.width*0.8f, shareIcon.width*0.8f);
		shareIcon.parentUIObject = boxFrame1;

		continued = UIButton.create (buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -2); 
		continued.parentUIObject = boxFrame1;
		continued.setSize (continued.width, continued.height);
		continued.Name = "continue";
		continued.showScaleAnim = true;
		continued.onTouchUpInside += buttonPressed;
		continued.positionFromRight(0.15f);
		continued.touchDownSound = sound;
		
		var continuedName = text3.addTextInstance ("CONTINUE", 0, 0, 1, -2);
		continuedName.parentUIObject = continued;
		if (SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone5") 
			continuedName.positionFromLeft (0.15f);
		else
			continuedName.positionFromLeft (0.18f);
		continuedName.color = GlobalScript.creamColor;
		continuedName.parentUIObject = boxFrame1;

		UISprite continueIcon = commonToolkit.addSprite("nextarrow.png", 0, 0, -4);
		continueIcon.color = GlobalScript.creamColor;
		continueIcon.parentUIObject = continued;
		continueIcon.positionFromRight (0.08f);
		continueIcon.parentUIObject = boxFrame1;

		// boxFrame1 starts 2000 units below its layout position and eases up to it over
		// textAnimTime.
		boxFrame1.positionFrom(textAnimTime, boxFrame1.localPosition - Vector3.up * 2000f, Easing.Exponential.easeOut);

		yield return new WaitForSeconds(0.6f);
		shareName.parentUIObject = share;
		shareIcon.parentUIObject = share;
		continuedName.parentUIObject = continued;
		continueIcon.parentUIObject = continued;

		// Final save and flush, which store the new rank, the rank name and any coins collected
		// from promotion popups.
		GlobalScript.savedata();
		AppPrefsNew.Flush();
	}

	/// <summary>
	/// If the session is not valid, this requests a publish login and passes itself as the
	/// callback, so it asks again after each attempt until the session is valid.
	/// </summary>
	private void OnLoginComplete()
	{
		if (FacebookManager.instance.isSessionValid())
		{
		}
		else
		{
			FacebookManager.instance.CallFBLoginForPublish(OnLoginComplete);
		}
	}

	/// <summary>
	/// Any button press clears _showPic, so OnGUI stops drawing the profile pictures over whatever
	/// follows. Share posts the lifetime medal total and logs the event to both analytics services.
	/// Continue gives buttonToolkit the same touch flag as the other toolkits, loads the "Store"
	/// scene, sets reward flags when battles is above 5, and sets multiad.
	/// </summary>
	void buttonPressed(UIButton sender) {
		_showPic=false;
		if (sender.Name == "share") {
			FacebookRequestContent fbdata = new FacebookRequestContent();
			fbdata.title = "ARROW FORCE";
			fbdata.message = "Got "+(totalMedalShare) + " medals in multiplayer!!";
			
			FacebookManager.instance.shareToFB(fbdata, null);
			FacebookManager.instance.LogEvent("FB Shared");
			PBFireBaseAnalytics.Instance.LogEvent("FBShared");
		}
		
		if (sender.Name == "continue") {
			buttonToolkit.useOutsideTouchControl = true;
			SceneLoader.isStoreMenu = false;
			SceneLoader.setParameters(true, SplashType.Splash, FadingStatus.FadeIn, "Store");
			Debug.Log("EEEEEE "+GlobalScript.battles);
			if(GlobalScript.battles > 5){
				GlobalScript.rewardactivate = true;
				GlobalScript.rewarddestroy = false;
				GlobalScript.onceall = false;
			}
			GlobalScript.multiad = true;
		}
	}

	/// <summary>
	/// Waits delayTime in real seconds, so the wait is not affected by time scale, and then forces
	/// Time.timeScale to 1. It adds a glow sprite centred on the star that shrinks from double size
	/// over effecttime, and can also spawn a fireworks prefab and play medalsound.
	/// </summary>
	IEnumerator startEffect(UISprite star, string name, float delayTime, bool isFirework = false) {
		float pauseEndTime = Time.realtimeSinceStartup + delayTime;
		while (Time.realtimeSinceStartup < pauseEndTime) {
			yield return 0;
		}
		Time.timeScale = 1;
		UISprite glowstar = commonToolkit.addSprite(name, 0, 0, -3);
		glowstar.setSize(star.width, star.height);
		glowstar.parentUIObject = star;
		glowstar.positionCenter();
		if (isFirework) {
			// The "x2" fireworks prefab is chosen only when the screen width is exactly 2048 or
			// 1920.
			GameObject fx = Instantiate(Resources.Load("Fireworks" + ((Screen.width == 2048 || Screen.width == 1920) ? "x2" : string.Empty))) as GameObject;
			fx.layer = gameObject.layer;
			// The effect sits half the glow's width to the right and half its height down from the
			// glow's position, and 4 units along negative z.
			fx.transform.position = glowstar.position + Vector3.right * (glowstar.width / 2) - Vector3.up * (glowstar.height / 2) + Vector3.forward * -4;
		}
		if (medalsound) {
			// UI.instance is looked up in the scene when it is not yet set, because the sound is
			// played through it.
			if (UI.instance == null) {
				UI.instance = FindObjectOfType(typeof(UI)) as UI;
			}
			UI.instance.playSound(medalsound);
		}
		glowstar.scaleFromTo(effecttime, new Vector3(2f, 2f, 1), new Vector3(1,1,1), Easing.Exponential.easeIn);
	}
	
	/// <summary>
	/// Shared by every count-up: each scoreAnim resets it to 0 when it starts, so overlapping
	/// count-ups share one frame counter.
	/// </summary>
	int animSoundCount;

	/// <summary>
	/// Counts displayed text from start to target in real time. Each frame adds (target - original
	/// start) × elapsed seconds / duration. From 0 to 100 over 0.5 s with 0.02 s frames, that is 4
	/// per frame, about 25 frames. An overshoot is caught on the next pass, which sets start to
	/// target. If the whole-number parts are already equal, nothing is written.
	/// </summary>
	IEnumerator scoreAnim(UITextInstance scoretext, float start, float target, float duration, bool issound = true) {
		animSoundCount = 0;
		// The AudioSource is added only once per object and the clip is loaded once. Linear
		// rolloff with a very large max distance keeps the volume from dropping with distance.
		if (SettingsLanlerio.isSound && issound) {
			if (animsound == null) {
				animsound = (Resources.Load("animsound") as AudioClip);
			}
			if (animaudio == null) {
				animaudio = gameObject.AddComponent<AudioSource>();
				animaudio.maxDistance = 1000000f;
				animaudio.rolloffMode = AudioRolloffMode.Linear;
			}
			if (animaudio && animsound) {
				animaudio.clip = animsound;
			}
		}
		float start1 = start;
		int sign = (target > start) ? 1 : -1;
		float startTime = Time.realtimeSinceStartup;
		// Compares whole-number parts, so a fractional gap below 1 ends the loop. With a 0.01
		// duration the first step overshoots, and the else branch then lands exactly on target.
		while ((int)target != (int)start) {
			if (sign * (target - start) > 0) {
				start += (target - start1) * (Time.realtimeSinceStartup - startTime) / duration;
				startTime = Time.realtimeSinceStartup;
			} else {
				start = target;
			}
			scoretext.text = string.Format("{0:N0}", (int)start);
			yield return 0;
			// The clip is restarted whenever it is not playing, but only during the first 50
			// frames counted in animSoundCount.
			if (SettingsLanlerio.isSound && animaudio && !animaudio.isPlaying && issound && animSoundCount < 50) {
				animaudio.volume = 0.5f;
				animaudio.Play();
			}
			animSoundCount++;
		}
	}
	
	AudioClip animsound;
	AudioSource animaudio;
	bool isPause;

	/// <summary>
	/// While a pause menu exists, touch switching waits. In the first frame after the menu is gone,
	/// the other toolkits are switched over once and isPause stays false from then on. GamePause is
	/// set again every frame while this screen exists.
	/// </summary>
	void Update() {
		if (isPause) {
			isPause = MultiPause.instance != null;

			if (!isPause)
			{
				disableToolkitTouches();
				buttonToolkit.useOutsideTouchControl = false;
			}
		}
		MultiplayerStart.GamePause = true;
		// Any touch, key press or left click shortens both timings to 0.01 for the rest of the
		// screen.
		if ((Input.touchCount > 0 || Input.anyKeyDown || Input.GetMouseButtonDown(0)))
		{
			textAnimTime = 0.01f;
			animDelayTime = 0.01f;
		}
	}

	/// <summary>
	/// Played by startEffect through UI.instance when it is set.
	/// </summary>
	public AudioClip medalsound;
	/// <summary>
	/// Draws the player and enemy profile textures over the placeholder sprites' rectangles, with y
	/// negated to turn the sprite position into GUI coordinates. Nothing is drawn while a
	/// notification screen exists or after a button press.
	/// </summary>
	void OnGUI() {
		if (GlobalScript.textureFbOwn != null && _showPic == true && !NotificationScreenScript.instance && dp_own != null) 
			GUI.DrawTexture(new Rect(dp_own.position.x, -dp_own.position.y, dp_own.width, dp_own.height), GlobalScript.textureFbOwn);
		if (GlobalScript.textureFbEnemy != null && _showPic == true && !NotificationScreenScript.instance && dp_enemy != null) 
			GUI.DrawTexture(new Rect(dp_enemy.position.x, -dp_enemy.position.y, dp_enemy.width, dp_enemy.height), GlobalScript.textureFbEnemy);
	}
}
