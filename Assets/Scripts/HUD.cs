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
}
