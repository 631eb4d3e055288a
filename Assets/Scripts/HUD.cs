using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's HUD: the fire and zoom buttons, and the player's score, combo multiplier, kills,
/// arrows left and health. The weapon and damage scripts set the static values and call the Update
/// methods to show them.
/// </summary>
[RequireComponent(typeof(UIToolkit))]
public class HUD : MonoBehaviour
{
	public static HUD instance;
	public static int scorePlayer, multiplierPlayer = 1, deadCountHUD, globalbullets;
	public static bool fireenabled, zoomenabled, reloadStarted, reloading, cross, availed, isgrenade, divineEnabled;
	public static UIButton fire, zoom, divineButton;
	static float health, maxHealth, shield;

	public List<GameObject> _listOfBars = new List<GameObject>();
	public List<GameObject> _listOfArrows = new List<GameObject>();
	UITextInstance scoreText, multiplierText, killsText, arrowsText, healthText;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UIToolkit toolkit = GetComponent<UIToolkit>();
		UIText font = new UIText(toolkit, "Go_24", "Go_24.png");
		// A tap fires once: SpearFireScript clears fireenabled when it throws.
		fire = UIButton.create(toolkit, "fire button.png", "fire button.png", 0, 0);
		fire.Name = "fire";
		fire.setSize(Screen.height * 0.2f, Screen.height * 0.2f);
		fire.positionFromBottom(0.05f);
		fire.onTouchUpInside += b => fireenabled = true;
		// Zoom toggles the scope; zoooomcamera zooms while both flags agree.
		zoom = UIButton.create(toolkit, "zoom button.png", "zoom button.png", 0, 0);
		zoom.Name = "zoom";
		zoom.setSize(Screen.height * 0.15f, Screen.height * 0.15f);
		zoom.positionFromTopLeft(0.6f, 0.85f);
		zoom.onTouchUpInside += b => zoooomcamera.iszoomclicked = zoomenabled = !zoomenabled;
		scoreText = font.addTextInstance("", 0, 0);
		scoreText.positionFromTopLeft(0.02f, 0.02f);
		multiplierText = font.addTextInstance("", 0, 0);
		multiplierText.positionFromTopLeft(0.08f, 0.02f);
		killsText = font.addTextInstance("", 0, 0);
		killsText.positionFromTopLeft(0.02f, 0.4f);
		arrowsText = font.addTextInstance("", 0, 0);
		arrowsText.positionFromTopLeft(0.9f, 0.02f);
		healthText = font.addTextInstance("", 0, 0);
		healthText.positionFromTopLeft(0.02f, 0.75f);
		UpdateScoreOfPlayer();
		UpdateMultiplierOfPlayer();
		UpdateKillsInsinglePlayer();
		UpdateArrowAvailable();
		UpdateHealthinSingleplayer();
		if (BIOMenu.gameType == GameType.MultiPlayer)
			StartMultiplayerHud(toolkit, font);
	}

	public static void setMaxHealth(int value)
	{
		maxHealth = value;
	}

	public static void sethealth(float value)
	{
		health = value;
	}

	public static void setshield(float value)
	{
		shield = value;
	}

	public void UpdateScoreOfPlayer()
	{
		scoreText.text = "SCORE " + scorePlayer;
	}

	public void UpdateMultiplierOfPlayer()
	{
		multiplierText.text = "x" + multiplierPlayer;
	}

	public void UpdateKillsInsinglePlayer()
	{
		killsText.text = "KILLS " + deadCountHUD;
	}

	public void UpdateArrowAvailable()
	{
		arrowsText.text = "" + globalbullets;
	}

	public void UpdateHealthinSingleplayer()
	{
		healthText.text = "HEALTH " + Mathf.Ceil(health) + "/" + maxHealth + (shield > 0 ? " +" + Mathf.Ceil(shield) : "");
	}

	public void UpdateHealthOfPlayerInMulti()
	{
		UpdateHealthinSingleplayer();
	}

	/// <summary>An elixir restores full health; DamageReciever1 sets it back to its maximum.</summary>
	public void UpdateHealthinSingleplayerOnElixir()
	{
		health = maxHealth;
		UpdateHealthinSingleplayer();
	}

	/// <summary>The divine button grows while it is held.</summary>
	public void divineButtonPressedEffect(UIButton button, bool pressed)
	{
		if (button != null)
			button.scale = pressed ? new Vector3(1.2f, 1.2f, 1f) : Vector3.one;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	// The multiplayer match's HUD: both players' frames, names, scores, kills and health bars, the
	// match timer, the daily bonus boosts, the duck, reload and move controls; the scoreboards hide
	// and show them.
	public static UISprite healthbar, healthbar1, healthbarsign, healthbarsign1, backgroundcenter, profileback_black1, profileback_black1_1,
		profileback_black2, profileback_black2_2, dbFp, dbH, box_for_DailyBonus1, box_for_DailyBonus2, duck, reloadArrow, moveright;
	public static UITextInstance myname, opponentname, mynamescore, opponentnamescore, totalkillTextmulti1, totalkillTextmulti2, nextTimer,
		dbFpText, dbHText, arrowAvailText;
	public static int scoreEnemy;
	public static float MaxHealthValueOpponent, totalTimeLeft;
	/// <summary>Whether the players' pictures are drawn over their frames.</summary>
	public bool _showPic = true;

	void StartMultiplayerHud(UIToolkit toolkit, UIText font)
	{
		System.Func<string, float, float, UISprite> sprite = (image, top, left) =>
		{
			UISprite s = toolkit.addSprite(image);
			s.positionFromTopLeft(top, left);
			return s;
		};
		System.Func<string, UISprite, UITextInstance> text = (value, frame) =>
		{
			UITextInstance t = font.addTextInstance(value, 0, 0);
			t.parentUIObject = frame;
			t.positionFromLeft(1.1f);
			return t;
		};
		profileback_black1 = sprite("Profile icon.png", 0.02f, 0.02f);
		profileback_black1_1 = sprite("orange_icon.png", 0.02f, 0.02f);
		profileback_black2 = sprite("Profile icon.png", 0.02f, 0.9f);
		profileback_black2_2 = sprite("orange_icon.png", 0.02f, 0.9f);
		myname = text(NotificationScreenScript.playername, profileback_black1);
		opponentname = text(GlobalScript._multiplayerEnemyName, profileback_black2);
		healthbarsign = sprite("Health Icon.png", 0.12f, 0.02f);
		healthbar = sprite("UI_Bar_green.png", 0.12f, 0.06f);
		healthbarsign1 = sprite("Health Icon.png", 0.12f, 0.9f);
		healthbar1 = sprite("UI_Bar_green.png", 0.12f, 0.72f);
		mynamescore = text("0", healthbar);
		opponentnamescore = text("0", healthbar1);
		backgroundcenter = sprite("Bar_BG.png", 0.02f, 0.45f);
		nextTimer = text("", backgroundcenter);
		totalkillTextmulti1 = text("0", healthbarsign);
		totalkillTextmulti2 = text("0", healthbarsign1);
		box_for_DailyBonus1 = sprite("Bar_BG.png", 0.22f, 0.02f);
		dbFp = sprite("Fire power.png", 0.22f, 0.02f);
		dbFpText = text("+" + GlobalScript.firepowerInc + "%", dbFp);
		box_for_DailyBonus2 = sprite("Bar_BG.png", 0.3f, 0.02f);
		dbH = sprite("Health Icon.png", 0.3f, 0.02f);
		dbHText = text("+" + GlobalScript.healthInc + "%", dbH);
		box_for_DailyBonus1.hidden = dbFp.hidden = dbFpText.hidden = GlobalScript.firepowerInc <= 0;
		box_for_DailyBonus2.hidden = dbH.hidden = dbHText.hidden = GlobalScript.healthInc <= 0;
		duck = sprite("duck button.png", 0.6f, 0.02f);
		reloadArrow = sprite("reload button.png", 0.75f, 0.02f);
		arrowAvailText = text("" + globalbullets, reloadArrow);
		moveright = sprite("right arrow button.png", 0.6f, 0.12f);
	}

	/// <summary>The match begins once the intro camera has flown in: the controls and the opponent's health bar it hid come back, and the game runs.</summary>
	public void StartMultiplayer()
	{
		zoom.hidden = moveright.hidden = false;
		if (HealthBarRect.instance != null)
			HealthBarRect.instance.gameObject.SetActive(true);
		MultiplayerStart.GamePause = false;
		GlobalScript.gameStartedMulti = true;
	}

	void OnGUI()
	{
		if (!_showPic || profileback_black1 == null)
			return;
		if (GlobalScript.textureFbOwn != null)
			GUI.DrawTexture(new Rect(profileback_black1.position.x, -profileback_black1.position.y, profileback_black1.width, profileback_black1.height), GlobalScript.textureFbOwn);
		if (GlobalScript.textureFbEnemy != null)
			GUI.DrawTexture(new Rect(profileback_black2.position.x, -profileback_black2.position.y, profileback_black2.width, profileback_black2.height), GlobalScript.textureFbEnemy);
	}

	UITextInstance elixirText, lightingText;

	/// <summary>Shows the elixirs the player holds (GlobalScript.rockets).</summary>
	public void UpdateElixirValue()
	{
		elixirText = Counter(elixirText, 0.8f);
		elixirText.text = "ELIXIR " + GlobalScript.rockets;
	}

	/// <summary>Shows the divine strikes, the lightning, the player holds (GlobalScript.grenades).</summary>
	public void UpdateLightingValue()
	{
		lightingText = Counter(lightingText, 0.86f);
		lightingText.text = "DIVINE STRIKE " + GlobalScript.grenades;
	}

	UITextInstance Counter(UITextInstance counter, float top)
	{
		if (counter != null)
			return counter;
		counter = new UIText(GetComponent<UIToolkit>(), "Go_24", "Go_24.png").addTextInstance("", 0, 0);
		counter.positionFromTopLeft(top, 0.02f);
		return counter;
	}
}
