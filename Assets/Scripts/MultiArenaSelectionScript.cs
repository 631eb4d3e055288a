/*
 * Builds and runs the arena selection menu. It draws three arena images and locks any whose medal
 * threshold the player's cached medal count does not reach. It also adds a battle button, a
 * friend-challenge button and a 3D glow effect. Tapping an arena sets `currentSelection`, which
 * indexes both `medalsToUnlockArena` and `levelNames` and decides whether the action buttons
 * appear. The battle path chains `battleButtonPressed`, `CheckForNetworkConnectivity` and
 * `playGame`, which ping the server, charge energy, spawn a fresh Photon object and hand the
 * chosen level to `SceneLoader`. The friend path either opens the social login UI or the challenge
 * screen, and `Update` polls a global flag to grant a one-time 1000-coin reward.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MultiArenaSelectionScript : MonoBehaviour
{
	/// <summary>
	/// Static handle to the live menu, set in `Start` and cleared in `OnDestroy`; `_waitForFBData`
	/// calls `hideGameObject` through it.
	/// </summary>
	public static MultiArenaSelectionScript instance;

	UICircularScrollableHorizontalLayout hScroll1, hScrollMain2,hScrollMain3;
	UIScrollableHorizontalLayout hs ;
	UIScrollableHorizontalLayout hScrollMain;

	/// <summary>
	/// Set to true when the friend button is tapped while the user is not logged in, just before
	/// the social login UI is spawned.
	/// </summary>
	public bool _fbshareHidden;
	
	public UIToolkit textToolkit, buttonToolkit,commonToolkit;
	public GUIText whitedots, greydot;
	public AudioClip sound,slidesound;
	public static int currentItem = 1,currentArenaItem = 1;
	UITextInstance bsValue;
	UIButton[] lowerEpisodeButtons,arenaImgButton;
	UISprite[] glow;
	UISprite window,upgradeimage,cashcoinicon,frame,backBg,fb_icon;
	UIText text1, text2, text3;
	public UIButton upgradebutton,nextbutton;
	
	public float glowwidth,glowheight;
	public bool login;
	public float timer;
	Vector3 windowPos, upgradePos;

	public Transform glowPosition;
	public GameObject glowType;

	/// <summary>
	/// Copied from `GlobalScript.totalMedals` once in `Start`; every later lock, button and glow
	/// check compares against this copy, so medals earned while the menu exists are not seen.
	/// </summary>
	int myMedals;
	float bottomht;
	UIButton _battleButton, _FriendbattleButton;
	UITextInstance _battleButtonName, _LowerbattleButtonName, _FriendbattleButtonName, _LowerFriendbattleButtonName;
	Vector3 _battleBtnPos, _FriendbattleBtnPos;
	UIButton selectedArena;
	/// <summary>
	/// Zero-based arena index (0 to 2) chosen by `lowerPanelButtonPressed`; it indexes
	/// `medalsToUnlockArena` and `levelNames` and is sent to analytics as index + 1.
	/// </summary>
	int currentSelection;
	UITextInstance currentscore;
	UIButton selectedButton;
	UISprite icon;
	UIButton selectedButton1;
	UISprite icon1;
	Coroutine glowRoutine;

	public List<FacebookMyFriend> fbFriends = new List<FacebookMyFriend>();
	public Dictionary<string, Texture2D> profilePicture = new Dictionary<string, Texture2D>();
	UISprite buttonbgsprite;

	/// <summary>
	/// Index 0 is empty, so arena button i shows `arenaName[i+1]`; for example, the first arena
	/// (index 0) displays entry 1.
	/// </summary>
	string[] arenaName = new string[]{"", "Folegandros Arena", "Ullastret Arena", "Aberdour Arena", "The Wolf's Cage", "The Temple Arena", "The Brista Lounge"};
	string[] buttonnamesM = new string[]{"PROFILE", "LEADERBOARD", "SHOP", "NEXT"};
	string[] buttonnamesS = new string[]{"SWITCH", "SHOP", "PROFILE", "NEXT"};
	/// <summary>
	/// Medal threshold per arena index; an arena is locked while the cached medals are below its
	/// entry, so index 0 is always open.
	/// </summary>
	int[] medalsToUnlockArena = new int[]{0, 2000, 30000};
	EquippedGunsModes[] buttonactionS = new EquippedGunsModes[]{EquippedGunsModes.Multiplayer, EquippedGunsModes.Armoury, EquippedGunsModes.Profile, EquippedGunsModes.Next};
	EquippedGunsModes[] buttonactionM = new EquippedGunsModes[]{EquippedGunsModes.Profile, EquippedGunsModes.Leaderboard, EquippedGunsModes.Armoury, EquippedGunsModes.Next};
	float posFactor = 1f;
	string[] mapnames = new string[]{"Folegandros Arena", "Ullastret Arena", "Aberdour Arena", "The Glitz Castle", "BATTLE ARENA 5", "BATTLE ARENA 6"};
	int[] mapTotalStars = new int[]{90, 90, 75, 72, 76, 80};
	/// <summary>
	/// Scene names passed to `SceneLoader.setParameters` by `playGame`, indexed by
	/// `currentSelection`.
	/// </summary>
	string[] levelNames = new string[]{"Combined_Multiplayer_L1", "Combined_Multiplayer_L2", "Combined_Multiplayer_L3"};

	/// <summary>
	/// Drops the static reference so other scripts see `instance` as null once the menu is
	/// destroyed.
	/// </summary>
	void OnDestroy()
	{
		fbFriends = null;
		instance = null;
	}

	/// <summary>
	/// Sets up the static instance, fonts and bottom bar, then builds the arena UI. `CreateArena`
	/// must run before `hideGameObject(true)`, because hiding touches `glowType`, which only
	/// `CreateArena` creates. The menu therefore starts inactive and is shown later through
	/// `hideGameObject(false)`.
	/// </summary>
	void Start () 
	{
		instance = this;
		myMedals = GlobalScript.totalMedals;
		string strMedals = string.Format("{0:N0}",myMedals);

		text1 = new UIText (textToolkit, "Go_24", "Go_24.png");
		text2 = new UIText (textToolkit, "Tall_24", "Tall_24.png");
		text3 = new UIText (textToolkit, "Go_32", "Go_32.png");
		text2.letterGapControl = 1.2f;

		lowerEpisodeButtons = new UIButton[5];
		arenaImgButton = new UIButton[5];
		glow = new UISprite[3];
		// Hidden sprite used only to measure the unselected-arena image, whose height sizes the
		// bottom bar and is stored in `bottomht` for the friend button.
		UISprite bgsprite = buttonToolkit.addSprite ("Arena_unselected.png", 0, 0);
		bgsprite.hidden = true;
		UISprite lowerBg = commonToolkit.createBackground ("White.png", UnityEngine.Screen.width, bgsprite.height*1.1f,Color.clear, 4);
		
		UISprite barimg = commonToolkit.addSprite ("Bar_BG.png", 0, 0,2);
		barimg.setSize(UnityEngine.Screen.width,bgsprite.height);
		barimg.parentUIObject = lowerBg;
		barimg.positionCenter();
		bottomht = bgsprite.height;

		lowerBg.positionFromBottom(0);
		
		int positionButton = (int)(bgsprite.width * 0.01f);
		// On the listed iPhone resolution types `posFactor` becomes 0.95, which pulls the blue
		// edge effect in `CreateArena` slightly toward the centre (offset -0.355 × 0.95 ≈ -0.337).
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.IphoneWide:
			positionButton = (int)(positionButton*4.5f);
			posFactor = 0.95f;
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			positionButton = (int)(positionButton*4.5f);
			posFactor = 0.95f;
			break;
		}
		//For Main Functionality
		 CreateArena(false);
		//For Main Functionality
		hideGameObject(true);
	}

	/// <summary>
	/// Creates every menu widget under the full-screen, transparent `backBg`. Only the `hide`
	/// argument controls `backBg` and the title text; the action buttons are shown or hidden later
	/// by `repositionButton`.
	/// </summary>
	void CreateArena(bool hide)
	{
		backBg = commonToolkit.addSprite ("Bar_BG.png", 0, 0,5);
		backBg.color = Color.clear;
		backBg.setSize(UnityEngine.Screen.width,UnityEngine.Screen.height);
		backBg.positionCenter();
		backBg.hidden = hide;
		
		UISprite backEffect = commonToolkit.addSprite ("Bar_effect_blue_edge.png", 0, 0,-1);
		backEffect.setSize(backEffect.width,backEffect.height*0.7f);
		backEffect.positionFromCenter(-0.355f*posFactor,0);
		backEffect.parentUIObject = backBg;
		// The two smallest device factors get a 1.2 text scale instead of 1.0, so the arena title
		// stays readable.
		if(SceneLoader.DEVICEFACTOR=="_iphone4" || SceneLoader.DEVICEFACTOR=="_iphone5")
		{
			
			bsValue = text3.addTextInstance ("" + arenaName [1], 0f, 0f, 1.2f, -2);//text
		}
		else
		{
			
			bsValue = text3.addTextInstance ("" + arenaName [1], 0f, 0f, 1f, -2);//text
		}
		bsValue.parentUIObject = backEffect;
		bsValue.color = GlobalScript.creamColor;
		bsValue.positionFromCenter(0.08f,0);
		bsValue.hidden = hide;

		UISprite box = buttonToolkit.addSprite ("Arena_1.jpg", 0, 0);
		box.localScale = new Vector3(1.3f,1.3f,1.3f);
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			box.localScale = new Vector3(1.1f,1.1f,1.1f);
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			box.localScale = new Vector3(1.1f,1.1f,1.1f);
			break;
		}
		box.hidden = true;
		UISprite lowerBg = commonToolkit.createBackground ("White.png", UnityEngine.Screen.width, box.height*1.1f,Color.clear, 4);
		lowerBg.hidden = true;
		int unlockAmt = 0;


		// The first arena starts as the selected one: scale 0.8 with its glow visible, while
		// arenas 1 and 2 sit at 0.75 with their glows scaled to zero. This matches
		// `currentSelection` defaulting to 0.
		arenaImgButton[0] =  UIButton.create (buttonToolkit, "Arena_1.jpg", "Arena_1.jpg",0,0,-2);
		arenaImgButton[0].parentUIObject = backBg;
		arenaImgButton[0].scale = new Vector3(0.8f, 0.8f, 0.8f);
		arenaImgButton[0].positionFromCenter(0,-0.32f);
		arenaImgButton[0].buttonScale = new Vector3(0.8f, 0.8f, 0.8f);
				
		// All three glows are sized from the first button, 4% wider and 7% taller, so they frame
		// the images as a border.
		glowwidth = arenaImgButton[0].width;
		glowheight = arenaImgButton[0].height;
		glow[0] = commonToolkit.createBackground ("orange_icon.png",(glowwidth*1.04f), (glowheight*1.07f) ,Color.white, 1);
		glow[0].parentUIObject = backBg;
		glow[0].positionFromCenter(-0.0024f,-0.32f);
			
			
		
		arenaImgButton[1] =  UIButton.create (buttonToolkit, "Arena_2.jpg", "Arena_2.jpg",0,0,-2);
		arenaImgButton[1].parentUIObject = backBg;
		arenaImgButton[1].scale = new Vector3(0.75f, 0.75f, 0.75f);
		arenaImgButton[1].positionFromCenter(0,0);
		arenaImgButton[1].buttonScale = new Vector3(0.75f, 0.75f, 0.75f);
		
		glow[1] = commonToolkit.createBackground ("orange_icon.png", (glowwidth*1.04f), (glowheight*1.07f) ,Color.white,1);
		glow[1].parentUIObject = backBg;
		glow[1].positionFromCenter(-0.0024f,0);
		glow[1].scale = new Vector3(0,0,0);
		
		
		arenaImgButton[2] =  UIButton.create (buttonToolkit, "Arena_3.jpg", "Arena_3.jpg",0,0,-2);
		arenaImgButton[2].parentUIObject = backBg;
		arenaImgButton[2].scale = new Vector3(0.75f, 0.75f, 0.75f);
		arenaImgButton[2].positionFromCenter(0,0.32f);
		arenaImgButton[2].buttonScale = new Vector3(0.75f, 0.75f, 0.75f);
				
		glow[2] = commonToolkit.createBackground ("orange_icon.png", (glowwidth*1.04f), (glowheight*1.07f) ,Color.white,1);
		glow[2].parentUIObject = backBg;
		glow[2].positionFromCenter(-0.0024f,0.32f);
		glow[2].scale = new Vector3(0,0,0);
			
			
		
		// Each button stores its index in `userData` for `lowerPanelButtonPressed`. Arenas past
		// index 0 get a red lock icon and a gray tint when medals fall short. For example, 2500
		// medals leaves index 1 (2000) open and index 2 (30000) locked.
		for(int i=0;i<3;i++)
		{
			arenaImgButton[i].userData = i;
			if(i>0)
			{
				unlockAmt = medalsToUnlockArena[i];
				if(myMedals<unlockAmt)
				{
					UISprite icon = commonToolkit.addSprite ("Lockred.png", 0, 0, -4);
					icon.parentUIObject = arenaImgButton[i];
					icon.positionCenter();

					arenaImgButton[i].color = Color.gray;
				}
			}

			arenaImgButton[i].onTouchUpInside += lowerPanelButtonPressed;
			arenaImgButton[i].touchDownSound = sound;
		}


		_battleButton = UIButton.create(buttonToolkit, "profile button.png", "profile button.png",0,0);
		_battleButton.parentUIObject = backBg;
		_battleButton.setSize(_battleButton.width, _battleButton.height);
		_battleButton.Name = "battle";
		_battleButton.onTouchUpInside += battleButtonPressed;
		_battleButton.positionFromBottomRight(0.01f,0.025f);
		_battleButton.touchDownSound = sound;
		switch(SceneLoader.Device_Type)
		{
		
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			_battleButton.positionFromBottomRight(0.015f,0.025f);
			break;
		}
		if(SceneLoader.DEVICEFACTOR=="_iphone4" || SceneLoader.DEVICEFACTOR=="_iphone5")
		{
			_battleButtonName = text3.addTextInstance ("START BATTLE", 0f, 0f, 1.2f, -3);
		}
		else
		{
			_battleButtonName = text3.addTextInstance ("START BATTLE", 0f, 0f, 1f, -3);
		}
		_battleButtonName.parentUIObject = _battleButton;
		_battleButtonName.positionCenter();
		_battleButtonName.color = GlobalScript.creamColor;
		_battleButton.showScaleAnim = true;
		// The resting position is saved so `repositionButton` can push the button off screen and
		// ease it back to this exact spot.
		_battleBtnPos = _battleButton.localPosition;
		// Empty container that holds the glow prefab, so the whole effect can be toggled with a
		// single `SetActive` call.
		glowType = new GameObject();
		glowType.transform.parent = this.gameObject.transform;
		// Spawned at `glowPosition`, so that transform must be assigned in the inspector; the
		// local position, scale and rotation set below then override the placement relative to the
		// container.
		GameObject glowAnima =  Instantiate(UnityEngine.Resources.Load("GlowButtons/GlowButton1"), glowPosition.position, glowPosition.rotation) as GameObject;
		glowAnima.transform.parent = glowType.transform;
		glowAnima.transform.localPosition = new Vector3(5.531f, 1.327f, 24.658f);
		glowAnima.transform.localScale = new Vector3(-0.8f, 0.9f, 0.9f);
		glowAnima.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
		glowType.SetActive(false);
		locked = false;
		// Moves the prefab and all its children onto the `menu3` layer, so the camera that renders
		// that layer draws the effect.
		setLayer (glowAnima, LayerMask.NameToLayer ("menu3"));
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			glowAnima.transform.localPosition = new Vector3(5.58f, 1.327f, 24.605f);
			glowAnima.transform.localScale = new Vector3(-0.95f, 1f, 0.9f);
			break;
		case DeviceResolutionType.IphoneWide:
			glowAnima.transform.localPosition = new Vector3(5.6f, 1.327f, 24.493f);
			glowAnima.transform.localScale = new Vector3(-1.03f, 1.1f, 0.9f);

			if (SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6") {
				glowAnima.transform.localPosition = new Vector3(5.6f, 1.327f, 24.53f);
				glowAnima.transform.localScale = new Vector3(-0.98f, 1f, 0.9f);
			}

			break;
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			glowAnima.transform.localPosition = new Vector3(5.6f, 1.327f, 24.495f);
			glowAnima.transform.localScale = new Vector3(-1.03f, 1.1f, 0.9f);

			break;
		}

		// Runs after the device switch, so a 1024×600 screen always ends up with these values
		// whatever its device type.
		if(Screen.width == (int)1024 && Screen.height == (int)600)
		{
			glowAnima.transform.localPosition = new Vector3(5.6f, 1.327f, 24.52f);
			glowAnima.transform.localScale = new Vector3(-0.98f, 1f, 0.9f);
		}

		_FriendbattleButton = UIButton.create(buttonToolkit, "Arena_selection.png", "Arena_selection.png",0,0,0);
		_FriendbattleButton.parentUIObject = backBg;
		_FriendbattleButton.setSize(Screen.width*0.45f, bottomht*0.99f);
		_FriendbattleButton.Name = "Friend battle";
		_FriendbattleButton.onTouchUpInside += _FriendbattleButtonPressed;
		_FriendbattleButton.positionFromBottomLeft(0.01f,0.025f);
		_FriendbattleButton.userData = 5;
		_FriendbattleButton.touchDownSound = sound;
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			_FriendbattleButton.positionFromBottomLeft(0.015f,0.025f);
			break;
		}

		if(SceneLoader.DEVICEFACTOR=="_iphone4" || SceneLoader.DEVICEFACTOR=="_iphone5")
		{
			_FriendbattleButtonName = text3.addTextInstance ("FRIEND'S", 0f, 0f, 1.1f, -3);
		}
		else
		{
			_FriendbattleButtonName = text3.addTextInstance ("FRIEND'S", 0f, 0f, 1f, -3);
		}
		_FriendbattleButtonName.parentUIObject = _FriendbattleButton;
		_FriendbattleButtonName.positionFromBottomLeft(0.5f,0.1f);
		_FriendbattleButtonName.color = GlobalScript.creamColor;
		_FriendbattleButton.showScaleAnim = true;
		_FriendbattleBtnPos = _FriendbattleButton.localPosition;


		if(SceneLoader.DEVICEFACTOR=="_iphone4" || SceneLoader.DEVICEFACTOR=="_iphone5")
		{
			_LowerFriendbattleButtonName = text3.addTextInstance ("LEADERBOARD", 0f, 0f, 1.1f, -3);
		}
		else
		{
			_LowerFriendbattleButtonName = text3.addTextInstance ("LEADERBOARD", 0f, 0f, 1f, -3);
		}
		_LowerFriendbattleButtonName.parentUIObject = _FriendbattleButton;
		_LowerFriendbattleButtonName.positionFromBottomLeft(0.18f,0.1f);
		_LowerFriendbattleButtonName.color = GlobalScript.creamColor;

	


		// Built as a local and then stored on the field, so `repositionButton` can hide or show
		// this background together with the friend button.
		UISprite buttonbgsprite = buttonToolkit.addSprite("Arena_unselected.png",0,0,1);
		buttonbgsprite.parentUIObject = _FriendbattleButton;
		buttonbgsprite.setSize(Screen.width*0.45f, bottomht*0.99f);
		buttonbgsprite.positionCenter();
		this.buttonbgsprite = buttonbgsprite;

		fb_icon = commonToolkit.addSprite ("facebook icon.png", 0, 0, -3);
		fb_icon.setSize(fb_icon.width, fb_icon.height);
		fb_icon.parentUIObject = _FriendbattleButton;
		fb_icon.positionFromBottomRight(0.35f,0.1f);
	}

	/// <summary>
	/// Waits 1.5 s before turning on the glow. It checks the medal rule again after the wait
	/// because the selection may have changed, and it only enables the glow when the medals
	/// reach the current arena's threshold.
	/// </summary>
	IEnumerator showGlowEffect()
	{
		Debug.Log ("here in show glow effect******");
		yield return new WaitForSeconds (1.5f);
		int medalsReq = medalsToUnlockArena [currentSelection];
		if (myMedals >= medalsReq) {
			glowType.SetActive (true);
				}
		
	}

	/// <summary>
	/// Called after every arena tap. A locked arena hides the battle and friend controls, turns off
	/// the glow and sets `locked`. An open arena shows them again, sliding the battle button in
	/// from 2000 units to the right and the friend button from 2000 units to the left over 0.25 s.
	/// </summary>
	void repositionButton()
	{
		int medalsReq = medalsToUnlockArena [currentSelection];
		if (myMedals < medalsReq) {
			_battleButton.hidden = true;
			_battleButtonName.hidden = true;
			buttonbgsprite.hidden = true;
			_FriendbattleButton.hidden = true;
			_FriendbattleButtonName.hidden = true;
			_LowerFriendbattleButtonName.hidden = true;
			if (glowRoutine != null)
				StopCoroutine (glowRoutine);
			glowType.gameObject.SetActive (false);
			locked = true;
			fb_icon.hidden=true;
				} else {
			_battleButton.position = _battleButton.position + (Vector3.right *2000);
			_battleButton.positionTo(0.25f,_battleBtnPos,Easing.Exponential.easeOut);
			_battleButton.hidden = false;
			_battleButtonName.hidden = false;
			_LowerFriendbattleButtonName.hidden = false;
			glowType.gameObject.SetActive (true);
			locked = false;
			buttonbgsprite.hidden=false;

			_FriendbattleButton.position = _FriendbattleButton.position - (Vector3.right *2000);
			_FriendbattleButton.positionTo(0.25f,_FriendbattleBtnPos,Easing.Exponential.easeOut);
			_FriendbattleButton.hidden = false;
			_FriendbattleButtonName.hidden = false;
			_LowerFriendbattleButtonName.hidden = false;
			fb_icon.hidden=false;
				}
	}

	/// <summary>
	/// Sets outside-touch control on this menu's toolkits and on the three `UpperHeader` toolkits,
	/// so `UpperHeader.instance` must exist; `enableAllTouches` reverses exactly the same five
	/// toolkits.
	/// </summary>
	public void disableAllTouches()
	{
		buttonToolkit.useOutsideTouchControl = true;
		commonToolkit.useOutsideTouchControl = true;
		UpperHeader.instance.buttonToolkit.useOutsideTouchControl = true;
		UpperHeader.instance.commonToolkit.useOutsideTouchControl = true;
		UpperHeader.instance.offersToolkit.useOutsideTouchControl = true;
	}

	public void enableAllTouches()
	{
		buttonToolkit.useOutsideTouchControl = false;
		commonToolkit.useOutsideTouchControl = false;
		UpperHeader.instance.buttonToolkit.useOutsideTouchControl = false;
		UpperHeader.instance.commonToolkit.useOutsideTouchControl = false;
		UpperHeader.instance.offersToolkit.useOutsideTouchControl = false;
	}

	#region Single player
	public bool showLoader;


	public bool locked;
	int currentSelectedArena;
	#endregion
	
	/// <summary>
	/// Ignores taps while `Load_chat.once` is set, otherwise runs the press animation and action as
	/// a coroutine.
	/// </summary>
	void ButtonPressed(UIButton sender)
	{
		if (Load_chat.once)
						return;
		StartCoroutine (AnimateButtons (sender));
	}
	/// <summary>
	/// Pulses the button up by 0.1 and back over 0.3 s, then waits 0.35 s so the pulse finishes
	/// before acting. `userData` must hold an `EquippedGunsModes` value; for Leaderboard it opens
	/// the leaderboard prefab, forces chat closed and hides this menu.
	/// </summary>
	IEnumerator AnimateButtons(UIButton sender)
	{
		sender.scaleFromTo (0.3f, sender.localScale + Vector3.one * 0.1f, sender.localScale);
		yield return new WaitForSeconds (0.35f);
		EquippedGunsModes selected = (EquippedGunsModes)sender.userData;
		if (Load_chat.once)
						yield break;
		buttonToolkit.useOutsideTouchControl = true;
		if (selected == EquippedGunsModes.Leaderboard) {
			Load_chat.forceClose = true;
			Instantiate (Resources.Load ("ShowLeaderBoard"));
			hideGameObject (true);
				}
	}



	#region Multiplayer Functionality
	/// <summary>
	/// Starts a one-on-one bow match. It locks input first so no second tap can start another
	/// check, sets the global match parameters, shows the loader unless one already exists, clears
	/// any old multiplayer camera instance and then checks the server.
	/// </summary>
	void battleButtonPressed(UIButton sender)
	{
		disableAllTouches();
		//Gameplay starts  here
		GlobalScript.isStartDemo = true;
		if (glowRoutine != null)
			StopCoroutine (glowRoutine);
		glowType.SetActive (false);
		GlobalScript.level = 28;
		PlayGameType.multiPlayType = MultiPlayType.OneOnOne;
		PlayGameType.singlePlayWeapon = SinglePlayWeapon.Bow;
		PlayGameType.protectionType = ProtectionType.dust;
		showLoader = true;
		if (showLoader)
			if (!LoaderIndicator.instance)
						LoaderIndicator.ShowLoader (0);
		GlobalScript.gameStartedMulti = false;
		if (StartingCameraMultiPlayer.instance != null) {
			StartingCameraMultiPlayer.instance = null;
				}
		StartCoroutine (CheckForNetworkConnectivity ());

	}

	/// <summary>
	/// Uses a server-time request as a reachability test. With no error it checks energy: too
	/// little re-enables input and opens the energy screen, while enough is deducted, saved and
	/// followed by `playGame`. On an error it flags the failure and shows a popup whose button
	/// restarts the game.
	/// </summary>
	IEnumerator CheckForNetworkConnectivity()
	{
		
		WWW ping = new WWW (ServerUrls.url_GetServerTime);
		yield return ping;
        // Cleared before any branch, so each `!showLoader` test below is true and the loader is
        // hidden whenever one exists.
        showLoader = false;
		if ( string.IsNullOrEmpty(ping.error) ) //There is NO NETWORK error
						{
			// For example, with energy 3 and a cost of 5 the match does not start and no energy is
			// taken; with energy 5 the cost is taken and energy drops to 0.
			if (GlobalScript.energy < GlobalScript.MuliCutEnergy) {
				enableAllTouches();
				if (!showLoader)
					if (LoaderIndicator.instance)
						LoaderIndicator.HideLoader ();
				GameObject notif = Instantiate (Resources.Load ("Notification")) as GameObject;
				notif.GetComponent<NotificationScreenScript> ().energyScreen ();
				ping.Dispose();
				yield break;
				} 
				GlobalScript.energy -= GlobalScript.MuliCutEnergy;
				GlobalScript.savedata (false);
				StartCoroutine(playGame());
			
					}
		else //There is a NETWORK error
				{
			enableAllTouches();
			if (!showLoader)
				if (LoaderIndicator.instance)
					LoaderIndicator.HideLoader ();
			GameObject notif = Instantiate (Resources.Load ("Notification")) as GameObject;
			GlobalScript.networkConnectionFailure = true;
			notif.GetComponent<NotificationScreenScript> ().infoPopup ("SORRY", "Please check your internet connection. Unable to reach server",() =>{
				GlobalScript.instance.RestartGame ();
				Destroy (notif);
			});
				}
		ping.Dispose();
        ping = null;
	}


	/// <summary>
	/// Plays the energy-spend animation, then waits 3.5 s so it can finish. It replaces any
	/// existing Photon object with a fresh one, passes the selected scene to `SceneLoader`,
	/// re-enables input, logs analytics and sets the multiplayer level.
	/// </summary>
	IEnumerator playGame()
	{
		yield return new WaitForSeconds (0.5f);
		UpperHeader.instance.showPowerPaneAnimation (GlobalScript.MuliCutEnergy);
		yield return new WaitForSeconds (3.5f);

		// Each frame it waits until `usePhoton.instance` becomes null, so the new instance below
		// never overlaps the old one; it keeps waiting as long as that field stays set.
		if(usePhoton.instance != null)
		{
			usePhoton.instance.DestroyProperly () ;
			while(usePhoton.instance!=null)
				yield return null;
		}
		

		GameObject photon =  Instantiate (Resources.Load ("UsePhoton")) as GameObject;
		
		usePhoton.instance = photon.GetComponent<usePhoton> () ;
		usePhoton.instance.namePlayer = NotificationScreenScript.playername ;
		usePhoton.instance.StartGame () ;
		
		SceneLoader.setParameters (true, SplashType.BackGround, FadingStatus.FadeIn, levelNames [currentSelection], 38);
			
		enableAllTouches();
		if (!showLoader)
			if (LoaderIndicator.instance)
				LoaderIndicator.HideLoader ();
		// Both analytics events report a 1-based arena number, so the first arena is logged as 1.
		FacebookManager.instance.LogEvent("MultiPlayer Played", (currentSelection+1),null);

		PBFireBaseAnalytics.Instance.LogEvent ("MultiPlayerPlayed", "LevelNo", (currentSelection+1));
		
		if(currentSelection == 0)
		{
			PlayGameType.multiPlayLevel = MultiPlayLevel.LevelOne;
		}
		else if(currentSelection == 1)
		{
			PlayGameType.multiPlayLevel = MultiPlayLevel.LevelTwo;
		}
		else
		{
			PlayGameType.multiPlayLevel = MultiPlayLevel.LevelThree;
		}
		
		
		// Stops the menu title audio, if the object exists and is playing, before the match scene
		// takes over.
		GameObject soundanima = GameObject.Find ("SoundAnima");
				if (soundanima != null) {
						AudioSource soundTitle = soundanima.GetComponent<AudioSource> ();
						if (soundTitle.isPlaying) {
								soundTitle.Stop ();
						}
				}
	}

	/// <summary>
	/// Sets the same five toolkits as `disableAllTouches`; the default `true` blocks input while
	/// the social login UI is open.
	/// </summary>
	public void _toggleTouchesForFB(bool off = true)
	{
		buttonToolkit.useOutsideTouchControl = off;
		commonToolkit.useOutsideTouchControl = off;
		UpperHeader.instance.buttonToolkit.useOutsideTouchControl = off;
		UpperHeader.instance.commonToolkit.useOutsideTouchControl = off;
		UpperHeader.instance.offersToolkit.useOutsideTouchControl = off;
	}

	
	/// <summary>
	/// A user who is not logged in gets the loader, blocked input and the social login prefab; chat
	/// is left open in that case. A logged-in user goes straight to the challenge screen, and this
	/// menu is deactivated.
	/// </summary>
	void _FriendbattleButtonPressed(UIButton sender)
	{
		if (!BIOMenu.instance._userLoggedIn) {
						LoaderIndicator.ShowLoader (0);
						_toggleTouchesForFB();					
						_fbshareHidden = true;
						Instantiate (Resources.Load ("FacebookUI"));
						Load_chat.forceClose = false;
				} else {
						Instantiate (Resources.Load ("ChallengeFriendsScreen"));
						gameObject.SetActive (false);
				}
	}
	#endregion
	//Friend Battle Elements ends here

	#region Multiplayer Arena Selection
	void lowerPanelButtonPressedMain(UIButton sender)//main
	{
		// Treats `userData` as 1-based: it shows `arenaName[userData]` directly and stores
		// `userData - 1` as the selection.
		int rowButtonSel = (int)sender.userData;
		bsValue.text = "" + arenaName [rowButtonSel];
		int currSelection = (int)sender.userData;
		currentSelection = currSelection-1;
		
	}

	/// <summary>
	/// Handles taps on the arena images. It shows the matching title, enlarges the chosen image to
	/// 0.8 with its glow, and shrinks the others to 0.75 with their glows hidden and scaled to
	/// zero. It then refreshes the buttons through `repositionButton`.
	/// </summary>
	void lowerPanelButtonPressed(UIButton sender)//local
	{
		if (Load_chat.once)
						return;
		// `userData` is 0 to 2, so the title uses the +1 offset into `arenaName`; tapping the
		// third image shows entry 3 and sets `currentSelection` to 2.
		int rowButtonSel = (int)sender.userData;
		bsValue.text = "" + arenaName [rowButtonSel+1];
		for (int i = 0; i < 3; i++) {

			if(i!=rowButtonSel){
				arenaImgButton [i].scaleTo (0.25f, new Vector3 (0.75f,0.75f,0.75f), Easing.Exponential.easeOut);
				glow[i].hidden = true;
				glow[i].scale = new Vector3(0,0,0);
			}
			else
			{
				arenaImgButton [i].scaleTo (0.25f, new Vector3 (0.8f,0.8f,0.8f), Easing.Exponential.easeOut);
				glow[i].hidden = false;
				glow[i].scale = new Vector3(1,1,1);
			}
		}
		// Nudges the middle image by 0.003 depending on which side is selected: up when the third
		// arena is chosen, down when the first is chosen, and centred otherwise.
		if (rowButtonSel == 2) {
			arenaImgButton[1].positionFromCenter(0, -0.003f);
			glow[1].positionFromCenter(-0.0024f ,-0.003f);
						} else if (rowButtonSel == 0) {
			arenaImgButton[1].positionFromCenter(0, 0.003f);
			glow[1].positionFromCenter(-0.0024f ,0.003f);
						} else {
			arenaImgButton[1].positionFromCenter(0, 0f);
				}
		glow [1].positionFromCenter(-0.0024f, 0f);
		int currSelection = (int)sender.userData+1;
		currentSelection = currSelection-1;
		repositionButton ();
		
		
	}

	/// <summary>
	/// Recursively applies the layer to the object and every descendant, since setting the layer on
	/// a parent does not change its children.
	/// </summary>
	void setLayer(GameObject obj, int layer)
	{
		obj.layer = layer;
		int count = obj.transform.childCount;
		for (int i = 0; i < count; i++)
		{
			setLayer(obj.transform.GetChild(i).gameObject, layer);
		}
	}

	



	#endregion


	/// <summary>
	/// Shows or hides the menu, always stopping the glow first. When showing, it restarts the
	/// delayed glow only if the current arena's threshold is reached, restores input,
	/// records this screen as both the previous and the current menu screen, and forces chat closed
	/// if a chat instance exists.
	/// </summary>
	public void hideGameObject(bool hide) {
		
		gameObject.SetActive(!hide) ;
		if (glowRoutine != null)
			StopCoroutine (glowRoutine);
		glowType.SetActive (false);
		if(!hide){
			int medalsReq = medalsToUnlockArena [currentSelection];
			if (myMedals >= medalsReq) 
			{
				glowRoutine = StartCoroutine (showGlowEffect());
			}
			enableAllTouches();
			//Multiplay UI Hidden
			UpperHeader.prevMenuFlowScreen = MenuFlowScreens.ArenaSelector;
			// Both screen fields are set to `ArenaSelector`, so the header treats this menu as
			// where navigation returns to.
			UpperHeader.menuFlowScreen = MenuFlowScreens.ArenaSelector;
			if(Load_chat.instance!=null)
				Load_chat.forceClose = true;
			//Multiplay UI Hidden
		}
		else{
			if (glowRoutine != null)
				StopCoroutine (glowRoutine);
			glowType.SetActive (false);
		}
	}

	/// <summary>
	/// Waits one frame, then clears the global flag, hides this menu and opens the challenge
	/// screen. The 1000 coins are granted and saved only if the `fbcoin` preference is still false,
	/// and setting that preference afterwards keeps the reward to a single grant.
	/// </summary>
	IEnumerator _waitForFBData()
	{
		yield return null;

		GlobalScript._fbOnArena = false;
		UpperHeader.prevMenuFlowScreen = MenuFlowScreens.ArenaSelector;
		instance.hideGameObject (true);
		Instantiate (Resources.Load ("ChallengeFriendsScreen"));
		if(!AppPrefsNew.GetBool("fbcoin", false))
		{
			Debug.Log (">> GOT COINS & setBOOL << MAS");
			GlobalScript.Cash+=1000;
			GlobalScript.savedata(false);
			AppPrefsNew.SetBool("fbcoin", true);
		}
	}

	/// <summary>
	/// Polls every frame for `_fbOnArena`, set by other code after the social login. It reacts only
	/// while the `fbcoin` reward has not been granted, and it clears the flag first so the
	/// coroutine starts just once.
	/// </summary>
	void Update () 
	{
		if(GlobalScript._fbOnArena)
			if(AppPrefsNew.GetBool("fbcoin", false) == false)
			{
			GlobalScript._fbOnArena = false;
			StartCoroutine (_waitForFBData ());
			}
	}

}
