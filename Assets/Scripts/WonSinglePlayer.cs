/*
 * Builds and plays the end-of-level results screen for single-player mode, and settles the level's
 * rewards before any of it is drawn. PrintScore is the entry point: it creates the "WonSingle"
 * prefab, whose start method launches the startAnim coroutine. startAnim first works out stars,
 * cash, coins, grenades, medals and experience and writes them to GlobalScript and AppPrefsNew. It
 * then reveals the screen row by row, waiting between steps and counting numbers up through
 * scoreAnim. Next it fills the rank progress bar, stopping for each promotion popup, and last it
 * shows the Retry, Share and Continue buttons that route to buttonPressed. Update shortens the two
 * shared timing fields on any input, so every later wait in the sequence becomes almost instant.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class WonSinglePlayer : MonoBehaviour {
	/// <summary>
	/// Asset bundle file names, each built as a scene-group name plus ".unity3d"; index 0 holds an
	/// empty string.
	/// </summary>
	private string[] downloadmapnames = new string[]{string.Empty, "Env2Scenes" + ".unity3d", "Env3Scenes" + ".unity3d", "Env4Scenes" + ".unity3d"};
	/// <summary>
	/// Episode recorded by PrintScore when the screen opens, and restored by RetryClicked so a
	/// retry replays the same episode. It stays -1 until the first PrintScore call.
	/// </summary>
	private static int _episodeJustPlayed = -1;
	/// <summary>
	/// Static handle to the live screen: PrintScore opens a new screen only while it is null, and
	/// OnDestroy clears it.
	/// </summary>
	public static WonSinglePlayer instance;
	/// <summary>
	/// Toolkit1 holds the three buttons, Toolkit2 the sprites, and textToolkit the bitmap fonts
	/// behind text1 and text3.
	/// </summary>
	public UIToolkit Toolkit1;
	public UIToolkit Toolkit2;
	public UIToolkit textToolkit;
	private UISprite horizontalLine;
	private UISprite leaderBoardBackground;
	private UISprite boxFrame;
	private UISprite boxFrame1;
	private UISprite boxFrame2;
	private UISprite rankBarBack;
	public UIButton retry;
	private UIButton share;
	private UIButton continued;
	private UIText text1;
	private UIText text3;
	private string tempString;
	private string _shotType;
	private int rankNumber;
	/// <summary>
	/// Stars earned this play, from 0 to 3; startAnim adds to it and nothing resets it, so it is
	/// only correct for one run per instance.
	/// </summary>
	private int numberOfStars = 0;
	/// <summary>
	/// Layout multipliers for the medal and experience panel, chosen by device in startAnim; they
	/// stay at 1 on devices not listed there.
	/// </summary>
	private float scaleFactor = 1f;
	private float scaleFactor2 = 1f;
	private float posFactor = 1f;
	/// <summary>
	/// Scales the Continue arrow's right offset; only the "_iphone4" layout changes it, to 0.75.
	/// </summary>
	private float arrowPos = 1f;
	public GUISkin mySkin;
	private int medalCount;
	private int cashCount;
	private int coinCount;
	private int grenadeCount;
	private int expertCount;
	private int nextRankMedal;
	private int currentRankMinimumMedal;

	/// <summary>
	/// Hold the kills and tanksDestroyed arguments; they are shown as the Single Shot Kill Bonus
	/// and Accuracy Bonus rows.
	/// </summary>
	private int _singleShot;
	private int _headShot;
	/// <summary>
	/// Medal total after this level, quoted in the share message.
	/// </summary>
	private int totalMedalShare;
	private bool isWon;
	public AudioClip sound;
	public AudioClip medalsound;
	private AudioClip animsound;
	/// <summary>
	/// Slide-in time per row and count-up time per number. Update drops both to 0.01 on any input,
	/// and each later wait reads the new value.
	/// </summary>
	public float animDelayTime = 0.5f;
	public float textAnimTime = 0.5f;
	/// <summary>
	/// Length of the 2x-to-1x scale pop in startEffect.
	/// </summary>
	float effecttime = 0.5f;
	/// <summary>
	/// Created on first use by scoreAnim and reused by every later count-up.
	/// </summary>
	private AudioSource animaudio;

	public WonSinglePlayer ()
	{
	}
	
	/// <summary>
	/// Unity runs this after start() has already been called by PrintScore, so startAnim also sets
	/// instance itself. It turns off outside-touch handling and pulls the button toolkit to z = -1.
	/// </summary>
	void Start () {
		instance = this;
		Toolkit1.useOutsideTouchControl = false;
		Toolkit1.transform.localPosition = new Vector3 (0, 0, -1);
	}
	
	/// <summary>
	/// Called right after instantiation. On level 6 it first closes any open tutorial popup, then
	/// hands every argument to the coroutine.
	/// </summary>
	public void start (bool isWon, int score, int badge, int cashs, float time, int kills, int tanksDestroyed, string shotType) {
		if (GlobalScript.level == 6 && TutorialSteps.instance != null) 
			TutorialSteps.instance.removePopup ();

		StartCoroutine (startAnim(isWon, score, badge, cashs, time, kills, tanksDestroyed, shotType));
	
	}
	
	/// <summary>
	/// Rewards are computed and stored before the first yield, so they are settled even if the
	/// screen is torn down mid-animation. Everything after that point is timed presentation.
	/// </summary>
	public IEnumerator startAnim (bool isWon, int score, int badge, int cashs, float time, int kills, int tanksDestroyed, string shotType) {
		instance = this;
		// While the starting tutorial runs (the key defaults to true), levels 1 and 2 award a
		// fixed 100 or 150 medals, whatever badge was passed in.
		if (AppPrefsNew.GetBool ("IsStartingTut", true)) {
			switch (GlobalScript.level) {
			case 1:
				badge = 100;
				break;
			case 2:
				badge = 150;
				break;
			}
		}

		// Moves the text toolkit further along -z than Toolkit2, which keeps the two layers at
		// separate depths.
		Toolkit2.gameObject.transform.localPosition -= Vector3.forward * 1f;
		textToolkit.gameObject.transform.localPosition -= Vector3.forward * 2f;

		// Short rank names for the bar labels, indexed by rank from 0 to 14.
		string[] rankArray = GlobalScript.rankNames;
		string[] rankFullNames = new string[] {
			"Warrior",
			"Elite Warrior",
			"Knight",
			"Baronet",
			"Baron",
			"Viscount",
			"Count",
			"Marquis",
			"Viceroy",
			"Prince",
			"Duke",
			"Arch Duke",
			"Grand Duke",
			"King",
			"Emperor"
		};
		// Medal threshold for each rank index; index 0 starts at zero, and index 14, at 3,000,000,
		// is the last rank.
		int[] medalian = new int[]{
			0,
			250,
			1000,
			2000,
			4000,
			8000,
			15000,
			30000,
			65000,
			125000,
			250000,
			500000,
			900000,
			1500000,
			3000000
		};
		
		// A win earns 1 star, plus 1 more if time ≤ 300, plus 1 more if time ≤ 180. For example,
		// time 150 gives 3, time 240 gives 2, and a loss gives 0.
		if (isWon) {
			numberOfStars++;
			if (time <= 300)
				numberOfStars += 1;
			if (time <= 180)
				numberOfStars += 1;
		}
		
		medalCount = badge;
		expertCount = score;
		cashCount = cashs;
		grenadeCount = 2;
		coinCount = 2;

		_singleShot = kills;
		_headShot = tanksDestroyed;
		
		_shotType = shotType;
		this.isWon = isWon;
		
		int _grenades = 0;
		int cash = cashs;
		int _coins = 0;
		int _stars = numberOfStars;
		// Best star count stored for this player and level; 0 if the level was never scored.
		int _prevstars = AppPrefsNew.GetInt(GlobalScript.playerId + "*" + GlobalScript.level,0);

		// Every star past the first adds 50 to cash, so 3 stars add 100. This bonus is applied to
		// the awarded cash but not to the Mission Bonus row.
		if(_stars > 1)
		{
			cash += (_stars-1)*50;
		}
		// Star totals change only when this run beats the stored best. Each total is shifted by
		// the gain, not by the raw count: a best of 1 improved to 3 raises an episode total of 5
		// to 7.
		if(_stars > _prevstars)
		{
			AppPrefsNew.SetInt (GlobalScript.playerId + "*" + GlobalScript.level, _stars);
			int _prevTotalstars = AppPrefsNew.GetInt (GlobalScript.playerId + "G" + GlobalScript.episode, 0);
			// Per-episode star sum, stored under the "G" key.
			AppPrefsNew.SetInt(GlobalScript.playerId + "G" + GlobalScript.episode, _prevTotalstars - _prevstars + _stars);
			int _TotalStars = AppPrefsNew.GetInt(GlobalScript.playerId + "Y",0);
			// Player-wide star sum, stored under the "Y" key; the local copy is updated so the
			// milestone checks below see the new total.
			AppPrefsNew.SetInt (GlobalScript.playerId + "Y", _TotalStars - _prevstars + _stars);
			_TotalStars = _TotalStars - _prevstars + _stars;

			// Star milestones already rewarded: the "6" key for coins and the "5" key for
			// grenades.
			int _Coinst = AppPrefsNew.GetInt(GlobalScript.playerId + "6",0);
			int _Gren = AppPrefsNew.GetInt(GlobalScript.playerId + "5",0);

			// One coin each time total stars pass the last coin milestone by 6. For example, with
			// a milestone of 6 and a total of 12, one coin is given and the milestone becomes 12.
			// At most one coin is given per result, even after a larger jump.
			if(_TotalStars>= _Coinst + 6)
			{
				AppPrefsNew.SetInt(GlobalScript.playerId + "6",_Coinst+6);
				_coins = 1;
			}

			_grenades = _stars - _prevstars;
			// The same milestone rule in steps of 5 for grenades. Whichever branch runs, _grenades
			// ends as 1 or 0.
			if(_TotalStars>= _Gren + 5)
			{
				_grenades = 1;
				AppPrefsNew.SetInt(GlobalScript.playerId + "5",_Gren+5);
			}
			else
			{
				_grenades = 0;
			}
		}


		// Starting medal total: 0 on tutorial step 1, the per-player "M" key on later tutorial
		// steps, and GlobalScript.totalMedals otherwise.
		int totalmedals;
		if (AppPrefsNew.GetBool ("IsStartingTut") && AppPrefsNew.GetInt ("TutStep", 1) == 1)
			totalmedals = 0;
		else if (AppPrefsNew.GetBool ("IsStartingTut") && AppPrefsNew.GetInt ("TutStep") > 1)
			totalmedals = AppPrefsNew.GetInt (GlobalScript.playerId + "M", 0);
		else
			totalmedals = GlobalScript.totalMedals;

		// The new total is shared with GlobalScript. During the tutorial it is also stored under
		// "M", so the next tutorial result can read it back.
		totalmedals += badge;
		totalMedalShare = totalmedals;
		GlobalScript.totalMedals = totalmedals;
		if (AppPrefsNew.GetBool ("IsStartingTut"))
			AppPrefsNew.SetInt (GlobalScript.playerId + "M", totalmedals);
		
		// Awarded cash is the mission cash with the star bonus, plus the two kill counts.
		GlobalScript.Cash += cash + kills + tanksDestroyed;
		GlobalScript.Coin += _coins;
		GlobalScript.grenades += _grenades;
		GlobalScript.expCurrentValue += expertCount;
		
		UISprite[] tables = new UISprite[5];
		UISprite[] achievement = new UISprite[6];
		// Two bitmap fonts on textToolkit: Go_24 and Go_32. Every label below uses text3.
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
		
		//Changes for iPhone5
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			text3.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
		}

		// Picks layout multipliers for the listed phone layouts; any other device uses 1.
		if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			scaleFactor = 0.8f;
			scaleFactor2 = 0.72f;
			posFactor = 1.15f;
		} else if (SceneLoader.DEVICEFACTOR == "_iphone4") {
			scaleFactor = 0.85f;
			scaleFactor2 = 0.72f;
			posFactor = 1.15f;
			arrowPos = 0.75f;
		} else {
			scaleFactor = 1;
			scaleFactor2 = 1;
			posFactor = 1;
		}



		float windowwidth = Screen.width * 0.8f;
		float windowheight = Screen.height * 0.93f;
		UISprite screenBg = Toolkit2.addSprite ("shop_icon_bg.jpg", 0, 0);
		screenBg.setSize (Screen.width, Screen.height);
		screenBg.positionCenter ();

		// ---------------------------------------------------------//
		UISprite screenBg1 = Toolkit2.addSprite ("shop_icon_bg.jpg", 0, 0, 1);
		screenBg1.setSize (Screen.width * 2, Screen.height * 2);
		screenBg1.positionCenter ();
		// ---------------------------------------------------------//

		UISprite headerimage = Toolkit2.addSprite ("Bar_glow.png", 0, 0, -2);
		headerimage.setSize (Screen.width, Screen.height * 0.1f);
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			headerimage.scale = new Vector3 (1, 1.2f, 1);
		}
		headerimage.parentUIObject = screenBg;
		headerimage.positionFromTop (0.002f);
		
		// Header title chosen by the result, in the cream colour, centred on the glow bar.
		UITextInstance screenName = text3.addTextInstance ((isWon ? "YOU WIN!" : "YOU LOSE!"), 0, 0, 1);
		screenName.color = GlobalScript.creamColor;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			screenName.scale = new Vector3 (1.2f, 1.2f, 1.2f);
		}
		screenName.parentUIObject = headerimage;
		
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			screenName.positionFromCenter (-0.04f);
		} else {
			screenName.positionCenter ();
		}
		
		// Panel under HUd Bar (Mission > CoinBonus > ShotBeast > SHotBonus > Total)
		UISprite blackBg = Toolkit2.createBackground ("Bar_BG.png", Screen.width * 0.95f, Screen.height * 0.6f, 2);
		// Backing panels behind the reward rows; Bar_BG.png is reused for every row and panel.
		blackBg.parentUIObject = screenBg;
		blackBg.positionFromTop (0.05f);

		// Unchanged Black Bar (Mission > CoinBonus > ShotBeast > SHotBonus > Total)
		UISprite blackBgMain2 = Toolkit2.createBackground ("Bar_BG.png", Screen.width * 0.95f, Screen.height * 0.22f, 4);
		blackBgMain2.parentUIObject = screenBg;
		blackBgMain2.positionFromTop (0.13f);

		// Changed Black Bar Adding mission, cash hits, sinkgle shot, shotgun, boom, total
		yield return new WaitForSeconds (1);
		// The first row appears one second after the backdrop.
		UISprite blackBgMain1 = Toolkit2.addSprite ("Bar_BG.png", 0, 0, -3);
		blackBgMain1.setSize (Screen.width * 0.62f, Screen.height * 0.07f);
		blackBgMain1.parentUIObject = screenBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			blackBgMain1.scale = new Vector3 (1f, 1.15f, 1f);
			blackBgMain1.positionFromTopLeft (0.165f, 0.072f);
		} else {
			blackBgMain1.positionFromTopLeft (0.2f, 0.072f);
		}

		// coin value bar (Mission)
		UITextInstance bonusLabel = text3.addTextInstance ("Mission Bonus", 0, 0);
		bonusLabel.parentUIObject = blackBgMain1;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			bonusLabel.scale = new Vector3 (1.2f, 1.2f, 1.2f);
			bonusLabel.positionFromTopLeft (0.17f, 0.05f);
		} else if(SceneLoader.DEVICEFACTOR == "_iphone6"){
			bonusLabel.scale = new Vector3 (1.2f, 1.2f, 1.2f);
			bonusLabel.positionFromTopLeft (0.19f, 0.05f);
		}else {
			bonusLabel.positionFromTopLeft (0.25f, 0.05f);
		}
		bonusLabel.color = GlobalScript.creamColor;

		UISprite _coinsImg = Toolkit2.addSprite ("Coins icon.png", 0, 0, -3);
		_coinsImg.setSize (_coinsImg.width * 0.4f, _coinsImg.height * 0.4f);
		_coinsImg.parentUIObject = blackBgMain1;
		_coinsImg.positionFromTopRight (0.31f, 0.03f);

		UITextInstance bonusValue = text3.addTextInstance ("", 0, 0, 1, -1);
		bonusValue.parentUIObject = blackBgMain1;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			bonusValue.scale = new Vector3 (1.2f, 1.2f, 1.2f);
		}
		bonusValue.positionFromTopRight (0.25f, 0.14f);
		bonusValue.color = GlobalScript.creamColor;

		// Every row slides in the same way: it saves its laid-out position, jumps 2000 units left,
		// then tweens back over animDelayTime.
		Vector3 chip1Pos = blackBgMain1.localPosition;
		blackBgMain1.position = blackBgMain1.localPosition + Vector3.left * 2000f;
		blackBgMain1.positionTo (animDelayTime, chip1Pos, Easing.Linear.easeOut);
		
		yield return new WaitForSeconds (animDelayTime);
		
		// scoreAnim never writes text when target equals start, so a zero value is written out
		// here.
		StartCoroutine (scoreAnim (bonusValue, 0, cashCount, textAnimTime));
		if (cashCount == 0)
			bonusValue.text = "0";
		
		yield return new WaitForSeconds (textAnimTime);
		
		UISprite blackBgMain3 = Toolkit2.addSprite ("Bar_BG.png", 0, 0, -1);
		blackBgMain3.setSize (Screen.width * 0.62f, Screen.height * 0.07f);
		blackBgMain3.parentUIObject = screenBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			blackBgMain3.scale = new Vector3 (1f, 1.15f, 1f);
			blackBgMain3.positionFromTopLeft (0.26f, 0.072f);
		} else {
			blackBgMain3.positionFromTopLeft (0.28f, 0.072f);
		}

		UITextInstance hsLabel = text3.addTextInstance ("Single Shot Kill Bonus", 0, 0);
		hsLabel.parentUIObject = blackBgMain3;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			hsLabel.scale = new Vector3 (1.2f, 1.2f, 1.2f);
			hsLabel.positionFromTopLeft (0.18f, 0.05f);
		} else if(SceneLoader.DEVICEFACTOR == "_iphone6"){
			hsLabel.scale = new Vector3 (1.2f, 1.2f, 1.2f);
			hsLabel.positionFromTopLeft (0.19f, 0.05f);
		}else{
			hsLabel.positionFromTopLeft (0.25f, 0.05f);
		}
		hsLabel.color = GlobalScript.creamColor;

		UISprite _coinsImg2 = Toolkit2.addSprite ("Coins icon.png", 0, 0, -3);
		_coinsImg2.setSize (_coinsImg2.width * 0.4f, _coinsImg2.height * 0.4f);
		_coinsImg2.parentUIObject = blackBgMain3;
		_coinsImg2.positionFromTopRight (0.31f, 0.03f);

		UITextInstance hsValue = text3.addTextInstance ("", 0, 0);
		hsValue.parentUIObject = blackBgMain3;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			hsValue.scale = new Vector3 (1.2f, 1.2f, 1.2f);
		}
		hsValue.positionFromTopRight (0.25f, 0.14f);
		hsValue.color = GlobalScript.creamColor;
		
		Vector3 chip2Pos = blackBgMain3.localPosition;
		blackBgMain3.position = blackBgMain3.localPosition + Vector3.left * 2000f;
		blackBgMain3.positionTo (animDelayTime, chip2Pos, Easing.Linear.easeOut);
		
		yield return new WaitForSeconds (animDelayTime);
		
		StartCoroutine (scoreAnim (hsValue, 0, _singleShot, textAnimTime));
		// A zero kill count shows "-", not "0".
		if (_singleShot == 0) {
			hsValue.text = "-";
		}
		
		yield return new WaitForSeconds (textAnimTime);
		
		// The row label is always "Accuracy Bonus"; the shotType argument passed in is replaced
		// here.
		_shotType = "Accuracy Bonus";
		UISprite blackBgMain4 = Toolkit2.addSprite ("Bar_BG.png", 0, 0, -1);
		blackBgMain4.setSize (Screen.width * 0.62f, Screen.height * 0.07f);
		blackBgMain4.parentUIObject = screenBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			blackBgMain4.scale = new Vector3 (1f, 1.15f, 1f);
			blackBgMain4.positionFromTopLeft (0.356f, 0.072f);
		} else {
			blackBgMain4.positionFromTopLeft (0.361f, 0.072f);
		}
		UITextInstance bsLabel = text3.addTextInstance (_shotType, 0, 0);
		bsLabel.parentUIObject = blackBgMain4;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			bsLabel.scale = new Vector3 (1.2f, 1.2f, 1.2f);
			bsLabel.positionFromTopLeft (0.17f, 0.05f);
		} else if(SceneLoader.DEVICEFACTOR == "_iphone6"){
			bsLabel.scale = new Vector3 (1.2f, 1.2f, 1.2f);
			bsLabel.positionFromTopLeft (0.19f, 0.05f);
		}else{
			bsLabel.positionFromTopLeft (0.25f, 0.05f);
		}
		bsLabel.color = GlobalScript.creamColor;

		UISprite _coinsImg3 = Toolkit2.addSprite ("Coins icon.png", 0, 0, -3);
		_coinsImg3.setSize (_coinsImg3.width * 0.4f, _coinsImg3.height * 0.4f);
		_coinsImg3.parentUIObject = blackBgMain4;
		_coinsImg3.positionFromTopRight (0.31f, 0.03f);

		UITextInstance bsValue = text3.addTextInstance ("", 0, 0);
		bsValue.parentUIObject = blackBgMain4;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			bsValue.scale = new Vector3 (1.2f, 1.2f, 1.2f);
		}
		bsValue.positionFromTopRight (0.25f, 0.14f);
		bsValue.color = GlobalScript.creamColor;
		
		
		Vector3 chip3Pos = blackBgMain4.localPosition;
		blackBgMain4.position = blackBgMain4.localPosition + Vector3.left * 2000f;
		blackBgMain4.positionTo (animDelayTime, chip3Pos, Easing.Linear.easeOut);
		
		yield return new WaitForSeconds (animDelayTime);
		
		StartCoroutine (scoreAnim (bsValue, 0, _headShot, textAnimTime));
		if (_headShot == 0) {
			bsValue.text = "-";
		}

		// The Accuracy row shows "0" for zero in game types Six and Seven, and "-" in all other
		// types.
		if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix) {
			if (_headShot == 0) {
				bsValue.text = "0";
			}
		} else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven) {
			if (_headShot == 0) {
				bsValue.text = "0";
			}
		} else if (_headShot == 0) {
			bsValue.text = "-";
		}
		
		yield return new WaitForSeconds (textAnimTime);
		
		UISprite blackBgMain5 = Toolkit2.addSprite ("Bar_BG.png", 0, 0, -1);
		blackBgMain5.setSize (Screen.width * 0.62f, Screen.height * 0.07f);
		blackBgMain5.parentUIObject = screenBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			blackBgMain5.scale = new Vector3 (1f, 1.15f, 1f);
			blackBgMain5.positionFromTopLeft (0.455f, 0.072f);
		} else {
			blackBgMain5.positionFromTopLeft (0.4425f, 0.072f);
		}

		UITextInstance totalLabel = text3.addTextInstance ("TOTAL", 0, 0);
		totalLabel.parentUIObject = blackBgMain5;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			totalLabel.scale = new Vector3 (1.2f, 1.2f, 1.2f);
			totalLabel.positionFromTopLeft (0.18f, 0.05f);
		} else if(SceneLoader.DEVICEFACTOR == "_iphone6"){
			totalLabel.scale = new Vector3 (1.2f, 1.2f, 1.2f);
			totalLabel.positionFromTopLeft (0.19f, 0.05f);
		}else {
			totalLabel.positionFromTopLeft (0.25f, 0.05f);
		}
		totalLabel.color = GlobalScript.orangeNameColor;

		UISprite _coinsImg4 = Toolkit2.addSprite ("Coins icon.png", 0, 0, -3);
		_coinsImg4.setSize (_coinsImg4.width * 0.4f, _coinsImg4.height * 0.4f);
		_coinsImg4.parentUIObject = blackBgMain5;
		_coinsImg4.positionFromTopRight (0.31f, 0.03f);
		
		Debug.Log("_headShot: " + _headShot + " &cashCount: " + cashCount + " &_singleShot: " + _singleShot);
		
		// TOTAL adds the three displayed row values. For example, 200 + 3 + 1 gives 204; the star
		// bonus folded into cash is not in it.
		int _total = _headShot + cashCount + _singleShot;
		UITextInstance totalValue = text3.addTextInstance ("" + _total, 0, 0);
		totalValue.parentUIObject = blackBgMain5;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			totalValue.scale = new Vector3 (1.2f, 1.2f, 1.2f);
			totalValue.positionFromTopRight (0.17f, 0.14f);
		} else if(SceneLoader.DEVICEFACTOR == "_iphone6"){
			totalValue.scale = new Vector3 (1.2f, 1.2f, 1.2f);
			totalValue.positionFromTopRight (0.19f, 0.14f);
		}else {
			totalValue.positionFromTopRight (0.25f, 0.14f);
		}
		totalValue.color = GlobalScript.orangeNameColor;
		
		Vector3 chip4Pos = blackBgMain5.localPosition;
		blackBgMain5.position = blackBgMain5.localPosition + Vector3.left * 2000f;
		blackBgMain5.positionTo (animDelayTime, chip4Pos, Easing.Linear.easeOut);
		
		yield return new WaitForSeconds (animDelayTime);
		
		// The label is created showing the total and then recounts it from 0.
		StartCoroutine (scoreAnim (totalValue, 0, _total, textAnimTime));
		
		yield return new WaitForSeconds (textAnimTime);
		
		
		
		//#//#//#//#//#//#//#//#//#//#//#//
		//Medal and Experience Section
		UISprite blackBgMain6 = Toolkit2.addSprite ("Bar_BG.png", 0, 0);
		blackBgMain6.setSize (Screen.width * 0.2f, Screen.height * 0.15f);
		blackBgMain6.parentUIObject = screenBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			blackBgMain6.scale = new Vector3 (1f, 1.15f, 1f);
			blackBgMain6.positionFromTopRight (0.165f, 0.0735f);
		} else {
			blackBgMain6.positionFromTopRight (0.2f, 0.0735f);
		}
		
		UISprite blackBgMain7 = Toolkit2.addSprite ("Bar_BG.png", 0, 0);
		blackBgMain7.setSize (Screen.width * 0.2f, Screen.height * 0.15f);
		blackBgMain7.parentUIObject = screenBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			blackBgMain7.scale = new Vector3 (1f, 1.15f, 1f);
			blackBgMain7.positionFromTopRight (0.331f, 0.0735f);
		} else {
			blackBgMain7.positionFromTopRight (0.361f, 0.0735f);
		}


		// Medal and Exp panel (Down)
		UISprite chip5 = Toolkit2.addSprite ("Bar_BG.png", 0, 0, 4);
		// Medal and experience panel; it slides in from the right, unlike the rows, which come
		// from the left.
		chip5.setSize (chip5.width * 0.65f, chip5.height * 0.65f);
		chip5.parentUIObject = blackBgMain2;
		chip5.positionFromTopLeft (0.27f, 0.775f);
		
		
		// Medal and Exp Value
		UISprite coin5 = Toolkit2.addSprite ("Medal_big.png", 0, 0, -3);
		// Medal icon scaled to 75%, then by the device scaleFactor; scaleFactor2 and posFactor
		// shift it inside the panel.
		coin5.setSize (coin5.width * 0.75f * scaleFactor, coin5.height * 0.75f * scaleFactor);
		coin5.parentUIObject = chip5;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			coin5.positionFromTopLeft (0.1f * scaleFactor2, 0.75f * posFactor);
		} else {
			coin5.positionFromTopLeft (0.35f * scaleFactor2, 0.75f * posFactor);
		}
		
		UITextInstance coinText5 = text3.addTextInstance ("", 0, 0);
		coinText5.parentUIObject = chip5;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6" ) {
			coinText5.scale = new Vector3 (1.2f, 1.2f, 1.2f);
		}
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			coinText5.positionFromCenter (0.8f * scaleFactor2, 0.5f * posFactor);
		} else {
			coinText5.positionFromCenter (1.12f * scaleFactor2, 0.5f * posFactor);
		}
		coinText5.color = GlobalScript.creamColor;
		
		UISprite coin5_2 = Toolkit2.addSprite ("Experience.png", 0, 0, -3);
		coin5_2.setSize (coin5_2.width * scaleFactor, coin5_2.height * scaleFactor);
		coin5_2.parentUIObject = chip5;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			coin5_2.positionFromTopLeft (2.5f * scaleFactor, 0.67f * posFactor);
		} else {
			coin5_2.positionFromTopLeft (2.3f * scaleFactor, 0.67f * posFactor);
		}

		UITextInstance coinText5_2 = text3.addTextInstance ("", 0, 0);
		coinText5_2.parentUIObject = chip5;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			coinText5_2.scale = new Vector3 (1.2f, 1.2f, 1.2f);
		}

		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p") {
			coinText5_2.positionFromCenter (3.1f * scaleFactor, 0.5f * posFactor);
		} else {
			coinText5_2.positionFromCenter (2.95f * scaleFactor, 0.5f * posFactor);
		}
		coinText5_2.color = GlobalScript.creamColor;


		Vector3 chip5Pos = chip5.localPosition;
		chip5.position = chip5.localPosition + Vector3.right * 2000f;
		chip5.positionTo (animDelayTime, chip5Pos, Easing.Linear.easeOut);
		
		yield return new WaitForSeconds (animDelayTime);
		
		// Medal and experience values count up at the same time. Zeros are written directly for
		// the same reason as the Mission row.
		StartCoroutine (scoreAnim (coinText5, 0, medalCount, textAnimTime));
		if (medalCount == 0)
			coinText5.text = "0";
		StartCoroutine (scoreAnim (coinText5_2, 0, expertCount, textAnimTime));
		if (expertCount == 0)
			coinText5_2.text = "0";
		
		yield return new WaitForSeconds (textAnimTime);
		
		
		
		
		
		//#//#//#//#//#//#//#//#//#//#//#//
		//Cup and Badge and Rank
		
		// Background below Mission row
		UISprite blackBgMid = Toolkit2.createBackground ("White.png", Screen.width * 0.85f, Screen.height * 0.25f, new Color (0f, 0, 0, 0.6f), 0);
		// Translucent black strip (60% alpha) that holds the rank progress bar.
		blackBgMid.parentUIObject = screenBg;
		blackBgMid.positionFromTop (0.57f);





		// RankBarButton >> Legends > 
		rankBarBack = Toolkit2.addSprite ("UI_Bar_BG.png", 0, 0, -1);
		rankBarBack.parentUIObject = blackBgMid;
		rankBarBack.setSize (rankBarBack.width * 1.6f, rankBarBack.height * 1.5f);
		rankBarBack.positionCenter ();
		// Green fill sized just under the back bar's width. Because the original width is recorded
		// and the texture resizes on change, setting value narrows the fill.
		UIProgressBar rankBarGreen = UIProgressBar.create (Toolkit2, "UI_Bar_green.png", 0, 0, false, -2);
		rankBarGreen.setSize (rankBarBack.width - rankBarBack.width * 0.005f, rankBarGreen.height * 1.5f);
		rankBarGreen.setOriginalWidth (rankBarGreen.width);
		rankBarGreen.parentUIObject = rankBarBack;
		rankBarGreen.positionFromLeft (-0.045f, 0.005f);
		rankBarGreen.resizeTextureOnChange = true;
		//=============================
		int rankFound = 0;
		// Finds the rank held before this level's medals: the highest index whose threshold is ≤
		// totalmedals - medalCount. For example, 1,200 old medals gives index 2, since 1000 ≤ 1200
		// < 2000.
		for(int j=0;j<15;j++)
		{
			if(medalian[j]>totalmedals-medalCount)
			{
				break;
			}
			rankFound  = j;
		}
		Debug.Log("rankFound "+rankFound);
		//=============================
		
		//Rank Point + Rank Bar (Concept)
		tempString = "Rank symbol " + (rankFound + 1) + ".png";
		// Rank icon files are numbered from 1, so rank index r uses "Rank symbol r+1.png".
		UISprite rankIcon1 = Toolkit2.addSprite (tempString, 0, 0, -2);
		rankIcon1.parentUIObject = rankBarBack;
		rankIcon1.setSize (rankIcon1.width, rankIcon1.height);
		rankIcon1.positionFromLeft (-0.1f);
		tempString = rankArray[rankFound];
		Debug.Log("Old Rank: " + tempString);
		UITextInstance textLeftToRankBar = text3.addTextInstance (tempString, 0, 0, 1, 0);
		textLeftToRankBar.color = GlobalScript.orangeNameColor;
		textLeftToRankBar.parentUIObject = rankIcon1;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			textLeftToRankBar.scale = new Vector3 (1.2f, 1.2f, 1.2f);
		}
		textLeftToRankBar.positionFromBottom (-1.198f);
		Debug.Log("rankFound "+rankFound);
		// The right-hand icon and name show the next rank. At the top rank (14) both sides would
		// show the same rank.
		tempString = "Rank symbol " + ((rankFound < 14) ? (rankFound + 2) : (rankFound + 1)) + ".png";
		UISprite rankIcon2 = Toolkit2.addSprite (tempString, 0, 0, -2);
		rankIcon2.parentUIObject = rankBarBack;
		rankIcon2.setSize (rankIcon2.width, rankIcon2.height);
		rankIcon2.positionFromRight (-0.1f);
		tempString = ((rankFound < 14) ? rankArray[rankFound + 1] : rankArray[rankFound]);
		Debug.Log("New Rank: " + tempString);
		
		UITextInstance textRightToRankBar = text3.addTextInstance (tempString, 0, 0, 1, 0);
		textRightToRankBar.color = GlobalScript.orangeNameColor;
		textRightToRankBar.parentUIObject = rankIcon2;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			textRightToRankBar.scale = new Vector3 (1.2f, 1.2f, 1.2f);
		}
		textRightToRankBar.positionFromBottom (-1.2f);

		float prevMedalValue = 0;
		float finalMedalValue = 0;
		// Bar fill is the fraction of the gap between the current and next thresholds. For
		// example, at rank 2 with 1,200 old medals and 1,000 gained: start (1200-1000)/1000 = 0.2,
		// end (2200-1000)/1000 = 1.2.
		if(rankFound<14)
		{
			Debug.Log("....IF, rank<14...");
			prevMedalValue = ((float)(totalmedals - medalCount - medalian[rankFound]) / (float)(medalian[rankFound + 1] - medalian[rankFound]));
			finalMedalValue = ((float)(totalmedals - medalian[rankFound]) / (float)(medalian[rankFound + 1] - medalian[rankFound]));
			rankBarGreen.value = prevMedalValue;
		}
		else
		{
			// At the top rank there is no next threshold. The bar and left side are hidden, and
			// the right name and icon sit side by side in a horizontal layout; a transparent
			// sprite sized to the text holds the name.
			Debug.Log("....ELSE, rank>=14...");
			textLeftToRankBar.hidden = true;
			rankIcon1.hidden = true;
			rankBarBack.hidden = true;
			rankBarGreen.hidden = true;
			UISprite justman = Toolkit2.addSprite("UI_Bar_BG.png",0,0,-2);
			justman.color = new Color(0, 0, 0, 0); 
			justman.setSize(textRightToRankBar.width,rankIcon2.height);
			textRightToRankBar.parentUIObject = justman;
			textRightToRankBar.positionCenter();
			UIHorizontalLayout hlay = new UIHorizontalLayout((int)(rankIcon2.width*0.2f));
			hlay.addChild(justman);
			hlay.addChild(rankIcon2);
			hlay.matchSizeToContentSize();
			hlay.parentUIObject = rankBarBack;
			hlay.positionFromCenter(-0.5f, 0f);
		}

		yield return new WaitForSeconds(0.2f); 
		// Animates the bar from the old fraction to the new one at one bar width per second of
		// frame time, since each frame adds deltaTime.
		while (prevMedalValue < finalMedalValue && rankFound < 14) {
			Debug.Log("....WHILE....");
			prevMedalValue = Mathf.Min(prevMedalValue + Time.deltaTime, finalMedalValue); 
			rankBarGreen.value = prevMedalValue; 
			yield return null; 
			// Reaching 1 means the next threshold was crossed, which can only happen when
			// finalMedalValue is at least 1.
			if (prevMedalValue >= 1) {
				bool collectPressed = false;
				var messwithcolor = new MessageWithColor[1];
				messwithcolor [0] = new MessageWithColor (rankFullNames [(rankFound + 1)], new Color (240f / 255f, 230f / 255f, 140f / 255f, 1f));
				var notif = GameObject.Instantiate (Resources.Load ("Notification")) as GameObject;
				// Promotion popup from the "Notification" resource. Its collect callback adds 3
				// coins and releases the wait below, so the bar stays paused until the player
				// collects.
				notif.GetComponent<NotificationScreenScript> ().rewardPopup ("CONGRATULATIONS", "You have been promoted to " + rankFullNames [(rankFound + 1)] + ". Collect your reward.", 3, messwithcolor, () => {
					GlobalScript.Coin += 3;
					collectPressed = true;
				});
				while (collectPressed == false) {
					yield return null; 
				} 
				// Below rank 13, the bar restarts from 0 on the new rank's gap. In the example it
				// moves to rank 3 with end (2200-2000)/(4000-2000) = 0.1. It can promote again if
				// the new end is still ≥ 1.
				if (rankFound < 13) {
					Debug.Log("...While's IF, rank<13...");
					rankFound++;
					prevMedalValue = 0; 
					finalMedalValue = ((float)(totalmedals - medalian [rankFound]) / (float)(medalian [rankFound + 1] - medalian [rankFound])); 
					tempString = "Rank symbol " + (rankFound + 1) + ".png"; 
					rankIcon1.setSpriteImage (tempString); 
					tempString = rankArray [rankFound];	
					Debug.Log ("Rank1: " + tempString); 
					textLeftToRankBar.text = tempString; 
					tempString = "Rank symbol " + (rankFound + 2) + ".png"; 
					rankIcon2.setSpriteImage (tempString); 
					tempString = rankArray [rankFound + 1];
					Debug.Log ("Rank2: " + tempString); 
					textRightToRankBar.text = tempString; 
					Debug.Log("position from IF...");
				}
				else{
					// Promotion to the final rank swaps in the same centred layout used above for
					// the top rank, then leaves the loop.
					Debug.Log("...While's ELSE, rank>=13...");
					rankFound++;

					textLeftToRankBar.hidden = true;
					rankIcon1.hidden = true;
					rankBarBack.hidden = true;
					rankBarGreen.hidden = true;
					UISprite justman = Toolkit2.addSprite("UI_Bar_BG.png",0,0);
					justman.color = new Color(0, 0, 0, 0); 
					justman.setSize(textRightToRankBar.width,rankIcon2.height);

					textRightToRankBar.parentUIObject = justman;
					textRightToRankBar.positionCenter();
					UIHorizontalLayout hlay = new UIHorizontalLayout((int)(rankIcon2.width*0.2f));
					hlay.addChild(justman);
					hlay.addChild(rankIcon2);
					hlay.matchSizeToContentSize();
					hlay.parentUIObject = rankBarBack;
					hlay.positionFromCenter(-0.5f, 0f);
					break;
				}
			}
			rankBarGreen.value = prevMedalValue; 
		}
		// The rank reached after all promotions becomes the global rank index and name.
		GlobalScript.RankIndex = rankFound; 
		GlobalScript.rank = rankArray[rankFound]; 
		long medalCountLeftForNextRank = 0; 
		if (rankFound < 14) {
			// Medals still needed for the next rank; 4000 - 2200 = 1800 in the example. It stays 0
			// at the top rank, where the text is hidden.
			medalCountLeftForNextRank = medalian [rankFound + 1] - totalmedals;
		}
		
		//Above Reward Bar, + Medals Left for next rank
		tempString = string.Format ("{0:N0}", medalCountLeftForNextRank) + " more for next rank";
		// N0 formatting adds digit grouping, as in "1,800 more for next rank".
		UITextInstance textAboveRankBar = text3.addTextInstance (tempString, 0, 0, 1, 0);
		textAboveRankBar.parentUIObject = rankBarBack;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			textAboveRankBar.scale = new Vector3 (1.2f, 1.2f, 1.2f);
			textAboveRankBar.positionFromTop (-1.5f, -0.07f);
		} else {
			textAboveRankBar.positionFromTop (-1.5f);
		}
		textAboveRankBar.color = GlobalScript.creamColor;

		//Medals on Rank Bar Sides, Gold Medal + Medal Count
		UISprite medal1 = Toolkit2.addSprite ("Medal.png", 0, 0);
		medal1.parentUIObject = textAboveRankBar;
		medal1.setSize (medal1.width * 0.25f, medal1.height * 0.25f);
		medal1.positionFromLeft (-0.1f);
		if(rankFound>=14) {
			textAboveRankBar.hidden = true;
			medal1.hidden = true;
		}
		
		UISprite medal2 = Toolkit2.addSprite ("Medal.png", 0, 0, -2);
		medal2.setSize (medal2.width, medal2.height);
		medal2.parentUIObject = rankBarBack;
		// Medal icon and the new total sit below the bar; the count is also N0-formatted.
		medal2.positionFromTopLeft (1.55f * scaleFactor, 0.45f);
		
		tempString = string.Format ("{0:N0}", totalmedals);
		UITextInstance medalCountBelowRankBar = text3.addTextInstance (tempString, 0, 0, 1, 0);
		// Changed for iPhone5
		medalCountBelowRankBar.color = GlobalScript.creamColor;
		medalCountBelowRankBar.parentUIObject = rankBarBack;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			medalCountBelowRankBar.scale = new Vector3 (1.2f, 1.2f, 1.2f);
		}
		medalCountBelowRankBar.positionFromTopLeft (1.7f * scaleFactor, 0.525f);
		
		// Transparent sprite sized to the medal count's width and the medal icon's height.
		UISprite tempsprite = Toolkit2.addSprite ("Medal.png", 0, 0, 4);
		tempsprite.setSize (medalCountBelowRankBar.width, medal2.height);
		tempsprite.color = new Color (0, 0, 0, 0);
		//=============================
		yield return new WaitForSeconds (0.5f);



		// CHanged : Continue Panel
		boxFrame2 = Toolkit2.createBackground ("Big Box.png", Screen.width * 0.72f, Screen.height * 0.1f, 4);  
		// Panel that holds the three buttons, near the bottom of the screen.
		boxFrame2.parentUIObject = screenBg;
		boxFrame2.positionFromTop (0.83f);


		//Restart
		if(AppPrefsNew.GetBool("IsStartingTut",true) && TutorialSteps.instance!=null)
		{
			// During the tutorial Retry gets the disabled image; it is actually disabled once the
			// panel has finished entering.
			retry = UIButton.create (Toolkit1, "disable_button.png", "disable_button.png", 0, 0, -1);
		}
		else
		{
			retry = UIButton.create (Toolkit1, "Swap button.png", "Swap button.png", 0, 0, -1);
		}
		retry.parentUIObject = boxFrame2;
		retry.setSize (retry.width, retry.height);
		retry.Name = "retry";
		retry.showScaleAnim = true;
		// All three buttons share buttonPressed, which tells them apart by their Name strings.
		retry.onTouchUpInside += new System.Action<UIButton> (buttonPressed);
		retry.positionFromLeft (0.02f);
		retry.touchDownSound = sound;
		
		UITextInstance retryName = text3.addTextInstance ("RETRY", 0, 0, 1, -1, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Middle);
		retryName.parentUIObject = retry;
		retryName.positionFromLeft (0.26f);

		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p) {
			retryName.positionFromBottomLeft (0.24f, 0.26f);
		}

		// For the panel's entrance each label and icon is moved under boxFrame2, after being
		// positioned relative to its button; after the 0.6 s wait they go back under their button.
		retryName.parentUIObject = boxFrame2;
		
		UISprite retryIcon = Toolkit2.addSprite ("Retry icon.png", 0, 0, -2);
		retryIcon.color = GlobalScript.creamColor;
		retryIcon.parentUIObject = retry;
		retryIcon.positionFromBottomRight (0.05f, 0.1f);
		retryIcon.setSize (retryIcon.width * 0.7f, retryIcon.height * 0.7f);
		retryIcon.parentUIObject = boxFrame2;
		
		//Upgrade
		if((AppPrefsNew.GetBool("IsStartingTut",true) && TutorialSteps.instance!=null) || isWon == false)
		{
			// Share gets the disabled image during the tutorial or after a loss.
			share = UIButton.create (Toolkit1, "disable_button.png", "disable_button.png", 0, 0, -1);
		}
		else
		{
			share = UIButton.create (Toolkit1, "Upgrade icon.png", "Upgrade icon.png", 0, 0, -1);
		}
		share.parentUIObject = boxFrame2;
		share.setSize (share.width, share.height);
		share.Name = "share";
		share.showScaleAnim = true;
		share.onTouchUpInside += new System.Action<UIButton> (buttonPressed);
		share.positionCenter ();
		share.touchDownSound = sound;
		
		UITextInstance shareName = text3.addTextInstance ("SHARE", 0, 0, 1, -1, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Middle);
		shareName.parentUIObject = share;
		shareName.positionFromLeft (0.26f);
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
			shareName.positionFromBottomLeft (0.24f, 0.26f);
		shareName.parentUIObject = boxFrame2;


		UISprite shareIcon = Toolkit2.addSprite ("facebook icon.png", 0, 0, -2);
		shareIcon.color = GlobalScript.creamColor;
		shareIcon.parentUIObject = share;
		shareIcon.positionFromBottomRight (0.01f, 0.1f);
		shareIcon.setSize (shareIcon.width * 0.6f, shareIcon.width * 0.6f);
		shareIcon.parentUIObject = boxFrame2;

		//Continue, Added for Level Select
		continued = UIButton.create (Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0, -1);
		// Continue is always created with its normal image; only the level 6 tutorial branch below
		// changes it.
		continued.parentUIObject = boxFrame2;
		continued.setSize (continued.width, continued.height);
		continued.positionFromRight (0.02f);
		continued.Name = "continue";
		continued.showScaleAnim = true;
		continued.onTouchUpInside += new System.Action<UIButton> (buttonPressed);
		continued.touchDownSound = sound;
		
		UITextInstance continuedName = text3.addTextInstance ("CONTINUE", 0, 0, 1, -1, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Middle);
		continuedName.parentUIObject = continued;
		if (SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone5") {
			continuedName.positionFromBottomLeft (0.24f, 0.15f);
		} else {
			continuedName.positionFromLeft (0.18f);
		}
		continuedName.parentUIObject = boxFrame2;




		UISprite continueIcon = Toolkit2.addSprite ("nextarrow.png", 0, 0, -2);
		continueIcon.color = GlobalScript.creamColor;
		continueIcon.parentUIObject = continued;
		continueIcon.positionFromRight (0.08f * arrowPos);
		continueIcon.parentUIObject = boxFrame2;
		
		//End
		
		UIObjectAnimationExtensions.positionFrom (boxFrame2, animDelayTime, boxFrame2.localPosition - Vector3.up * 2000f, Easing.Exponential.easeOut);
		// Slides the panel up from 2000 units below. The frame sprite itself is made transparent
		// and hidden.
		boxFrame2.color = new Color (0, 0, 0, 0);
		UIObjectAnimationExtensions.alphaTo (boxFrame2, 0.001f, 0f, Easing.Exponential.easeOut);
		boxFrame2.hidden = true;

		yield return new WaitForSeconds (0.6f);
		
		retryName.parentUIObject = retry;
		retryIcon.parentUIObject = retry;
		
		shareName.parentUIObject = share;
		shareIcon.parentUIObject = share;
		
		continuedName.parentUIObject = continued;
		continueIcon.parentUIObject = continued;
		
		// In the tutorial, Retry and Share are disabled and the tutorial points at the result
		// screen. Otherwise both are enabled.
		if((AppPrefsNew.GetBool("IsStartingTut",true) && TutorialSteps.instance!=null))
		{
			retry.disabled = true;
			share.disabled = true;
			TutorialSteps.instance.ArrowOnResultScreen();
		}
		else
		{
			retry.disabled = false;
			share.disabled = false;
			
		}
		// The first two losses on level 6 are counted in "LungLossCount".
		if(!isWon && GlobalScript.level==6 && (AppPrefsNew.GetInt("LungLossCount",0)<2))
		{
			AppPrefsNew.SetInt("LungLossCount",AppPrefsNew.GetInt("LungLossCount",0)+1);
			// After the first loss only Retry stays usable, and RetryClicked does not charge
			// energy while the count is 1. The second loss turns on outside touch control until
			// EnableTouch turns it off.
			if(AppPrefsNew.GetInt("LungLossCount",0) == 1)
			{
				share.setSpriteImage ("disable_button.png");
				continued.setSpriteImage ("disable_button.png");
				share.disable = true;
				continued.disable = true;
				
				TutorialSteps.instance.LungStep5();
				
			}
			else
			{
				Toolkit1.useOutsideTouchControl = true;
				TutorialSteps.instance.LungStep6();
			}
			
			
		}
		
		// Share is always disabled on a loss, outside the tutorial branch as well.
		if(!isWon)
			share.disable = true;
		// Saves the global state and flushes preferences once the whole sequence has played.
		GlobalScript.savedata (false);
		AppPrefsNew.Flush();

	}

	/// <summary>
	/// Turns outside touch control back off after the level 6 tutorial step turned it on.
	/// </summary>
	public void EnableTouch()
	{
		Toolkit1.useOutsideTouchControl = false;
	}
	
	/// <summary>
	/// Static entry point. The argument names map onto start as: experienceValue → score, medal →
	/// badge, missionBonus → cashs, singleShotKills → kills, shotBonus → tanksDestroyed.
	/// </summary>
	public static void PrintScore( bool isWon, int experienceValue, int medal, int missionBonus, float time, int singleShotKills = 0, int shotBonus = 0, string shotType = "Bodyshot"){
		// While a results screen exists, further calls do nothing.
		if(instance == null)
		{
			_episodeJustPlayed = GlobalScript.episode;
			Debug.Log(">>_episodeJustPlayed: "+_episodeJustPlayed);
			// The episode is captured before the screen loads, so RetryClicked can restore it
			// later.
			GameObject g = Instantiate(Resources.Load("WonSingle")) as GameObject;
			g.GetComponent<WonSinglePlayer>().start(isWon, experienceValue, medal, missionBonus, time, singleShotKills, shotBonus, shotType);
			// Restores normal time scale, since the screen's WaitForSeconds steps run on scaled
			// time.
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// Clears the static handle, so a later PrintScore can open a new screen.
	/// </summary>
	private void OnDestroy(){
		instance = null;
	}

	/// <summary>
	/// Handles all three buttons, using the Name set when each was created.
	/// </summary>
	void buttonPressed (UIButton sender)
	{
		Debug.Log ("i'm pressed by " + sender.Name);
		if (sender.Name == "share") {
			
			// Shares a message containing the new medal total, then logs the event to Facebook and
			// Firebase analytics.
			FacebookRequestContent fbrequeststruct = new FacebookRequestContent ();
			fbrequeststruct.title = "ARROW FORCE";
			fbrequeststruct.message = "Got " + totalMedalShare + " medals.";
			
			FacebookManager.instance.shareToFB (fbrequeststruct, null);
			FacebookManager.instance.LogEvent("FB Shared");
			PBFireBaseAnalytics.Instance.LogEvent("FBShared");
		} else if (sender.Name == "retry") {
			RetryClicked ();
		} else if (sender.Name == "continue") {
			// Moves on to the level stored in _levelWon and resets that field to 0.
			GlobalScript.level = GlobalScript._levelWon;
			GlobalScript._levelWon = 0;
			// After the tutorial's second game the store opens without its store menu; in every
			// other case isStoreMenu is set.
			if (AppPrefsNew.GetBool ("IsStartingTut", true) && TutorialSteps.instance != null && TutorialSteps.instance.isSecondGamePlayed) {
				Debug.Log ("isStoreMenu-> false...!!");
				SceneLoader.isStoreMenu = false;
			} else {
				SceneLoader.isStoreMenu = true;
			}
			// Loads the "Store" scene with a fade-in splash.
			SceneLoader.setParameters (true, SplashType.Splash, FadingStatus.FadeIn, "Store", -1);
			// Sets the reward and ad flags: during the tutorial rewards are turned off and marked
			// for destruction; otherwise rewards and the interstitial flag are switched on.
			if (AppPrefsNew.GetBool ("IsStartingTut", true)) {
				GlobalScript.rewardactivate = false;
				GlobalScript.rewarddestroy = true;
				GlobalScript.onceintad = false;
			} else {
				GlobalScript.rewardactivate = true;
				GlobalScript.rewarddestroy = false;
				GlobalScript.onceall = false;
				GlobalScript.onceintad = true;
			}
		}
	}

	/// <summary>
	/// Replays the level just played, paying its energy cost first.
	/// </summary>
	public void RetryClicked()
	{
		Debug.Log (">> RETRY Have energy: " + GlobalScript.energy);
		// No energy is charged while LungLossCount is 1, so the first level 6 loss gets a free
		// retry.
		if (AppPrefsNew.GetInt ("LungLossCount", 0) != 1) {
			// Without enough energy, the energy popup opens and nothing else happens; otherwise
			// CutEnergy is deducted.
			if (GlobalScript.energy < GlobalScript.CutEnergy) {
				var notif = GameObject.Instantiate (Resources.Load ("Notification")) as GameObject;
				notif.GetComponent<NotificationScreenScript> ().energyScreen ();
				return;
			} else {
				GlobalScript.energy -= GlobalScript.CutEnergy;
			}
		}
		// Resets the HUD death counter and restores the episode from PrintScore before reloading.
		HUD.deadCountHUD = 0;
		GlobalScript.episode = _episodeJustPlayed;
		Debug.Log (">> _levelCheckForRetry: " + GlobalScript.level + " & Episode: " + GlobalScript.episode + " & energy: " + GlobalScript.energy);
		// The scene index sent to SceneLoader is the level plus 10; level 3 loads index 13.
		int levelToSend = 10 + GlobalScript.level;
		SceneLoader.setParameters (true, SplashType.BackGround, FadingStatus.FadeIn, string.Empty, levelToSend);
	}

	/// <summary>
	/// id 0 opens a social page and sets the player's "Liked" flag. Any other id opens the store
	/// review page and sets "Rated".
	/// </summary>
	public void LikenRate(int id = 0){
		if(id == 0){
			Application.OpenURL("https://social.example/studio-page");
			AppPrefsNew.SetInt( GlobalScript.playerId + "Liked" ,1);
		}else{
			
			Application.OpenURL("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_ID");
			AppPrefsNew.SetInt( GlobalScript.playerId + "Rated" ,1);
		}
	}

	/// <summary>
	/// Shows a glow over a star after a delay. It can also spawn fireworks, plays the medal sound,
	/// and pops the glow from 2x scale to 1x.
	/// </summary>
	IEnumerator startEffect (UISprite star, string name, float delayTime, bool isFirework = false)
	{
		// The delay runs on real time, so it still ends while timeScale is 0; timeScale is then
		// set back to 1.
		float pauseEndTime = Time.realtimeSinceStartup + delayTime;
		while (Time.realtimeSinceStartup < pauseEndTime) {
			yield return 0;
		}
		Time.timeScale = 1;
		
		UISprite glowstar = Toolkit2.addSprite (name, 0, 0);
		glowstar.setSize (star.width, star.height);
		glowstar.parentUIObject = star;
		glowstar.positionCenter ();
		if (isFirework) {
			// The fireworks prefab gets an "x2" suffix for 2048- or 1920-wide screens. It is
			// placed at the glow's centre and 4 units toward -z, on this object's layer.
			var go = GameObject.Instantiate (Resources.Load ("Fireworks" + ((Screen.width == 2048 || Screen.width == 1920) ? "x2" : ""))) as GameObject;
			go.layer = gameObject.layer;
			go.transform.position = glowstar.position + Vector3.right * glowstar.width / 2 - Vector3.up * glowstar.height / 2 + Vector3.forward * -4;
		}
		// UI.instance is found in the scene on first use, if it has not been set yet.
		if (medalsound) {
			if (UI.instance == null)
				UI.instance = FindObjectOfType (typeof(UI)) as UI;
			UI.instance.playSound (medalsound);
		}
		UIObjectAnimationExtensions.scaleFromTo (glowstar, effecttime, new Vector3 (2f, 2f, 1f), new Vector3 (1f, 1f, 1f), Easing.Exponential.easeIn);
	}
	
	/// <summary>
	/// Counts a label from start to target in real time over about duration seconds, with an
	/// optional ticking sound.
	/// </summary>
	IEnumerator scoreAnim(UITextInstance scoretext, float start, float target, float duration, bool issound = true){
		// The tick clip and AudioSource are loaded and created once, then reused. Linear rolloff
		// with a huge max distance keeps the sound audible.
		if (SettingsLanlerio.isSound && issound) {
			if (animsound == null) {
				animsound = (Resources.Load ("animsound")) as AudioClip;
			}
			if (animaudio == null) {
				animaudio = gameObject.AddComponent<AudioSource> ();
				animaudio.maxDistance = 1000000f;
				animaudio.rolloffMode = AudioRolloffMode.Linear;
			}
			if (animaudio && animsound) {
				animaudio.clip = animsound;
			}
		}
		
		float start1 = start;
		// The direction of counting; the snap test below uses it so that counting down also ends
		// exactly on target.
		int sign = (target > start) ? 1 : -1;
		
		float startTime = Time.realtimeSinceStartup;
		// Compares the int parts, so the loop ends once the truncated value equals the target.
		// When target equals start, it never runs and never writes the label.
		while (((int)target != (int)start)) {
			if (sign * (target - start) > 0) {
				// Each frame adds the full span times the elapsed fraction of duration. For
				// example, 250 over 0.5 s at 60 fps adds about 8.3 per frame.
				start += (target - start1) * (Time.realtimeSinceStartup - startTime) / duration;
				startTime = Time.realtimeSinceStartup;
			} else {
				// Once a step passes the target, the next frame snaps to it; the label may show
				// one frame past the target first.
				start = target;
			}
			scoretext.text = string.Format ("{0:N0}", (int)start);
			
			yield return 0;
			// Starts the tick again whenever it has stopped, for as long as the count runs.
			if (SettingsLanlerio.isSound && animaudio && !animaudio.isPlaying && issound) {
				animaudio.volume = 0.50f;
				animaudio.Play ();
			}
		}
		
	}

	/// <summary>
	/// Any touch, key or left click shortens both timing fields to 0.01 s. Waits already started
	/// keep their original length.
	/// </summary>
	void Update(){
		if(Input.touchCount>0 || Input.anyKeyDown || Input.GetMouseButtonDown(0)){
			textAnimTime = .01f;
			animDelayTime = .01f;
		}
	}

}
