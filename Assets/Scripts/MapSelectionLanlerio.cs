using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The single-player map menu: an episode's mission grid (the prefab LevelSelection, made for each
/// episode the player opens, kept in clone), the mission picked on it, and NEXT, which takes the
/// player to the equipped-items hub with the mission's weapon. The hub's NEXT comes back through
/// playButtonPressed to start the level.
/// </summary>
public class MapSelectionLanlerio : MonoBehaviour
{
	public static MapSelectionLanlerio instance;
	const int EPISODES = 10;

	public UIToolkit buttonToolkit, commonToolkit, textToolkit;
	public AudioClip sound;
	/// <summary>The episodes' mission grids, made when first shown.</summary>
	public GameObject[] clone = new GameObject[EPISODES];
	public UIButton playbutton;
	/// <summary>The episode shown, from 1.</summary>
	public int _episodeVal = 1;
	/// <summary>Whether picking a mission slides its window in (a tap) or not (the grid's own pick).</summary>
	public bool showWindowAnim;

	static List<List<List<string>>> levelWeapons;
	UITextInstance episodeText, missionText;
	UISprite missionWindow;
	Vector3 missionWindowPos;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UIText font = new UIText(textToolkit, "Go_32", "Go_32.png");
		episodeText = font.addTextInstance(string.Empty, 0, 0);
		episodeText.positionFromTop(0.1f);
		for (int dir = -1; dir <= 1; dir += 2)
		{
			UIButton arrow = UIButton.create(buttonToolkit, dir < 0 ? "left arrow button.png" : "right arrow button.png", dir < 0 ? "left arrow button.png" : "right arrow button.png");
			arrow.userData = dir;
			arrow.positionFromTopLeft(0.1f, dir < 0 ? 0.3f : 0.65f);
			arrow.onTouchUpInside += episodeButtonPressed;
		}
		missionWindow = commonToolkit.createBackground("WindowEquip.png", Screen.width * 0.3f, Screen.height * 0.3f, 1);
		missionWindow.positionFromTopRight(0.25f, 0.02f);
		missionWindowPos = missionWindow.position;
		missionText = font.addTextInstance(string.Empty, 0, 0);
		missionText.parentUIObject = missionWindow;
		missionText.positionFromTop(0.1f);
		playbutton = UIButton.create(buttonToolkit, "profile button.png", "profile button.png");
		playbutton.positionFromBottomRight(0.02f, 0.02f);
		playbutton.touchDownSound = sound;
		playbutton.onTouchUpInside += playButtonPressed1;
		UITextInstance next = font.addTextInstance("NEXT", 0, 0);
		next.parentUIObject = playbutton;
		next.positionCenter();
		_episodeVal = Mathf.Clamp(GlobalScript.playedTillEpisode, 1, EPISODES);
		hideGameObject(true);
	}

	public void hideGameObject(bool hide)
	{
		gameObject.SetActive(!hide);
		if (clone[_episodeVal - 1] != null)
			clone[_episodeVal - 1].SetActive(!hide);
		if (!hide)
		{
			UpperHeader.menuFlowScreen = UpperHeader.prevMenuFlowScreen = MenuFlowScreens.MapSelection;
			showEpisode();
		}
	}

	void episodeButtonPressed(UIButton sender)
	{
		int episode = _episodeVal + (int)sender.userData;
		if (episode < 1 || episode > EPISODES)
			return;
		clone[_episodeVal - 1].SetActive(false);
		_episodeVal = episode;
		showEpisode();
	}

	/// <summary>Shows the episode's grid (the Resources prefab "LevelSelection"), made the first time.</summary>
	void showEpisode()
	{
		GlobalScript.episode = _episodeVal - 1;
		episodeText.text = "EPISODE " + _episodeVal;
		missionText.text = string.Empty;
		if (clone[_episodeVal - 1] == null)
			clone[_episodeVal - 1] = (GameObject)Instantiate(Resources.Load("LevelSelection"));
		clone[_episodeVal - 1].SetActive(true);
	}

	/// <summary>A mission picked on the grid (GlobalScript.level is set): its window shows it.</summary>
	public void lowerPanelButtonPressed1(int mission)
	{
		setMissionWeapon();
		missionText.text = "MISSION " + GlobalScript.level;
		if (showWindowAnim)
			missionWindow.positionFromTo(0.5f, missionWindowPos + Vector3.right * Screen.width, missionWindowPos, Easing.Exponential.easeOut);
	}

	/// <summary>NEXT: on to the equipped-items hub for the mission picked.</summary>
	public void playButtonPressed1(UIButton sender)
	{
		setMissionWeapon();
		hideGameObject(true);
		EquippedGuns.instance.hideGameObject(false);
	}

	/// <summary>The mission's weapon, from the sheet LevelWeapons (a level's row; column 1).</summary>
	static void setMissionWeapon()
	{
		if (levelWeapons == null)
			levelWeapons = CsvData.ReadAndParseCSV("LevelWeapons");
		int row = (Mathf.Max(GlobalScript.level, 1) - 1) % (levelWeapons.Count - 1) + 1;
		PlayGameType.singlePlayWeapon = (SinglePlayWeapon)System.Enum.Parse(typeof(SinglePlayWeapon), levelWeapons[row][0][1].Trim());
	}

	/// <summary>The hub's NEXT: starts the mission picked with the loadout in hand.</summary>
	public void playButtonPressed(UIButton sender)
	{
		GlobalScript.instance.SetGunConfig();
		EquippedGuns.instance.buttonPressedForButton(GlobalScript.level);
	}

	/// <summary>Offers a rewarded video for cash, the same offer as the mode menu's.</summary>
	public void showrewardvideo()
	{
		BIOMenu.instance.showrewardvideo();
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
