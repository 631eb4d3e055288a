using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MonoBehaviour that reads a UI component and a LeaderBoardParsing component from its own
/// GameObject in Start, so both must sit beside it.
/// </summary>
public class myNewLeaderBoard : MonoBehaviour
{
	/// <summary>
	/// Five sprite toolkits, none assigned in this class: Toolkit1 holds most sprites and the
	/// scroll layouts, textToolkit backs the four bitmap fonts, platoonSymbolkit draws legion
	/// symbols by name, splashtoolkit the buttons and selection frame, and falgToolkit the country
	/// flags.
	/// </summary>
	public UIToolkit Toolkit1;
	public UIToolkit textToolkit;
	public UIToolkit platoonSymbolkit;
	public UIToolkit splashtoolkit;
	public UIToolkit falgToolkit;
	/// <summary>
	/// One scroll layout per tab: uiScroll for tournament legions (tab 0), uiScroll2 for tournament
	/// players (tab 1), uiScroll3 for all-time legions (tab 2), uiScroll4 for all-time players (tab
	/// 3). removeChilds hides an emptied layout, and a load method that finds its layout hidden
	/// reuses it instead of building another.
	/// </summary>
	private UIScrollableVerticalLayout uiScroll;
	private UIScrollableVerticalLayout uiScroll2;
	private UIScrollableVerticalLayout uiScroll3;
	private UIScrollableVerticalLayout uiScroll4;
	/// <summary>
	/// Pressed-look overlay that is parented to whichever lower-panel button is selected;
	/// lowerPanelButtonPressed moves it to each new selection.
	/// </summary>
	public UISprite frame;
	/// <summary>
	/// Backdrop that most positions and sizes are fractions of; Start creates it in each
	/// DEVICEFACTOR branch it lists, and nearly every later layout step reads it.
	/// </summary>
	public UISprite leaderBoardBackground;
	/// <summary>
	/// Bottom bar that shows the viewer's own legion or player entry. load_infoPlatoon and
	/// load_infoPersonal rebuild it, and OnGUI puts a tap target over it that opens the viewer's
	/// own profile.
	/// </summary>
	public UISprite tab2;
	/// <summary>
	/// Hidden header strip kept only as a position reference: OnGUI reads its y, width and height
	/// to place the countdown labels.
	/// </summary>
	public UISprite img;
	public UISprite bullet_image;
	public UISprite medal_image;
	/// <summary>
	/// Transparent hidden anchor bars for the reward boxes of tab 0 (imgdummy) and tab 1
	/// (imgdummy1). Every box element is reparented to them, so one removeChild call clears the
	/// whole set.
	/// </summary>
	public UISprite imgdummy;
	public UISprite imgdummy1;
	public UISprite img1;
	private UIText text1;
	private UIText text3;
	private UIText text2;
	private UIText text4;
	/// <summary>
	/// Row sprites of the active list, index-aligned with the parsed data array: slot i holds the
	/// row for entry i, or null when load_otherTournament skipped an entry whose id is "0". OnGUI
	/// reads it by that same index to place names and tap targets.
	/// </summary>
	private List<UISprite> friendslist;
	/// <summary>
	/// Upper captions of the four lower-panel buttons, read in parallel with statsS2 by button
	/// index 0 to 3.
	/// </summary>
	private string[] statsS = new string[]
	{
		"TOURNAMENT",
		"TOURNAMENT",
		"ALL TIME",
		"ALL TIME"
	};
	private string[] statsS2 = new string[]
	{
		"TOP LEGIONS",
		"TOP PLAYERS",
		"TOP LEGIONS",
		"TOP PLAYERS"
	};
	public GUISkin mySkin;
	/// <summary>
	/// Screen state. 0 to 3 are the list tabs in lower-panel order; 9, 7, 5 and 6 mark a profile
	/// opened from a row of tabs 0, 1, 2 and 3, and 8 a profile opened from the bottom bar. OnGUI
	/// draws lists and the bottom bar only for 0 to 3.
	/// </summary>
	private int global_Tab;
	private float time;
	private LeaderBoardParsing parseData;
	/// <summary>
	/// Set in Start and cleared in backPressed.
	/// </summary>
	public static myNewLeaderBoard instance = null;
	public static int localSerialNumber;
	public static int globalSerialNumber;
	public AudioClip buttonSound;
	private GameObject xx;
	public int myHrs;
	public int mymin;
	/// <summary>
	/// Wall-clock second last seen by Update, so the countdown ticks once per change of second.
	/// </summary>
	public int mysec;
	/// <summary>
	/// Draw depth copied from the sibling UI component so the GUI layer is drawn at that
	/// component's depth.
	/// </summary>
	private int depth;
	private bool Button_pressed = true;
	/// <summary>
	/// Left offset of the scroll layouts as a fraction of the background width, chosen to line them
	/// up with tab2. The first load_infoPlatoon call in Start sets it before any layout is built.
	/// </summary>
	private float scroll_distance;
	private Hashtable personalInfohash;
	private Hashtable personalInfohash2;
	private UIButton selectedButton;
	/// <summary>
	/// Public static flags. Platoon_loaded and personal_loaded get a code for the list a profile
	/// was opened from: 1 or 3 for legion tabs 0 or 2, and 2 or 4 for player tabs 1 or 3. When
	/// load_leaderboard is 1 to 4, Update rebuilds tab load_leaderboard − 1 and then zeroes all
	/// three.
	/// </summary>
	public static int Platoon_loaded = 0;
	public static int personal_loaded = 0;
	public static int load_leaderboard = 0;
	/// <summary>
	/// Per-device layout multipliers. They keep these values unless a DEVICEFACTOR branch in Start
	/// changes them.
	/// </summary>
	private float button_space = 1f;
	private float score_factor = 1f;
	/// <summary>
	/// Extra scale for the reward boxes. A box is 0.72 × 1.25 = 0.9 of the anchor bar's height wide
	/// and 0.775 × 1.25 ≈ 0.97 of it high.
	/// </summary>
	private float _scaleForBox = 1.25f;
	/// <summary>
	/// Screen.height / 768, used to scale the 10-pixel drag threshold that separates a tap from a
	/// scroll. On a 1536-pixel-high screen it is 2, so a move of 20 pixels cancels the tap.
	/// </summary>
	private float screenFactor;
	/// <summary>
	/// Vertical pointer positions, in screen pixels, at press and at release; OnGUI compares them
	/// to tell taps from scroll drags.
	/// </summary>
	private float touch_begin;
	private float touch_end;
	private OSFontToTexture OFT;
	/// <summary>
	/// Scratch references to the current entry of each list, reassigned per row while rows are
	/// built and per row on every GUI pass.
	/// </summary>
	private Hashtable tourPlatoon;
	private Hashtable tourPlayer;
	private Hashtable allPlatoon;
	private Hashtable allPlayer;
	/// <summary>
	/// Data arrays of the four parsed responses. Update bounds each row counter by the Count of its
	/// array.
	/// </summary>
	private ArrayList tPlatoon;
	private ArrayList tPlayer;
	private ArrayList aPlatoon;
	private ArrayList aPlayer;
	/// <summary>
	/// The viewer's own legion or player data, captured the first time each tab loads. Later loads
	/// of that tab write it back into the parser, so the bottom bar keeps showing what was captured
	/// first.
	/// </summary>
	private Hashtable platoon_my_tour;
	private Hashtable platoon_my_all;
	private Hashtable personal_my_tour;
	private Hashtable personal_my_all;
	private float scaleFactor = 1f;
	private float buttonFactor = 1f;
	private float glowFactor = 1f;
	private float heightFactor = 1f;
	private float boxfactor = 1f;
	private float deviceFactor = 1f;
	/// <summary>
	/// Entries already turned into rows, or skipped, for each list. Update appends only to a list
	/// whose counter is at least 1, and removeChilds resets the counter of the layout it empties.
	/// </summary>
	private int tournament_count = 0;
	private int tournament2_count = 0;
	private int global_count = 0;
	private int global2_count = 0;
	/// <summary>
	/// Frame counter for Update's row appender; it goes back to 0 every sixth frame.
	/// </summary>
	private int counter = 0;
	/// <summary>
	/// Multipliers on the medal sprite's x that place the "TIME LEFT" heading (timefactor) and the
	/// countdown value (timefactor2) in OnGUI.
	/// </summary>
	private float timefactor = 3.15f;
	private float timefactor2 = 3.05f;
	/// <summary>
	/// Cleared once the pointer has moved 10 × screenFactor pixels vertically since the press, so a
	/// row under a scroll drag is not opened.
	/// </summary>
	private bool can_touch = true;
	/// <summary>
	/// Viewer's rank string from the active response's "rank" field, zero-based. The bottom bar
	/// shows it plus one, or "10,000+" once that sum reaches 10000.
	/// </summary>
	private string userRank = string.Empty;
	/// <summary>
	/// Limits the "Tournament Closed" popup to one per load of tab 0 or 1; load_Tournament and
	/// load_Global clear it.
	/// </summary>
	private bool tournamentClosedShown;
	/// <summary>
	/// Leaves the leaderboard. While a loader indicator exists it returns at once, so the screen
	/// cannot be left mid-load. Otherwise it resets the static flags and the parser's storage
	/// tables, restores the header, the chat button and the previous menu screen, and destroys this
	/// GameObject.
	/// </summary>
	public void backPressed()
	{
		if (LoaderIndicator.instance)
		{
			return;
		}
		myNewLeaderBoard.load_leaderboard = 0;
		myNewLeaderBoard.personal_loaded = 0;
		myNewLeaderBoard.Platoon_loaded = 0;
		LeaderBoardParsing.storageTable1 = null;
		LeaderBoardParsing.storageTable2 = null;
		LeaderBoardParsing.storageTabel3 = null;
		LeaderBoardParsing.storageTabel4 = null;
		LeaderBoardParsing.storageTabel5 = null;
		Load_chat.show_chatButton = true;
		LeaderBoardParsing.show_loading_icon = false;
		// friendslist stays null until a load method has run.
		if (this.friendslist != null)
		{
			this.friendslist.Clear();
		}
		this.statsS = null;
		this.statsS2 = null;
		this.mySkin = null;
		myNewLeaderBoard.instance = null;
		LeaderBoardParsing.show_loading_icon = false;
		if (LoaderIndicator.instance)
		{
			LoaderIndicator.HideLoader();
		}
		// Returns touch to the toolkits in case the screen is left before a load method switched
		// it back.
		this.enableToolkitTouches();
		if (muNewProfile.personal != null)
		{
			UnityEngine.Object.Destroy(muNewProfile.personal);
		}
		if (muNewProfile.platoon != null)
		{
			UnityEngine.Object.Destroy(muNewProfile.platoon);
		}
		// Reactivates the header that Start found by name and hid, so this depends on Start having
		// run.
		this.xx.SetActive(true);
		// Start destroyed the chat overlay; a new one is loaded from Resources only when none is
		// found.
		GameObject showChat = GameObject.Find("ShowChat(Clone)");
		if (showChat == null)
		{
			UnityEngine.Object.Instantiate(Resources.Load("ShowChat"));
		}
		// The stored previous screen decides where to return. The enum's default value leads to
		// the equipped-items screen, which is instantiated when absent or unhidden when present.
		// Screens not matched here get no menu change.
		if (UpperHeader.prevMenuFlowScreen == default(MenuFlowScreens))
		{
			if (EquippedGuns.instance == null)
			{
				UnityEngine.Object.Instantiate(Resources.Load("EquippedGuns"));
			}
			else if (EquippedGuns.instance != null)
			{
				EquippedGuns.instance.hideGameObject(false, false);
			}
			UpperHeader.menuFlowScreen = MenuFlowScreens.EquippedItems;
		}
		else if (UpperHeader.prevMenuFlowScreen == MenuFlowScreens.MapSelection)
		{
			UpperHeader.menuFlowScreen = MenuFlowScreens.MapSelection;
			MapSelectionLanlerio.instance.hideGameObject(false);
		}
		else if (UpperHeader.prevMenuFlowScreen == MenuFlowScreens.SquadSelector)
		{
			UpperHeader.menuFlowScreen = MenuFlowScreens.SquadSelector;
			SquadSelectionScript.instance.hideGameObject(false);
		}
		else if (UpperHeader.prevMenuFlowScreen == MenuFlowScreens.ArenaSelector)
		{
			UpperHeader.menuFlowScreen = MenuFlowScreens.ArenaSelector;
			MultiArenaSelectionScript.instance.hideGameObject(false);
		}
		// Destroying the GameObject also runs OnDestroy, which hides any loader that remains.
		UnityEngine.Object.Destroy(base.gameObject);
	}
	/// <summary>
	/// Hides the loading indicator if it still exists when this object is destroyed, whatever path
	/// destroyed it.
	/// </summary>
	private void OnDestroy()
	{
		if (LoaderIndicator.instance)
		{
			LoaderIndicator.HideLoader();
		}
	}
	/// <summary>
	/// Builds the fixed frame: background, header strips, back button, fonts, the empty bottom bar,
	/// four empty scroll layouts and the four-button lower panel. Toolkit touch goes to outside
	/// control first, which keeps OnGUI returning early until a load method hands it back.
	/// </summary>
	private void Start()
	{
		myNewLeaderBoard.instance = this;
		this.disableToolkitTouches();
		this.screenFactor = (float)Screen.height / 768f;
		// Component that OnGUI uses to draw row and bar names.
		this.OFT = base.gameObject.AddComponent<OSFontToTexture>();
		this.depth = base.gameObject.GetComponent<UI>().drawDepth;
		LoaderIndicator.ShowLoader(0);
		GameObject showChat = GameObject.Find("ShowChat(Clone)");
		UnityEngine.Object.Destroy(showChat);
		// Hides the header while the leaderboard is open; backPressed reactivates it through xx.
		this.xx = GameObject.Find("UpperHeader(Clone)");
		this.xx.SetActive(false);
		UpperHeader.menuFlowScreen = MenuFlowScreens.LeaderBoard;
		this.parseData = base.gameObject.GetComponent<LeaderBoardParsing>();
		// Seeds the second Update compares against, so the first countdown tick comes at the next
		// change of wall-clock second.
		this.mysec = DateTime.Now.Second;
		// Skin choice. The _ipad3 skin factor picks the big Android skin at 2560 pixels wide and
		// the ipad3 skin otherwise. Other factors switch skins only at 800 pixels wide; otherwise
		// mySkin keeps whatever it already held.
		if (SceneLoader.skinDeviceFactor == "_ipad3")
		{
			if (Screen.width == 2560)
			{
				this.mySkin = (Resources.Load("NewGuiSkin_android big") as GUISkin);
			}
			else
			{
				this.mySkin = (Resources.Load("NewGuiSkin_ipad3") as GUISkin);
			}
		}
		else if (Screen.width == 800)
		{
			this.mySkin = (Resources.Load("NewGuiSkin_android small") as GUISkin);
		}
		// Each known DEVICEFACTOR sets its layout multipliers and creates the background at full
		// screen width and 86.75% of screen height. _ipad3 also doubles deviceFactor, which
		// doubles layout spacing to 12 pixels.
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			if (SceneLoader.DEVICEFACTOR == "_ipad3")
			{
				this.deviceFactor = 2f;
			}
			this.scaleFactor = 1f;
			this.buttonFactor = 1f;
			this.leaderBoardBackground = this.Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
			this.leaderBoardBackground.setSize((float)Screen.width, 0.8675f * (float)Screen.height);
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			this.buttonFactor = 1f;
			this.score_factor = 0.8f;
			this.scaleFactor = 1f;
			this.glowFactor = 1.3f;
			// heightFactor scales tab2's bottom offset: 0.023 × 2.58 ≈ 0.059 of the background
			// height on these factors, against 0.023 elsewhere.
			this.heightFactor = 2.58f;
			this.boxfactor = 2f;
			this.leaderBoardBackground = this.Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
			this.leaderBoardBackground.setSize((float)Screen.width, 0.8675f * (float)Screen.height);
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone5")
		{
			this.button_space = 1.17f;
			this.deviceFactor = 1f;
			this.button_space = 1.3f;
			this.score_factor = 0.8f;
			this.scaleFactor = 3.39f;
			this.buttonFactor = 1.13f;
			this.glowFactor = 1.3f;
			this.heightFactor = 2.58f;
			this.boxfactor = 2f;
			// timefactor2 follows timefactor here, so both countdown labels shift together.
			this.timefactor = 3.45f;
			this.timefactor2 = this.timefactor;
			this.leaderBoardBackground = this.Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
			this.leaderBoardBackground.setSize((float)Screen.width, 0.8675f * (float)Screen.height);
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.button_space = 1.3f;
			this.deviceFactor = 1f;
			this.score_factor = 0.8f;
			this.scaleFactor = 3.39f;
			this.buttonFactor = 1.13f;
			this.glowFactor = 1.3f;
			this.heightFactor = 2.58f;
			this.boxfactor = 2f;
			this.timefactor = 3.45f;
			this.timefactor2 = this.timefactor;
			this.leaderBoardBackground = this.Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
			this.leaderBoardBackground.setSize((float)Screen.width, 0.8675f * (float)Screen.height);
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			this.button_space = 1.3f;
			this.deviceFactor = 1f;
			this.score_factor = 0.8f;
			this.scaleFactor = 3.39f;
			this.buttonFactor = 1.13f;
			this.glowFactor = 1.3f;
			this.boxfactor = 2f;
			this.heightFactor = 2.58f;
			this.timefactor = 3.45f;
			this.timefactor2 = this.timefactor;
			this.leaderBoardBackground = this.Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
			this.leaderBoardBackground.setSize((float)Screen.width, 0.8675f * (float)Screen.height);
		}
		this.leaderBoardBackground.positionFromTopLeft(0f, 0f);
		// Clears the static request and profile flags so Update does not rebuild a tab on the
		// first frame.
		myNewLeaderBoard.load_leaderboard = 0;
		myNewLeaderBoard.personal_loaded = 0;
		myNewLeaderBoard.Platoon_loaded = 0;
		// Glow strip across the full width, 9% of screen height, just below the top of the
		// background.
		UISprite glowBar = this.Toolkit1.addSprite("Bar_glow.png", 0, 0, -2);
		glowBar.setSize((float)Screen.width, (float)Screen.height * 0.09f);
		glowBar.parentUIObject = this.leaderBoardBackground;
		glowBar.positionFromTop(0.002f);
		// Back button on the splash toolkit. userData 0 is the value backButtonPressed checks, and
		// score_factor shrinks it to 80% on iPhone factors.
		UIButton uIButton = UIButton.create(this.splashtoolkit, "Back button.png", "Back button.png", 0, 0, -2);
		uIButton.setSize(uIButton.width * this.score_factor, uIButton.height * this.score_factor);
		uIButton.showScaleAnim = true;
		uIButton.positionFromTopLeft(0.011f, 0.009f);
		uIButton.userData = 0;
		uIButton.onTouchUpInside += new Action<UIButton>(this.backButtonPressed);
		// Widens the touch area by half the button height on every side: a 60-pixel-high button
		// gets 30 extra pixels each way.
		int halfHeight = (int)(uIButton.height / 2f);
		UIEdgeOffsets touchOffsets = new UIEdgeOffsets(halfHeight, halfHeight, halfHeight, halfHeight);
		uIButton.highlightedTouchOffsets = touchOffsets;
		uIButton.normalTouchOffsets = touchOffsets;
		// Hidden header strip 25 pixels narrower than the background and centred on it. Its left
		// offset is half the leftover width as a fraction: (1024 − 999) / 2 / 1024 ≈ 0.012.
		this.img = this.Toolkit1.addSprite("Bar_BG.png", 0, 0);
		this.img.setSize(this.leaderBoardBackground.width - 25f, this.img.height);
		this.img.parentUIObject = this.leaderBoardBackground;
		this.img.positionFromTopLeft(0.108f, (this.leaderBoardBackground.width - this.img.width) / 2f / this.leaderBoardBackground.width);
		this.img.hidden = true;
		// Visible header strip, 98% of the background width and 1.25 times its sprite height.
		// OnGUI shows it on tournament tabs and hides it on all-time tabs.
		this.img1 = this.Toolkit1.addSprite("Bar_BG.png", 0, 0);
		this.img1.setSize(this.leaderBoardBackground.width * 0.98f, this.img1.height * 1.25f);
		this.img1.parentUIObject = this.leaderBoardBackground;
		this.img1.positionFromTopLeft(0.12f, (this.leaderBoardBackground.width - this.img1.width) / 2f / this.leaderBoardBackground.width);
		this.text1 = new UIText(this.textToolkit, "Go_24", "Go_24.png");
		this.text2 = new UIText(this.textToolkit, "Go_Gold_24", "Go_Gold_24.png");
		this.text3 = new UIText(this.textToolkit, "Go_32", "Go_32.png");
		this.text4 = new UIText(this.textToolkit, "Go_Gold_16", "Go_Gold_16.png");
		// Wider letter spacing on the four iPhone factors for every font used here.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			this.text3.letterGapControl = 1.07f;
			this.text1.letterGapControl = 1.07f;
			this.text2.letterGapControl = 1.07f;
			this.text4.letterGapControl = 1.07f;
		}
		// Raises the parser's loading flag; each load method lowers it once its list is built.
		LeaderBoardParsing.show_loading_icon = true;
		// First call: tab2 is still null, so this only builds the empty bottom bar and sets
		// scroll_distance, which the layouts below need.
		this.load_infoPlatoon();
		// The parser reports each finished response through these delegates, in the order
		// tournament legions, tournament players, all-time legions, all-time players. They are set
		// before load_data so that the first response already has a handler.
		this.parseData.onDataLoaded = new LeaderBoardParsing.DataLoaded(this.load_Tournament);
		this.parseData.onDataLoaded2 = new LeaderBoardParsing.DataLoaded(this.load_Global);
		this.parseData.onDataLoaded3 = new LeaderBoardParsing.DataLoaded(this.load_Tournament2);
		this.parseData.onDataLoaded4 = new LeaderBoardParsing.DataLoaded(this.load_Global2);
		this.parseData.load_data();
		// Pre-builds all four layouts and empties each through removeChilds, which leaves them
		// hidden with zeroed counters. A later load method finds its layout hidden and reuses it.
		this.uiScroll = new UIScrollableVerticalLayout(this.Toolkit1, (int)(6f * this.deviceFactor));
		this.uiScroll.setSize(this.leaderBoardBackground.width * 1f, this.leaderBoardBackground.height * 0.56f);
		this.uiScroll.parentUIObject = this.leaderBoardBackground;
		this.uiScroll.positionFromTopLeft(0.32f, this.scroll_distance);
		this.uiScroll.allowTouchBeganWhenMovedOver = false;
		this.removeChilds(this.uiScroll);
		this.uiScroll3 = new UIScrollableVerticalLayout(this.Toolkit1, (int)(6f * this.deviceFactor));
		this.uiScroll3.setSize(this.leaderBoardBackground.width * 1f, this.leaderBoardBackground.height * 0.76f);
		this.uiScroll3.parentUIObject = this.leaderBoardBackground;
		this.uiScroll3.allowTouchBeganWhenMovedOver = false;
		this.uiScroll3.positionFromTopLeft(0.12f, this.scroll_distance);
		this.removeChilds(this.uiScroll3);
		this.uiScroll2 = new UIScrollableVerticalLayout(this.Toolkit1, (int)(6f * this.deviceFactor));
		this.uiScroll2.setSize(this.leaderBoardBackground.width * 1f, this.leaderBoardBackground.height * 0.56f);
		this.uiScroll2.parentUIObject = this.leaderBoardBackground;
		this.uiScroll2.allowTouchBeganWhenMovedOver = false;
		this.uiScroll2.positionFromTopLeft(0.32f, this.scroll_distance);
		// imgdummy1 has not been created at this point, and removeChild ignores a null sprite.
		if (this.uiScroll2 != null && !this.uiScroll2.hidden)
		{
			this.removeChild(this.imgdummy1);
		}
		this.removeChilds(this.uiScroll2);
		this.uiScroll4 = new UIScrollableVerticalLayout(this.Toolkit1, (int)(6f * this.deviceFactor));
		this.uiScroll4.setSize(this.leaderBoardBackground.width, this.leaderBoardBackground.height * 0.76f);
		this.uiScroll4.parentUIObject = this.leaderBoardBackground;
		this.uiScroll4.allowTouchBeganWhenMovedOver = false;
		this.uiScroll4.positionFromTopLeft(0.12f, this.scroll_distance);
		this.removeChilds(this.uiScroll4);
		// Hidden medal sprite. OnGUI multiplies its x position by timefactor to place the
		// countdown labels.
		this.medal_image = this.Toolkit1.addSprite("Medal_big.png", 0, 0);
		this.medal_image.parentUIObject = this.imgdummy;
		this.medal_image.positionFromTopLeft(0.135f, 0.05f);
		this.medal_image.hidden = true;
		// Hidden template button used only for its size. The dark strip below is 1.2 times its
		// height, and the panel spacing is worked out from its width.
		UISprite uISprite = this.splashtoolkit.addSprite("profile button small.png", 0, 0);
		uISprite.hidden = true;
		UISprite uISprite2 = this.Toolkit1.createBackground("White.png", (float)(Screen.width + 10), uISprite.height * 1.2f, new Color(0f, 0f, 0f, 0.7f), -1);
		uISprite2.positionFromBottom(-0f);
		// Splits the free width into five gaps around four buttons, with 4.05 widths leaving a
		// small margin. The float difference is truncated before the integer division by 5.
		// Example: 1024 − 200 × 4.05 = 214, and 214 / 5 = 42; with scaleFactor 3.39 the layout
		// spacing becomes 42 / 3.39 ≈ 12.
		int flow = (int)((float)Screen.width - uISprite.width * 4.05f) / 5;
		UIHorizontalLayout uIHorizontalLayout = new UIHorizontalLayout((int)((float)flow / this.scaleFactor));
		// One button per tab index 0 to 3. userData carries the index that lowerPanelButtonPressed
		// maps to a list.
		for (int i = 0; i < 4; i++)
		{
			UIButton uIButton2 = UIButton.create(this.splashtoolkit, "profile button small.png", "profile button small.png", 0, 0, -2);
			uIButton2.showScaleAnim = true;
			uIButton2.userData = i;
			uIButton2.onTouchUpInside += new Action<UIButton>(this.lowerPanelButtonPressed);
			uIButton2.touchDownSound = this.buttonSound;
			uIButton2.setSize(uIButton2.width * this.buttonFactor, uIButton2.height);
			// statsS[i] is the upper caption near the top of the button and statsS2[i] the lower
			// one near the bottom; index 1, for example, reads TOURNAMENT over TOP PLAYERS.
			UITextInstance uITextInstance = this.text3.addTextInstance(this.statsS[i], 0f, 0f, 0.95f, -2, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			uITextInstance.parentUIObject = uIButton2;
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				uITextInstance.scale = new Vector3(1.1f, 1.1f, 1.1f);
			}
			uITextInstance.positionFromTop(0.2f);
			uITextInstance.color = GlobalScript.creamColor;
			// Divider 1.5 × its sprite width × button_space wide, centred on the button.
			UISprite uISprite3 = this.Toolkit1.addSprite("Button side line.png", 0, 0, -2);
			uISprite3.setSize(1.5f * uISprite3.width * this.button_space, uISprite3.height);
			uISprite3.parentUIObject = uIButton2;
			uISprite3.positionCenter();
			UITextInstance uITextInstance2 = this.text1.addTextInstance(this.statsS2[i], 0f, 0f, 1f, -2, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			uITextInstance2.parentUIObject = uIButton2;
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				uITextInstance2.scale = new Vector3(1.1f, 1.1f, 1.1f);
			}
			uITextInstance2.positionFromBottom(0.2f);
			uITextInstance2.color = GlobalScript.creamColor;
			// Tab 0 starts selected and disabled, matching global_Tab's starting value of 0.
			if (i == 0)
			{
				this.selectedButton = uIButton2;
				this.selectedButton.disabled = true;
			}
			uIHorizontalLayout.addChild(new UISprite[]
			{
				uIButton2
			});
		}
		// The row is sized to its four buttons and centred on the dark strip with a small vertical
		// offset.
		uIHorizontalLayout.matchSizeToContentSize();
		uIHorizontalLayout.parentUIObject = uISprite2;
		uIHorizontalLayout.positionFromCenter(-0.02f, 0f);
		// Pressed-look frame sized to the selected button, carrying its own divider.
		// lowerPanelButtonPressed reparents it to each new selection.
		this.frame = this.splashtoolkit.addSprite("profile button small press.png", 0, 0, -2);
		this.frame.parentUIObject = this.selectedButton;
		this.frame.setSize(this.selectedButton.width, this.selectedButton.height);
		this.frame.positionFromLeft(0f);
		this.frame.refreshPosition();
		UISprite uISprite4 = this.Toolkit1.addSprite("Button side line.png", 0, 0, -2);
		uISprite4.setSize(1.5f * uISprite4.width * this.button_space, uISprite4.height);
		uISprite4.parentUIObject = this.frame;
		uISprite4.positionCenter();
	}
	/// <summary>
	/// Rebuilds the bottom bar (tab2) for the legion tabs. A fully transparent green bar is made
	/// only to size and place tab2; the visible content goes on tab2 itself, so removeChild(tab2)
	/// clears it.
	/// </summary>
	public void load_infoPlatoon()
	{
		// First call, from Start: build the bar, record scroll_distance, and clear tab2's children
		// so it starts empty.
		if (this.tab2 == null)
		{
			Debug.Log("tab if 1111");
			UISprite greenBar = this.Toolkit1.addSprite("Green bar 2.png", 0, 0);
			if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				greenBar.localScale = new Vector3(1.15f, 1f, 1f);
			}
			this.SetBarSize(greenBar);
			greenBar.color = new Color(1f, 1f, 1f, 0f);
			greenBar.parentUIObject = this.leaderBoardBackground;
			greenBar.positionFromBottomLeft(0.0158f, (this.leaderBoardBackground.width - greenBar.width) / 2f / this.leaderBoardBackground.width);
			this.tab2 = this.Toolkit1.createBackground("Brown bar.png", greenBar.width, greenBar.height, 1);
			this.tab2.parentUIObject = this.leaderBoardBackground;
			this.tab2.positionFromBottomLeft(0.023f * this.heightFactor, (this.leaderBoardBackground.width - this.tab2.width) / 2f / this.leaderBoardBackground.width);
			// Centring offset as a fraction of the background width: a 960-pixel bar on a
			// 1024-pixel background gives (1024 − 960) / 2 / 1024 = 0.03125.
			this.scroll_distance = (this.leaderBoardBackground.width - this.tab2.width) / 2f / this.leaderBoardBackground.width;
			this.removeChild(this.tab2);
		}
		else
		{
			Debug.Log("tab else");
			// Clears the old bar's content before a new tab2 is created in its place.
			this.removeChild(this.tab2);
			UISprite greenBar = this.Toolkit1.addSprite("Green bar 2.png", 0, 0);
			if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				greenBar.localScale = new Vector3(1.15f, 1f, 1f);
			}
			this.SetBarSize(greenBar);
			greenBar.color = new Color(1f, 1f, 1f, 0f);
			greenBar.parentUIObject = this.leaderBoardBackground;
			greenBar.positionFromBottomLeft(0.0158f, (this.leaderBoardBackground.width - greenBar.width) / 2f / this.leaderBoardBackground.width);
			this.tab2 = this.Toolkit1.createBackground("Brown bar.png", greenBar.width, greenBar.height, 1);
			this.tab2.parentUIObject = this.leaderBoardBackground;
			this.tab2.positionFromBottomLeft(0.023f * this.heightFactor, (this.leaderBoardBackground.width - this.tab2.width) / 2f / this.leaderBoardBackground.width);
			this.scroll_distance = (this.leaderBoardBackground.width - this.tab2.width) / 2f / this.leaderBoardBackground.width;
			// The "data" table holds the viewer's legion. An id of "0" leads to the "Not in any
			// Legion" text below instead of the legion details.
			if (this.parseData.myPersonalPlatoon != null)
			{
				this.personalInfohash = (Hashtable)this.parseData.myPersonalPlatoon["data"];
			}
			if (this.parseData.myPersonalPlatoon != null && this.personalInfohash["id"].ToString() != "0")
			{
				// userRank must already hold the response's rank; each calling load method sets it
				// first. It is zero-based: "41" shows 42, "9998" shows 9999, and "9999" or more
				// shows "10,000+".
				if (int.Parse(this.userRank) + 1 < 10000)
				{
					// Narrows the green bar to 9% of its width so centring the rank in it puts the
					// number over the bar's left column. The text is then parented to tab2 so
					// clearing tab2 removes it, and the iPhone factors reposition it against tab2.
					greenBar.setSize(greenBar.width * 0.09f, greenBar.height);
					UITextInstance uITextInstance = this.text1.addTextInstance(string.Empty + (int.Parse(this.userRank) + 1), 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					uITextInstance.color = GlobalScript.creamColor;
					uITextInstance.parentUIObject = greenBar;
					if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						uITextInstance.scale = new Vector3(1.1f, 1.1f, 1.1f);
					}
					uITextInstance.positionCenter();
					uITextInstance.parentUIObject = this.tab2;
					if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
					{
						uITextInstance.positionFromBottomLeft(0.27f, 0.035f);
					}
				}
				else
				{
					UITextInstance uITextInstance2 = this.text1.addTextInstance("10,000+", 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					uITextInstance2.parentUIObject = this.tab2;
					if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
					{
						uITextInstance2.scale = new Vector3(1.1f, 1.1f, 1.1f);
					}
					uITextInstance2.positionFromBottomLeft(0.2f, 0.013f);
				}
				UITextInstance uITextInstance3;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				{
					uITextInstance3 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1.1f, 0, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
				else
				{
					uITextInstance3 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
				uITextInstance3.parentUIObject = this.tab2;
				if (SceneLoader.DEVICEFACTOR == "_iphone4")
				{
					uITextInstance3.positionFromCenter(0.0735f, 0.05f);
				}
				else
				{
					uITextInstance3.positionFromCenter(0.0735f, 0f);
				}
				UITextInstance uITextInstance4;
				// The format "{0:#,#}" turns zero into an empty string, so a score of "0" is
				// written out literally. 1234567 formats as 1,234,567.
				if (this.personalInfohash["score"].ToString() != "0")
				{
					if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						uITextInstance4 = this.text1.addTextInstance(string.Format("{0:#,#}", int.Parse(this.personalInfohash["score"].ToString())), 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					}
					else
					{
						uITextInstance4 = this.text1.addTextInstance(string.Format("{0:#,#}", int.Parse(this.personalInfohash["score"].ToString())), 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					}
				}
				else if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				{
					uITextInstance4 = this.text1.addTextInstance("0", 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
				else
				{
					uITextInstance4 = this.text1.addTextInstance("0", 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
				uITextInstance4.parentUIObject = this.tab2;
				uITextInstance4.positionFromTopRight((this.tab2.height - uITextInstance4.height) / 2f / this.tab2.height, 0.12f);
				// The symbol field is used directly as a sprite name in the symbol toolkit.
				UISprite uISprite = this.platoonSymbolkit.addSprite(this.personalInfohash["symbol"].ToString(), 0, 0, 0);
				uISprite.parentUIObject = this.tab2;
				uISprite.positionFromTopLeft((this.tab2.height - uISprite.height) / 2f / this.tab2.height, 0.1f);
				UISprite uISprite2 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
				uISprite2.parentUIObject = this.tab2;
				uISprite2.positionFromLeft(0.09f);
				// Member count is shown out of a fixed 50.
				UITextInstance uITextInstance5 = this.text1.addTextInstance(this.personalInfohash["members"].ToString() + "/50", 0f, 0f, 0.75f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				uITextInstance5.color = new Color(1f, 0.7058824f, 0f);
				uITextInstance5.parentUIObject = this.tab2;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				{
					uITextInstance5.scale = new Vector3(1.25f, 1.25f, 1.3f);
					uITextInstance5.positionFromTopLeft(0.66f, 0.18f);
				}
				else if (SceneLoader.DEVICEFACTOR == "_iphone5")
				{
					uITextInstance5.scale = new Vector3(1.25f, 1.25f, 1.3f);
					uITextInstance5.positionFromTopLeft(0.63f, 0.18f);
				}
				else
				{
					uITextInstance5.positionFromTopLeft(0.69f, 0.18f);
				}
				UISprite uISprite3 = this.Toolkit1.addSprite("Medal.png", 0, 0);
				uISprite3.parentUIObject = this.tab2;
				uISprite3.positionFromTopRight((this.tab2.height - uISprite3.height) / 2f / this.tab2.height, 0.065f);
			}
			else
			{
				UITextInstance uITextInstance6 = this.text1.addTextInstance("Not in any Legion", 0f, 0f, 1f, -1);
				uITextInstance6.color = GlobalScript.orangeNameColor;
				uITextInstance6.parentUIObject = this.tab2;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				{
					uITextInstance6.scale = new Vector3(1.2f, 1.2f, 1.2f);
				}
				if (SceneLoader.DEVICEFACTOR == "_iphone4")
				{
					uITextInstance6.positionFromCenter(0.05f, 0.05f);
				}
				else
				{
					uITextInstance6.positionFromCenter(0.05f, 0f);
				}
			}
		}
	}
	/// <summary>
	/// Bottom bar for the player tabs. It shows the rank on the left, then the viewer's flag, rank
	/// insignia and medal count, all taken from the parser's myPersonalProfile.
	/// </summary>
	public void load_infoPersonal()
	{
		this.removeChild(this.tab2);
		UISprite greenBar = this.Toolkit1.addSprite("Green bar 2.png", 0, 0);
		if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			greenBar.localScale = new Vector3(1.15f, 1f, 1f);
		}
		this.SetBarSize(greenBar);
		greenBar.color = new Color(1f, 1f, 1f, 0f);
		greenBar.parentUIObject = this.leaderBoardBackground;
		greenBar.positionFromBottomLeft(0.0158f, (this.leaderBoardBackground.width - greenBar.width) / 2f / this.leaderBoardBackground.width);
		this.tab2 = this.Toolkit1.createBackground("Brown bar.png", greenBar.width, greenBar.height, 1);
		this.tab2.parentUIObject = this.leaderBoardBackground;
		this.tab2.positionFromBottomLeft(0.023f * this.heightFactor, (this.leaderBoardBackground.width - this.tab2.width) / 2f / this.leaderBoardBackground.width);
		// A null or empty userRank shows "10,000+", as does any rank string of 9999 or more.
		if (this.userRank != null && this.userRank != string.Empty && int.Parse(this.userRank) + 1 < 10000)
		{
			greenBar.setSize(greenBar.width * 0.09f, greenBar.height);
			UITextInstance uITextInstance = this.text1.addTextInstance(string.Empty + (int.Parse(this.userRank) + 1), 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			uITextInstance.color = GlobalScript.creamColor;
			uITextInstance.parentUIObject = greenBar;
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				uITextInstance.scale = new Vector3(1.1f, 1.1f, 1.1f);
			}
			uITextInstance.positionCenter();
			uITextInstance.parentUIObject = this.tab2;
			if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
			{
				uITextInstance.positionFromBottomLeft(0.27f, 0.035f);
			}
		}
		else
		{
			UITextInstance uITextInstance2 = this.text1.addTextInstance("10,000+", 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			uITextInstance2.parentUIObject = this.tab2;
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				uITextInstance2.scale = new Vector3(1.1f, 1.1f, 1.1f);
			}
			uITextInstance2.positionFromBottomLeft(0.2f, 0.013f);
		}
		// Without a profile only the rank label is drawn on the bar.
		if (this.parseData.myPersonalProfile != null)
		{
			this.personalInfohash2 = (Hashtable)this.parseData.myPersonalProfile["data"];
			UITextInstance uITextInstance3;
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				uITextInstance3 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1.1f, 0, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			}
			else
			{
				uITextInstance3 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			}
			uITextInstance3.parentUIObject = this.tab2;
			uITextInstance3.positionFromTopLeft(0.354f, 0.54f);
			UISprite uISprite = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
			uISprite.parentUIObject = this.tab2;
			uISprite.positionFromLeft(0.09f);
			// The Country field plus ".png" names the flag sprite.
			UISprite uISprite2 = this.falgToolkit.addSprite(this.personalInfohash2["Country"].ToString() + ".png", 0, 0, 0);
			uISprite2.parentUIObject = this.tab2;
			uISprite2.positionFromTopLeft((this.tab2.height - uISprite2.height) / 2f / this.tab2.height, 0.12f);
			// Separators sit at fixed fractions plus the flag width as a fraction of the bar, so
			// they shift right for wider flags. A 48-pixel flag on a 960-pixel bar puts this one
			// at 0.15 + 0.05 = 0.2.
			UISprite uISprite3 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
			uISprite3.parentUIObject = this.tab2;
			uISprite3.positionFromLeft(0.15f + uISprite2.width / this.tab2.width);
			// Invisible box spanning the gap after the flag, used only as the frame the rank
			// insignia is centred in. The insignia is then parented to tab2 so clearing tab2
			// removes it.
			UISprite uISprite4 = this.Toolkit1.addSprite("Brown bar.png", 0, 0, 3);
			uISprite4.setSize(0.04f * this.tab2.width + uISprite2.width * 0.8f, this.tab2.height);
			uISprite4.parentUIObject = this.tab2;
			uISprite4.positionFromLeft(0.15f + uISprite2.width / this.tab2.width);
			uISprite4.hidden = true;
			uISprite4.color = Color.clear;
			// Load_rank turns the rank field into a sprite name.
			UISprite uISprite5 = this.Toolkit1.addSprite(PersonelProfile.Load_rank(this.personalInfohash2["rank"].ToString()), 0, 0);
			uISprite5.parentUIObject = uISprite4;
			uISprite5.positionCenter();
			uISprite5.parentUIObject = this.tab2;
			UISprite uISprite6 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
			uISprite6.parentUIObject = this.tab2;
			uISprite6.positionFromLeft(0.19f + uISprite2.width * 1.8f / this.tab2.width);
			UITextInstance uITextInstance4;
			// Medals use the same "{0:#,#}" format as scores, so zero is written as a literal "0".
			if (this.personalInfohash2["medals"].ToString() != "0")
			{
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				{
					uITextInstance4 = this.text1.addTextInstance(string.Format("{0:#,#}", int.Parse(this.personalInfohash2["medals"].ToString())), 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
				else
				{
					uITextInstance4 = this.text1.addTextInstance(string.Format("{0:#,#}", int.Parse(this.personalInfohash2["medals"].ToString())), 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
			}
			else if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				uITextInstance4 = this.text1.addTextInstance("0", 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			}
			else
			{
				uITextInstance4 = this.text1.addTextInstance("0", 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			}
			uITextInstance4.parentUIObject = this.tab2;
			uITextInstance4.positionFromTopRight((this.tab2.height - uITextInstance4.height) / 2f / this.tab2.height, 0.12f);
			UISprite uISprite7 = this.Toolkit1.addSprite("Medal.png", 0, 0);
			uISprite7.parentUIObject = this.tab2;
			uISprite7.positionFromTopRight((this.tab2.height - uISprite7.height) / 2f / this.tab2.height, 0.065f);
		}
	}
	/// <summary>
	/// Switches the list to the tab in sender.userData. A tab is rebuilt only when it is not
	/// already showing and its own profile is not open (global_Tab 9, 7, 5 or 6 for tabs 0 to 3).
	/// It clears the bottom bar, reward boxes and all four layouts, then builds from the cached
	/// response or asks the parser to fetch it. The selection frame moves in every case.
	/// </summary>
	private void lowerPanelButtonPressed(UIButton sender)
	{
		LeaderBoardParsing.delay_time1 = DateTime.Now.Millisecond;
		LeaderBoardParsing.Secdelay_time1 = DateTime.Now.Second;
		LeaderBoardParsing.display_delay_time = true;
		int tabIndex = (int)sender.userData;
		LeaderBoardParsing.show_loading_icon = true;
		this.time = 0f;
		if (tabIndex == 0 && this.global_Tab != 0 && this.global_Tab != 9)
		{
			if (this.uiScroll2 != null && !this.uiScroll2.hidden)
			{
				this.removeChild(this.imgdummy1);
			}
			if (this.tab2 != null)
			{
				this.removeChild(this.tab2);
			}
			// Emptying all four layouts zeroes every row counter, so Update stops appending to the
			// old list before the new one starts.
			this.removeChilds(this.uiScroll);
			this.removeChilds(this.uiScroll2);
			this.removeChilds(this.uiScroll3);
			this.removeChilds(this.uiScroll4);
			// A response already parsed is rebuilt at once. Otherwise load_detail_number tells the
			// parser which response to load, and the matching delegate later calls
			// load_Tournament.
			if (this.parseData.jsonTournamentPlatoon != null)
			{
				this.load_Tournament();
			}
			else
			{
				this.parseData.jsonTournamentPlatoon = null;
				this.parseData.load_detail_number = 0;
				this.parseData.load_data();
			}
			this.global_Tab = 0;
		}
		if (tabIndex == 1 && this.global_Tab != 1 && this.global_Tab != 7)
		{
			if (this.uiScroll != null && !this.uiScroll.hidden)
			{
				this.removeChild(this.imgdummy);
			}
			if (this.tab2 != null)
			{
				this.removeChild(this.tab2);
			}
			this.removeChilds(this.uiScroll);
			this.removeChilds(this.uiScroll2);
			this.removeChilds(this.uiScroll3);
			this.removeChilds(this.uiScroll4);
			if (this.parseData.jsonTournamentPersonal != null)
			{
				this.load_Global();
			}
			else
			{
				this.parseData.jsonTournamentPersonal = null;
				this.parseData.load_detail_number = 1;
				this.parseData.load_data();
			}
			this.global_Tab = 1;
		}
		if (tabIndex == 2 && this.global_Tab != 2 && this.global_Tab != 5)
		{
			if (this.uiScroll2 != null && !this.uiScroll2.hidden)
			{
				this.removeChild(this.imgdummy1);
			}
			if (this.uiScroll != null && !this.uiScroll.hidden)
			{
				this.removeChild(this.imgdummy);
			}
			if (this.tab2 != null)
			{
				this.removeChild(this.tab2);
			}
			this.removeChilds(this.uiScroll);
			this.removeChilds(this.uiScroll2);
			this.removeChilds(this.uiScroll3);
			this.removeChilds(this.uiScroll4);
			if (this.parseData.jsonAllTimePlatoon != null)
			{
				this.load_Tournament2();
			}
			else
			{
				this.parseData.jsonAllTimePlatoon = null;
				this.parseData.load_detail_number = 2;
				this.parseData.load_data();
			}
			this.global_Tab = 2;
		}
		if (tabIndex == 3 && this.global_Tab != 3 && this.global_Tab != 6)
		{
			if (this.uiScroll2 != null && !this.uiScroll2.hidden)
			{
				this.removeChild(this.imgdummy1);
			}
			if (this.uiScroll != null && !this.uiScroll.hidden)
			{
				this.removeChild(this.imgdummy);
			}
			if (this.tab2 != null)
			{
				this.removeChild(this.tab2);
			}
			this.removeChilds(this.uiScroll);
			this.removeChilds(this.uiScroll2);
			this.removeChilds(this.uiScroll3);
			this.removeChilds(this.uiScroll4);
			if (this.parseData.jsonAllTimePersonal != null)
			{
				this.load_Global2();
			}
			else
			{
				this.parseData.jsonAllTimePersonal = null;
				this.parseData.load_detail_number = 3;
				this.parseData.load_data();
			}
			this.global_Tab = 3;
		}
		// The previous button is enabled again and the pressed one disabled, and the pressed-look
		// frame follows the new selection.
		this.selectedButton.disabled = false;
		this.selectedButton = sender;
		this.selectedButton.disabled = true;
		this.frame.parentUIObject = this.selectedButton;
		this.frame.positionFromLeft(0f);
		this.frame.refreshPosition();
		// Raises the static destroy flags of both profile classes.
		PersonelProfile.destroy_me = true;
		PlatoonProfile.destroy_me = true;
	}
	/// <summary>
	/// GUI layer over the sprites. It first tracks tap versus drag; then, for the active list tab,
	/// it draws the heading, the row names and an invisible button over each row, the countdown on
	/// tournament tabs, and the viewer's name and tap target on the bottom bar. It returns at once
	/// while Toolkit1 is under outside touch control, so nothing is drawn during loading.
	/// </summary>
	private void OnGUI()
	{
		if (this.Toolkit1.useOutsideTouchControl)
		{
			return;
		}
		GUI.depth = this.depth;
		GUI.skin = this.mySkin;
		// Mouse input is checked first; touch phases are read only when no mouse button is
		// pressed, held or released this pass.
		if (Input.GetMouseButtonDown(0))
		{
			this.can_touch = true;
			this.touch_begin = Input.mousePosition.y;
		}
		else if (Input.GetMouseButton(0))
		{
			// A vertical move of 10 × screenFactor pixels or more turns the gesture into a drag
			// for the rest of the press.
			if (Mathf.Abs(this.touch_begin - Input.mousePosition.y) >= 10f * this.screenFactor)
			{
				this.can_touch = false;
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			this.touch_end = Input.mousePosition.y;
		}
		else if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began)
			{
				this.can_touch = true;
				this.touch_begin = touch.position.y;
			}
			else if (touch.phase == TouchPhase.Moved)
			{
				if (Mathf.Abs(this.touch_begin - touch.position.y) >= 10f * this.screenFactor)
				{
					this.can_touch = false;
				}
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				this.touch_end = touch.position.y;
			}
		}
		switch (this.global_Tab)
		{
		case 0:
		{
			this.img1.hidden = false;
			GUI.color = GlobalScript.creamColor;
			GUI.color = GlobalScript.creamColor;
			// Sprite y positions are negated to give the GUI's downward-growing top coordinate;
			// the heading starts 3.5% of the background height below the background's top.
			GUI.Label(new Rect(this.leaderBoardBackground.position.x, -this.leaderBoardBackground.position.y + this.leaderBoardBackground.height * 0.035f, this.leaderBoardBackground.width, this.leaderBoardBackground.height * 0.94f), "TOURNAMENT - TOP LEGIONS", this.mySkin.customStyles[3]);
			GUI.color = GlobalScript.orangeColor;
			// Rows are drawn only once the response is parsed and has entries.
			if (this.parseData.jsonTournamentPlatoon != null && this.tPlatoon != null && this.tPlatoon.Count > 0)
			{
				// The group sits on the layout's rectangle, so each row's localPosition inside the
				// layout, which changes as it scrolls, gives its GUI position within the group.
				GUI.BeginGroup(new Rect(this.uiScroll.position.x, -this.uiScroll.position.y, this.uiScroll.width, this.uiScroll.height));
				// Each built or skipped entry adds one friendslist slot and one to
				// tournament_count, which keeps the loop index in step with the list; null slots
				// from skipped entries are passed over.
				for (int i = 0; i < this.tournament_count; i++)
				{
					if (this.friendslist[i] != null)
					{
						this.tourPlatoon = (Hashtable)this.tPlatoon[i];
						// Legion names start 18% in from the row's left and are cut to 24
						// characters with an ellipsis.
						this.OFT.Label(new Rect(this.friendslist[i].localPosition.x + this.friendslist[i].width * 0.18f, -this.friendslist[i].localPosition.y - this.friendslist[i].height * 0.15f, this.friendslist[i].width * 0.4f, this.friendslist[i].height), GlobalScript.appendWithEllipsis2(this.tourPlatoon["name"].ToString(), 24), this.mySkin.customStyles[7]);
						// The empty-text button covers the whole row. It acts only when the press
						// was not a drag and the release lies within the threshold of the press
						// point.
						if (GUI.Button(new Rect(this.friendslist[i].localPosition.x, -this.friendslist[i].localPosition.y, this.friendslist[i].width, this.friendslist[i].height), string.Empty) && this.can_touch && Mathf.Abs(this.touch_end - this.touch_begin) < 10f * this.screenFactor)
						{
							// Opens a legion profile from tab 0. The prefab gets the whole
							// response and this row's index and becomes a child of this object,
							// then the list is torn down. The loop breaks because removeChilds has
							// just emptied friendslist.
							this.global_Tab = 9;
							PlatoonProfile.show_options = false;
							myNewLeaderBoard.Platoon_loaded = 1;
							LeaderBoardParsing.show_loading_icon = true;
							Debug.Log("PlatoonProfile from here_1");
							GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("PlatoonProfile"));
							gameObject.SendMessage("Platoon_info", this.parseData.jsonTournamentPlatoon, SendMessageOptions.DontRequireReceiver);
							gameObject.SendMessage("Platoon_no", i, SendMessageOptions.DontRequireReceiver);
							gameObject.transform.parent = base.gameObject.transform;
							this.removeChilds(this.uiScroll);
							this.removeChild(this.imgdummy);
							this.removeChild(this.tab2);
							break;
						}
					}
				}
				GUI.EndGroup();
				this.Button_pressed = false;
				GUI.color = GlobalScript.creamColor;
				// The "TIME LEFT" heading and the value beside it are placed by scaling the medal
				// sprite's x by timefactor and timefactor2.
				GUI.Label(new Rect(-this.medal_image.position.x * this.timefactor, -this.img.position.y, this.img.width * 0.5f, this.img.height * 0.94f), "TIME LEFT  ", this.mySkin.customStyles[4]);
				GUI.color = GlobalScript.orangeNameColor;
				// Shows the two largest units still running: 2 days 5 hours reads "2D 5H", 0 days
				// 3 hours 12 minutes reads "3H 12M", and under a minute only seconds appear.
				if (this.parseData.day > 0f)
				{
					GUI.Label(new Rect(-this.medal_image.position.x * this.timefactor2 + this.img.width * 0.08f, -this.img.position.y, this.img.width * 0.5f, this.img.height * 0.94f), string.Concat(new object[]
					{
						"  ",
						this.parseData.day,
						"D ",
						this.parseData.hrs,
						"H"
					}), this.mySkin.customStyles[4]);
				}
				else if (this.parseData.day <= 0f && this.parseData.hrs > 0f)
				{
					GUI.Label(new Rect(-this.medal_image.position.x * this.timefactor2 + this.img.width * 0.08f, -this.img.position.y, this.img.width * 0.5f, this.img.height * 0.94f), string.Concat(new object[]
					{
						"  ",
						this.parseData.hrs,
						"H ",
						this.parseData.min,
						"M"
					}), this.mySkin.customStyles[4]);
				}
				else if (this.parseData.hrs <= 0f && this.parseData.min > 0f)
				{
					GUI.Label(new Rect(-this.medal_image.position.x * this.timefactor2 + this.img.width * 0.08f, -this.img.position.y, this.img.width * 0.5f, this.img.height * 0.94f), string.Concat(new object[]
					{
						"  ",
						this.parseData.min,
						"M ",
						this.parseData.sec,
						"sec"
					}), this.mySkin.customStyles[4]);
				}
				else if (this.parseData.min <= 0f && this.parseData.sec > 0f)
				{
					GUI.Label(new Rect(-this.medal_image.position.x * this.timefactor2 + this.img.width * 0.08f, -this.img.position.y, this.img.width * 0.5f, this.img.height * 0.94f), "  " + this.parseData.sec + "sec ", this.mySkin.customStyles[4]);
				}
				else if (this.parseData.sec <= 0f && !this.tournamentClosedShown)
				{
					this.tournamentClosedShown = true;
					GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Notification"));
					gameObject2.GetComponent<NotificationScreenScript>().infoPopup("Congrats", "Tournament Closed", delegate
					{
						this.backPressed();
					});
				}
				GUI.color = GlobalScript.creamColor;
				// Any open personal profile object is destroyed on each pass of tab 0 that has
				// rows.
				if (muNewProfile.personal != null)
				{
					Debug.Log("Destroying Per_P!!!!!!");
					UnityEngine.Object.Destroy(muNewProfile.personal);
				}
			}
			break;
		}
		case 1:
		{
			this.img1.hidden = false;
			GUI.color = GlobalScript.creamColor;
			GUI.Label(new Rect(this.leaderBoardBackground.position.x, -this.leaderBoardBackground.position.y + this.leaderBoardBackground.height * 0.035f, this.leaderBoardBackground.width, this.leaderBoardBackground.height * 0.94f), "TOURNAMENT - TOP PLAYERS", this.mySkin.customStyles[3]);
			GUI.color = GlobalScript.creamColor;
			if (this.parseData.jsonTournamentPersonal != null && this.tPlayer != null && this.tPlayer.Count > 0)
			{
				GUI.BeginGroup(new Rect(this.uiScroll2.position.x, -this.uiScroll2.position.y, this.uiScroll2.width, this.uiScroll2.height));
				// Player rows read the data entry before checking the slot; the player loaders
				// never add null slots.
				for (int j = 0; j < this.global_count; j++)
				{
					this.tourPlayer = (Hashtable)this.tPlayer[j];
					if (this.friendslist[j] != null)
					{
						// Player names start 33% in, past the flag and rank insignia.
						this.OFT.Label(new Rect(this.friendslist[j].localPosition.x + this.friendslist[j].width * 0.33f, -this.friendslist[j].localPosition.y, this.friendslist[j].width * 0.4f, this.friendslist[j].height), GlobalScript.appendWithEllipsis2(this.tourPlayer["name"].ToString(), 24), this.mySkin.customStyles[7]);
						if (GUI.Button(new Rect(this.friendslist[j].localPosition.x, -this.friendslist[j].localPosition.y, this.friendslist[j].width, this.friendslist[j].height), string.Empty) && this.can_touch && Mathf.Abs(this.touch_end - this.touch_begin) < 10f * this.screenFactor)
						{
							// Opens a player profile. The prefab gets the response, the row index
							// and the entry's "legion" table. While global_Tab is 7, the tab 1
							// button does not rebuild the list.
							LeaderBoardParsing.show_loading_icon = true;
							myNewLeaderBoard.personal_loaded = 2;
							Debug.Log("PersonalProfile from here_1");
							GameObject gameObject3 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("PersonalProfile"));
							gameObject3.SendMessage("Load_personal_data", this.parseData.jsonTournamentPersonal, SendMessageOptions.DontRequireReceiver);
							gameObject3.SendMessage("Load_personal_no", j, SendMessageOptions.DontRequireReceiver);
							Hashtable message = (Hashtable)this.tourPlayer["legion"];
							gameObject3.SendMessage("Load_Platoon_arraylist", message, SendMessageOptions.DontRequireReceiver);
							gameObject3.transform.parent = base.gameObject.transform;
							this.global_Tab = 7;
							this.removeChilds(this.uiScroll2);
							this.removeChild(this.imgdummy1);
							this.removeChild(this.tab2);
							break;
						}
					}
				}
				GUI.EndGroup();
				this.Button_pressed = false;
				GUI.color = GlobalScript.creamColor;
				GUI.Label(new Rect(-this.medal_image.position.x * this.timefactor, -this.img.position.y, this.img.width * 0.5f, this.img.height * 0.94f), "TIME LEFT  ", this.mySkin.customStyles[4]);
				GUI.color = GlobalScript.orangeNameColor;
				if (this.parseData.day > 0f)
				{
					GUI.Label(new Rect(-this.medal_image.position.x * this.timefactor2 + this.img.width * 0.08f, -this.img.position.y, this.img.width * 0.5f, this.img.height * 0.94f), string.Concat(new object[]
					{
						"  ",
						this.parseData.day,
						"D ",
						this.parseData.hrs,
						"H"
					}), this.mySkin.customStyles[4]);
				}
				else if (this.parseData.day <= 0f && this.parseData.hrs > 0f)
				{
					GUI.Label(new Rect(-this.medal_image.position.x * this.timefactor2 + this.img.width * 0.08f, -this.img.position.y, this.img.width * 0.5f, this.img.height * 0.94f), string.Concat(new object[]
					{
						"  ",
						this.parseData.hrs,
						"H ",
						this.parseData.min,
						"M"
					}), this.mySkin.customStyles[4]);
				}
				else if (this.parseData.hrs <= 0f && this.parseData.min > 0f)
				{
					GUI.Label(new Rect(-this.medal_image.position.x * this.timefactor2 + this.img.width * 0.08f, -this.img.position.y, this.img.width * 0.5f, this.img.height * 0.94f), string.Concat(new object[]
					{
						"  ",
						this.parseData.min,
						"M ",
						this.parseData.sec,
						"sec"
					}), this.mySkin.customStyles[4]);
				}
				else if (this.parseData.min <= 0f && this.parseData.sec > 0f)
				{
					GUI.Label(new Rect(-this.medal_image.position.x * this.timefactor2 + this.img.width * 0.08f, -this.img.position.y, this.img.width * 0.5f, this.img.height * 0.94f), "  " + this.parseData.sec + "sec ", this.mySkin.customStyles[4]);
				}
				else if (this.parseData.sec <= 0f && !this.tournamentClosedShown)
				{
					this.tournamentClosedShown = true;
					GameObject gameObject4 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Notification"));
					gameObject4.GetComponent<NotificationScreenScript>().infoPopup("Congrats", "Tournament Closed", delegate
					{
						this.backPressed();
					});
				}
				GUI.color = GlobalScript.creamColor;
			}
			break;
		}
		case 2:
			// All-time tabs hide both header strips and draw no countdown.
			GUI.color = GlobalScript.creamColor;
			GUI.Label(new Rect(this.leaderBoardBackground.position.x, -this.leaderBoardBackground.position.y + this.leaderBoardBackground.height * 0.035f, this.leaderBoardBackground.width, this.leaderBoardBackground.height * 0.94f), "ALL TIME - TOP LEGIONS", this.mySkin.customStyles[3]);
			GUI.color = GlobalScript.creamColor;
			this.img.hidden = true;
			this.img1.hidden = true;
			if (this.parseData.jsonAllTimePlatoon != null && this.aPlatoon != null && this.aPlatoon.Count > 0)
			{
				GUI.BeginGroup(new Rect(this.uiScroll3.position.x, -this.uiScroll3.position.y, this.uiScroll3.width, this.uiScroll3.height));
				for (int k = 0; k < this.tournament2_count; k++)
				{
					this.allPlatoon = (Hashtable)this.aPlatoon[k];
					if (this.friendslist[k] != null)
					{
						this.OFT.Label(new Rect(this.friendslist[k].localPosition.x + this.friendslist[k].width * 0.18f, -this.friendslist[k].localPosition.y - this.friendslist[k].height * 0.15f, this.friendslist[k].width * 0.4f, this.friendslist[k].height), GlobalScript.appendWithEllipsis2(this.allPlatoon["name"].ToString(), 24), this.mySkin.customStyles[7]);
						if (GUI.Button(new Rect(this.friendslist[k].localPosition.x, -this.friendslist[k].localPosition.y, this.friendslist[k].width, this.friendslist[k].height), string.Empty) && this.can_touch && Mathf.Abs(this.touch_end - this.touch_begin) < 10f * this.screenFactor)
						{
							// Opens an all-time legion profile. global_Tab 5 keeps the tab 2
							// button from rebuilding while it is open.
							PlatoonProfile.show_options = false;
							LeaderBoardParsing.show_loading_icon = true;
							myNewLeaderBoard.Platoon_loaded = 3;
							Debug.Log("PlatoonProfile from here_2");
							GameObject gameObject5 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("PlatoonProfile"));
							gameObject5.SendMessage("Platoon_info", this.parseData.jsonAllTimePlatoon, SendMessageOptions.DontRequireReceiver);
							gameObject5.SendMessage("Platoon_no", k, SendMessageOptions.DontRequireReceiver);
							gameObject5.transform.parent = base.gameObject.transform;
							this.global_Tab = 5;
							this.removeChilds(this.uiScroll3);
							this.removeChild(this.tab2);
							break;
						}
					}
				}
				GUI.EndGroup();
				this.Button_pressed = false;
				// Any open personal profile object is destroyed on each pass of tab 2 that has
				// rows.
				if (muNewProfile.personal != null)
				{
					UnityEngine.Object.Destroy(muNewProfile.personal);
				}
			}
			break;
		case 3:
			GUI.color = GlobalScript.creamColor;
			GUI.Label(new Rect(this.leaderBoardBackground.position.x, -this.leaderBoardBackground.position.y + this.leaderBoardBackground.height * 0.035f, this.leaderBoardBackground.width, this.leaderBoardBackground.height * 0.94f), "ALL TIME - TOP PLAYERS", this.mySkin.customStyles[3]);
			GUI.color = GlobalScript.creamColor;
			this.img.hidden = true;
			this.img1.hidden = true;
			if (this.parseData.jsonAllTimePersonal != null && this.aPlayer != null && this.aPlayer.Count > 0)
			{
				GUI.BeginGroup(new Rect(this.uiScroll4.position.x, -this.uiScroll4.position.y, this.uiScroll4.width, this.uiScroll4.height));
				for (int l = 0; l < this.global2_count; l++)
				{
					this.allPlayer = (Hashtable)this.aPlayer[l];
					if (this.friendslist[l] != null)
					{
						this.OFT.Label(new Rect(this.friendslist[l].localPosition.x + this.friendslist[l].width * 0.33f, -this.friendslist[l].localPosition.y, this.friendslist[l].width * 0.4f, this.friendslist[l].height), GlobalScript.appendWithEllipsis2(this.allPlayer["name"].ToString(), 24), this.mySkin.customStyles[7]);
						if (GUI.Button(new Rect(this.friendslist[l].localPosition.x, -this.friendslist[l].localPosition.y, this.friendslist[l].width, this.friendslist[l].height), string.Empty) && this.can_touch && Mathf.Abs(this.touch_end - this.touch_begin) < 10f * this.screenFactor)
						{
							// Opens an all-time player profile with the entry's "legion" table.
							// global_Tab 6 keeps the tab 3 button from rebuilding while it is
							// open.
							LeaderBoardParsing.show_loading_icon = true;
							myNewLeaderBoard.personal_loaded = 4;
							Debug.Log("PersonalProfile from here_2");
							GameObject gameObject6 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("PersonalProfile"));
							gameObject6.SendMessage("Load_personal_data", this.parseData.jsonAllTimePersonal, SendMessageOptions.DontRequireReceiver);
							gameObject6.SendMessage("Load_personal_no", l, SendMessageOptions.DontRequireReceiver);
							Hashtable message2 = (Hashtable)this.allPlayer["legion"];
							gameObject6.SendMessage("Load_Platoon_arraylist", message2, SendMessageOptions.DontRequireReceiver);
							gameObject6.transform.parent = base.gameObject.transform;
							this.global_Tab = 6;
							this.removeChilds(this.uiScroll4);
							this.removeChild(this.tab2);
							break;
						}
					}
				}
				GUI.EndGroup();
				this.Button_pressed = false;
			}
			break;
		}
		// Bottom-bar name and tap target, handled only for the list tabs.
		if (this.global_Tab == 0 || this.global_Tab == 1 || this.global_Tab == 2 || this.global_Tab == 3)
		{
			if (this.tab2 != null)
			{
				// The legion name goes on the bar only when the viewer has a legion and the list
				// has rows, at the same offsets as a list row's name.
				if (this.parseData.myPersonalPlatoon != null && this.personalInfohash != null && this.personalInfohash["id"].ToString() != "0")
				{
					if ((this.global_Tab == 0 && this.parseData.jsonTournamentPlatoon != null && this.tPlatoon.Count > 0) || (this.global_Tab == 2 && this.parseData.jsonAllTimePlatoon != null && this.aPlatoon.Count > 0))
					{
						this.OFT.Label(new Rect(this.tab2.position.x + this.tab2.width * 0.18f, -this.tab2.position.y - this.tab2.height * 0.15f, this.tab2.width * 0.4f, this.tab2.height), GlobalScript.appendWithEllipsis2(this.personalInfohash["name"].ToString(), 24), this.mySkin.customStyles[7]);
					}
				}
				// The player name goes on the bar whenever a profile exists and the list has rows.
				if (this.parseData.myPersonalProfile != null)
				{
					if ((this.global_Tab == 1 && this.parseData.jsonTournamentPersonal != null && this.tPlayer != null && this.tPlayer.Count > 0) || (this.global_Tab == 3 && this.parseData.jsonAllTimePersonal != null && this.aPlayer != null && this.aPlayer.Count > 0))
					{
						this.OFT.Label(new Rect(this.tab2.position.x + this.tab2.width * 0.33f, -this.tab2.position.y, this.tab2.width * 0.4f, this.tab2.height), GlobalScript.appendWithEllipsis2(this.personalInfohash2["name"].ToString(), 24), this.mySkin.customStyles[7]);
					}
				}
				if (this.global_Tab == 0 || this.global_Tab == 2)
				{
					// GUI.Button is evaluated first, so the target is drawn even when the viewer
					// has no legion; a press then opens nothing.
					if (GUI.Button(new Rect(this.tab2.position.x, -this.tab2.position.y, this.tab2.width, this.tab2.height), string.Empty) && this.parseData.myPersonalPlatoon != null && this.personalInfohash["id"].ToString() != "0")
					{
						if (this.global_Tab == 0)
						{
							// Records which legion tab the own profile came from (1 for tab 0, 3
							// for tab 2) and tears down that list.
							myNewLeaderBoard.Platoon_loaded = 1;
							this.removeChilds(this.uiScroll);
							this.removeChild(this.imgdummy);
						}
						if (this.global_Tab == 2)
						{
							myNewLeaderBoard.Platoon_loaded = 3;
							this.removeChilds(this.uiScroll3);
						}
						if (this.tab2 != null)
						{
							this.removeChild(this.tab2);
						}
						// global_Tab 8 stops list drawing and bottom-bar handling until a tab is
						// rebuilt.
						this.global_Tab = 8;
						PlatoonProfile.show_options = false;
						LeaderBoardParsing.show_loading_icon = true;
						Debug.Log("PlatoonProfile from here_3");
						GameObject gameObject7 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("PlatoonProfile"));
						gameObject7.transform.parent = base.gameObject.transform;
						gameObject7.SendMessage("myPlatoon", SendMessageOptions.DontRequireReceiver);
					}
				}
				if (this.global_Tab == 1 || this.global_Tab == 3)
				{
					// The player bar opens the viewer's own profile without further checks, first
					// clearing the parser's storageTabel5 and then sending the viewer's legion
					// data.
					if (GUI.Button(new Rect(this.tab2.position.x, -this.tab2.position.y, this.tab2.width, this.tab2.height), string.Empty))
					{
						if (this.global_Tab == 1)
						{
							myNewLeaderBoard.personal_loaded = 2;
							this.removeChilds(this.uiScroll2);
							this.removeChild(this.imgdummy1);
						}
						if (this.global_Tab == 3)
						{
							myNewLeaderBoard.personal_loaded = 4;
							this.removeChilds(this.uiScroll4);
						}
						if (this.tab2 != null)
						{
							this.removeChild(this.tab2);
						}
						this.global_Tab = 8;
						LeaderBoardParsing.storageTabel5 = null;
						LeaderBoardParsing.show_loading_icon = true;
						Debug.Log("PersonalProfile from here_3");
						GameObject gameObject8 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("PersonalProfile"));
						gameObject8.SendMessage("load_Mypersonal_data", SendMessageOptions.DontRequireReceiver);
						gameObject8.SendMessage("Load_personal_Platoon", this.parseData.myPersonalPlatoon, SendMessageOptions.DontRequireReceiver);
						gameObject8.transform.parent = base.gameObject.transform;
					}
				}
			}
		}
	}
	/// <summary>
	/// Removes every child element of a sprite: sprites through their manager, anything else as a
	/// text instance that is unparented and destroyed. Each pass reads index 0 while counting down
	/// from the original child count, so each removal must take that child off the transform. A
	/// null sprite is ignored.
	/// </summary>
	private void removeChild(UISprite sprite)
	{
		if (sprite != null)
		{
			for (int i = sprite.client.transform.childCount; i > 0; i--)
			{
				Transform child = sprite.client.transform.GetChild(0);
				UIObject uIObject = child.GetComponent<UIElement>().UIObject;
				UISprite uISprite = uIObject as UISprite;
				if (uISprite != null)
				{
					uISprite.manager.removeElement(uISprite);
				}
				else
				{
					UITextInstance textInstance = uIObject as UITextInstance;
					textInstance.parentUIObject = null;
					textInstance.destroy();
				}
			}
		}
	}
	/// <summary>
	/// Empties a scroll layout. It zeroes the matching row counter first so Update stops appending,
	/// removes each row sprite together with its own children, then clears the layout, hides it,
	/// scrolls it to the top and empties friendslist. A hidden layout is what the load methods look
	/// for in order to reuse it.
	/// </summary>
	private void removeChilds(UIScrollableVerticalLayout sprite)
	{
		if (sprite == this.uiScroll)
		{
			this.tournament_count = 0;
		}
		else if (sprite == this.uiScroll3)
		{
			this.tournament2_count = 0;
		}
		else if (sprite == this.uiScroll2)
		{
			this.global_count = 0;
		}
		else if (sprite == this.uiScroll4)
		{
			this.global2_count = 0;
		}
		if (sprite != null)
		{
			for (int i = sprite.client.transform.childCount; i > 0; i--)
			{
				Transform child = sprite.client.transform.GetChild(0);
				UIObject uIObject = child.GetComponent<UIElement>().UIObject;
				UISprite uISprite = uIObject as UISprite;
				if (uISprite != null)
				{
					this.removeChild(uISprite);
					uISprite.manager.removeElement(uISprite);
				}
			}
			// Clears, hides and rewinds the layout so a reused one starts empty at the top.
			sprite.Clear();
			sprite.hidden = true;
			sprite.scrollTo(0, false);
			// OnGUI loops only up to the counter zeroed above, so it reads no slot of the emptied
			// list.
			if (this.friendslist != null)
			{
				this.friendslist.Clear();
			}
		}
	}
	/// <summary>
	/// Builds tab 0 (tournament legions) from jsonTournamentPlatoon: the bottom bar, five reward
	/// boxes and the first row, with Update adding the rest. It ends by lowering the loading flag
	/// and returning touch to the toolkits, which lets OnGUI run.
	/// </summary>
	public void load_Tournament()
	{
		this.tournamentClosedShown = false;
		if (this.parseData.jsonTournamentPlatoon != null)
		{
			// The rank is stored before load_infoPlatoon, which parses it.
			this.userRank = this.parseData.jsonTournamentPlatoon["rank"].ToString();
		}
		// The viewer's legion data is captured on the first load of this tab and written back into
		// the parser on later ones.
		if (this.platoon_my_tour == null)
		{
			this.platoon_my_tour = this.parseData.myPersonalPlatoon;
		}
		else if (this.platoon_my_tour != null)
		{
			this.parseData.myPersonalPlatoon = this.platoon_my_tour;
		}
		this.load_infoPlatoon();
		this.friendslist = new List<UISprite>();
		// A layout left hidden by removeChilds is reused; otherwise a new one is built in the same
		// place.
		if (this.uiScroll != null && this.uiScroll.hidden)
		{
			this.uiScroll.hidden = false;
		}
		else
		{
			this.uiScroll = new UIScrollableVerticalLayout(this.Toolkit1, (int)(6f * this.deviceFactor));
			this.uiScroll.setSize(this.leaderBoardBackground.width * 1f, this.leaderBoardBackground.height * 0.56f);
			this.uiScroll.parentUIObject = this.leaderBoardBackground;
			this.uiScroll.allowTouchBeganWhenMovedOver = false;
			this.uiScroll.positionFromTopLeft(0.32f, this.scroll_distance);
		}
		// Hidden anchor for the reward boxes, sized and centred like img. Alpha 0 makes it
		// invisible; it only collects the box elements.
		this.imgdummy = this.Toolkit1.addSprite("Bar_BG.png", 0, 0);
		this.imgdummy.setSize(this.leaderBoardBackground.width - 25f, this.imgdummy.height);
		this.imgdummy.color = new Color(255f, 255f, 255f, 0f);
		this.imgdummy.parentUIObject = this.leaderBoardBackground;
		this.imgdummy.positionFromTopLeft(0.108f, (this.leaderBoardBackground.width - this.imgdummy.width) / 2f / this.leaderBoardBackground.width);
		this.imgdummy.hidden = true;
		// Five reward boxes from right to left, with 1st place leftmost. Each is 0.0975 of the
		// anchor width further from the right edge than the last: 0.0175, 0.115, 0.2125, 0.31,
		// 0.4075. Every label, line and gem is placed against its box, then reparented to imgdummy
		// so removeChild(imgdummy) clears them all.
		UISprite uISprite = this.Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
		// Box size from the anchor height: an anchor 80 pixels high gives boxes 80 × 0.9 = 72 wide
		// and 80 × 0.96875 = 77.5 high.
		uISprite.setSize(this.imgdummy.height * 0.72f * this._scaleForBox, this.imgdummy.height * 0.775f * this._scaleForBox);
		uISprite.parentUIObject = this.imgdummy;
		uISprite.positionFromBottomRight(-0.12f, 0.0175f);
		// Each box stacks a place label at 7% from its top, a separator at 30%, a gem icon at
		// 37.5% and the gem amount at 71.5%.
		UITextInstance uITextInstance = this.text1.addTextInstance("5th", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		uITextInstance.color = new Color(1f, 0.7058824f, 0f);
		uITextInstance.parentUIObject = uISprite;
		uITextInstance.positionFromTop(0.07f);
		uITextInstance.parentUIObject = this.imgdummy;
		UISprite uISprite2 = this.Toolkit1.addSprite("Separation line of box.png", 0, 0);
		uISprite2.setSize(uISprite.width, uISprite2.height);
		uISprite2.parentUIObject = uISprite;
		uISprite2.positionFromTop(0.3f);
		uISprite2.parentUIObject = this.imgdummy;
		UISprite uISprite3 = this.Toolkit1.addSprite("Gems.png", 0, 0);
		// Gem icons are shrunk to 35% of their sprite size, and every later box copies this size.
		uISprite3.setSize(uISprite3.width * 0.35f, uISprite3.height * 0.35f);
		uISprite3.parentUIObject = uISprite;
		uISprite3.positionFromTop(0.375f);
		uISprite3.parentUIObject = this.imgdummy;
		UITextInstance uITextInstance2 = this.text1.addTextInstance("100", 0f, 0f, 1f, 0, GlobalScript.creamColor);
		uITextInstance2.parentUIObject = uISprite;
		uITextInstance2.positionFromTop(0.715f);
		uITextInstance2.parentUIObject = this.imgdummy;
		UISprite uISprite4 = this.Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
		uISprite4.setSize(uISprite.width, uISprite.height);
		uISprite4.parentUIObject = this.imgdummy;
		uISprite4.positionFromBottomRight(-0.12f, 0.115f);
		uISprite4.parentUIObject = this.imgdummy;
		UITextInstance uITextInstance3 = this.text1.addTextInstance("4th", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		uITextInstance3.color = new Color(1f, 0.7058824f, 0f);
		uITextInstance3.parentUIObject = uISprite4;
		uITextInstance3.positionFromTop(0.07f);
		uITextInstance3.parentUIObject = this.imgdummy;
		UISprite uISprite5 = this.Toolkit1.addSprite("Separation line of box.png", 0, 0);
		uISprite5.setSize(uISprite.width, uISprite2.height);
		uISprite5.parentUIObject = uISprite4;
		uISprite5.positionFromTop(0.3f);
		uISprite5.parentUIObject = this.imgdummy;
		UISprite uISprite6 = this.Toolkit1.addSprite("Gems.png", 0, 0);
		uISprite6.setSize(uISprite3.width, uISprite3.height);
		uISprite6.parentUIObject = uISprite4;
		uISprite6.positionFromTop(0.375f);
		uISprite6.parentUIObject = this.imgdummy;
		UITextInstance uITextInstance4 = this.text1.addTextInstance("250", 0f, 0f, 1f, 0, GlobalScript.creamColor);
		uITextInstance4.parentUIObject = uISprite4;
		uITextInstance4.positionFromTop(0.715f);
		uITextInstance4.parentUIObject = this.imgdummy;
		UISprite uISprite7 = this.Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
		uISprite7.setSize(uISprite.width, uISprite.height);
		uISprite7.parentUIObject = this.imgdummy;
		uISprite7.positionFromBottomRight(-0.12f, 0.2125f);
		uISprite7.parentUIObject = this.imgdummy;
		UITextInstance uITextInstance5 = this.text1.addTextInstance("3rd", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		uITextInstance5.color = new Color(1f, 0.7058824f, 0f);
		uITextInstance5.parentUIObject = uISprite7;
		uITextInstance5.positionFromTop(0.07f);
		uITextInstance5.parentUIObject = this.imgdummy;
		UISprite uISprite8 = this.Toolkit1.addSprite("Separation line of box.png", 0, 0);
		uISprite8.setSize(uISprite.width, uISprite2.height);
		uISprite8.parentUIObject = uISprite7;
		uISprite8.positionFromTop(0.3f);
		uISprite8.parentUIObject = this.imgdummy;
		UISprite uISprite9 = this.Toolkit1.addSprite("Gems.png", 0, 0);
		uISprite9.setSize(uISprite3.width, uISprite3.height);
		uISprite9.parentUIObject = uISprite7;
		uISprite9.positionFromTop(0.375f);
		uISprite9.parentUIObject = this.imgdummy;
		UITextInstance uITextInstance6 = this.text1.addTextInstance("500", 0f, 0f, 1f, 0, GlobalScript.creamColor);
		uITextInstance6.parentUIObject = uISprite7;
		uITextInstance6.positionFromTop(0.715f);
		uITextInstance6.parentUIObject = this.imgdummy;
		UISprite uISprite10 = this.Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
		uISprite10.setSize(uISprite.width, uISprite.height);
		uISprite10.parentUIObject = this.imgdummy;
		uISprite10.positionFromBottomRight(-0.12f, 0.31f);
		uISprite10.parentUIObject = this.imgdummy;
		UITextInstance uITextInstance7 = this.text1.addTextInstance("2nd", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		uITextInstance7.color = new Color(1f, 0.7058824f, 0f);
		uITextInstance7.parentUIObject = uISprite10;
		uITextInstance7.positionFromTop(0.07f);
		uITextInstance7.parentUIObject = this.imgdummy;
		UISprite uISprite11 = this.Toolkit1.addSprite("Separation line of box.png", 0, 0);
		uISprite11.setSize(uISprite.width, uISprite2.height);
		uISprite11.parentUIObject = uISprite10;
		uISprite11.positionFromTop(0.3f);
		uISprite11.parentUIObject = this.imgdummy;
		UISprite uISprite12 = this.Toolkit1.addSprite("Gems.png", 0, 0);
		uISprite12.setSize(uISprite3.width, uISprite3.height);
		uISprite12.parentUIObject = uISprite10;
		uISprite12.positionFromTop(0.375f);
		uISprite12.parentUIObject = this.imgdummy;
		UITextInstance uITextInstance8 = this.text1.addTextInstance("1,200", 0f, 0f, 1f, 0, GlobalScript.creamColor);
		uITextInstance8.parentUIObject = uISprite10;
		uITextInstance8.positionFromTop(0.715f);
		uITextInstance8.parentUIObject = this.imgdummy;
		UISprite uISprite13 = this.Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
		uISprite13.setSize(uISprite.width, uISprite.height);
		uISprite13.parentUIObject = this.imgdummy;
		uISprite13.positionFromBottomRight(-0.12f, 0.4075f);
		uISprite13.parentUIObject = this.imgdummy;
		UITextInstance uITextInstance9 = this.text1.addTextInstance("1st", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		uITextInstance9.color = new Color(1f, 0.7058824f, 0f);
		uITextInstance9.parentUIObject = uISprite13;
		uITextInstance9.positionFromTop(0.07f);
		uITextInstance9.parentUIObject = this.imgdummy;
		UISprite uISprite14 = this.Toolkit1.addSprite("Separation line of box.png", 0, 0);
		uISprite14.setSize(uISprite.width, uISprite2.height);
		uISprite14.parentUIObject = uISprite13;
		uISprite14.positionFromTop(0.3f);
		uISprite14.parentUIObject = this.imgdummy;
		UISprite uISprite15 = this.Toolkit1.addSprite("Gems.png", 0, 0);
		uISprite15.setSize(uISprite3.width, uISprite3.height);
		uISprite15.parentUIObject = uISprite13;
		uISprite15.positionFromTop(0.375f);
		uISprite15.parentUIObject = this.imgdummy;
		UITextInstance uITextInstance10 = this.text1.addTextInstance("1,500", 0f, 0f, 1f, 0, GlobalScript.creamColor);
		uITextInstance10.parentUIObject = uISprite13;
		uITextInstance10.positionFromTop(0.715f);
		uITextInstance10.parentUIObject = this.imgdummy;
		// Layout changes are batched between beginUpdates and endUpdates.
		this.uiScroll.beginUpdates();
		if (this.parseData.jsonTournamentPlatoon != null)
		{
			// data is an ArrayList of Hashtables, one per legion, read by id, name, score, symbol
			// and members.
			this.tPlatoon = (ArrayList)this.parseData.jsonTournamentPlatoon["data"];
		}
		if (this.parseData.jsonTournamentPlatoon != null && this.tPlatoon.Count > 0)
		{
			// Only entry 0 is built here, and tournament_count becomes 1 so Update continues from
			// entry 1. If entry 0 has id "0", no row is built and the counter stays 0, so Update
			// appends no further rows to this list.
			for (int i = 0; i < 1; i++)
			{
				this.tourPlatoon = (Hashtable)this.tPlatoon[i];
				if (this.tourPlatoon["id"].ToString() != "0")
				{
					UISprite bar = this.Toolkit1.addSprite("Green bar 2.png", 0, 0);
					if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						bar.localScale = new Vector3(1.15f, 1f, 1f);
					}
					this.SetBarSize(bar);
					UITextInstance uITextInstance11 = this.text1.addTextInstance(string.Empty + (i + 1), 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					uITextInstance11.parentUIObject = bar;
					uITextInstance11.positionFromLeft(0.035f);
					UITextInstance uITextInstance12;
					if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						uITextInstance12 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1.1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					}
					else
					{
						uITextInstance12 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					}
					uITextInstance12.color = GlobalScript.creamColor;
					uITextInstance12.parentUIObject = bar;
					if (SceneLoader.DEVICEFACTOR == "_iphone4")
					{
						uITextInstance12.positionFromCenter(0.0735f, 0.05f);
					}
					else
					{
						uITextInstance12.positionFromCenter(0.0735f, 0f);
					}
					UITextInstance uITextInstance13;
					if (this.tourPlatoon["score"].ToString() != "0")
					{
						if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							uITextInstance13 = this.text1.addTextInstance(string.Format("{0:#,#}", int.Parse(this.tourPlatoon["score"].ToString())), 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
						}
						else
						{
							uITextInstance13 = this.text1.addTextInstance(string.Format("{0:#,#}", int.Parse(this.tourPlatoon["score"].ToString())), 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
						}
					}
					else if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						uITextInstance13 = this.text1.addTextInstance("0", 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					}
					else
					{
						uITextInstance13 = this.text1.addTextInstance("0", 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					}
					uITextInstance13.parentUIObject = bar;
					uITextInstance13.positionFromTopRight((bar.height - uITextInstance13.height) / 2f / bar.height, 0.12f);
					UISprite uISprite16 = this.platoonSymbolkit.addSprite(this.tourPlatoon["symbol"].ToString(), 0, 0, 0);
					uISprite16.parentUIObject = bar;
					uISprite16.positionFromTopLeft((bar.height - uISprite16.height) / 2f / bar.height, 0.1f);
					UISprite uISprite17 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
					uISprite17.parentUIObject = bar;
					uISprite17.positionFromLeft(0.09f);
					UITextInstance uITextInstance14 = this.text1.addTextInstance(this.tourPlatoon["members"].ToString() + "/50", 0f, 0f, 0.75f, 0);
					uITextInstance14.color = new Color(1f, 0.7058824f, 0f);
					uITextInstance14.parentUIObject = bar;
					if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						uITextInstance14.scale = new Vector3(1.25f, 1.25f, 1.25f);
						uITextInstance14.positionFromTopLeft(0.66f, 0.18f);
					}
					else if (SceneLoader.DEVICEFACTOR == "_iphone5")
					{
						uITextInstance14.scale = new Vector3(1.25f, 1.25f, 1.3f);
						uITextInstance14.positionFromTopLeft(0.63f, 0.18f);
					}
					else
					{
						uITextInstance14.positionFromTopLeft(0.69f, 0.18f);
					}
					UISprite uISprite18 = this.Toolkit1.addSprite("Medal.png", 0, 0);
					uISprite18.parentUIObject = bar;
					uISprite18.positionFromTopRight((bar.height - uISprite18.height) / 2f / bar.height, 0.065f);
					// userData and the friendslist slot both equal the data index that OnGUI and
					// the profile prefab use.
					bar.userData = i;
					this.friendslist.Add(bar);
					this.uiScroll.addChild(new UISprite[]
					{
						bar
					});
					this.tournament_count = 1;
				}
			}
		}
		this.uiScroll.endUpdates();
		// Fewer than four entries shrink the layout to fit its rows: 3 entries with an 80-pixel
		// tab2 give 3 × 80 × 1.2 = 288 pixels. Otherwise it takes 56% of the background height.
		// tab2 exists here because load_infoPlatoon always creates it.
		if (this.parseData.jsonTournamentPlatoon != null && this.tPlatoon.Count < 4)
		{
			this.uiScroll.setSize(this.leaderBoardBackground.width, (float)this.tPlatoon.Count * this.tab2.height * 1.2f);
		}
		else
		{
			this.uiScroll.setSize(this.leaderBoardBackground.width * 1f, this.leaderBoardBackground.height * 0.56f);
		}
		// On the iPhone device types the height is set to 50% of the background, replacing either
		// result above.
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			this.uiScroll.setSize(this.leaderBoardBackground.width * 1f, this.leaderBoardBackground.height * 0.5f);
			break;
		}
		// Lowers the loading flag and returns touch to the toolkits, which lets OnGUI draw and
		// take taps.
		LeaderBoardParsing.show_loading_icon = false;
		Debug.Log(">> Hiding Loader ..1...");
		this.enableToolkitTouches();
	}
	/// <summary>
	/// Appends the row for tPlatoon[tournament_count]; Update calls it every sixth frame while the
	/// counter is from 1 to Count − 1. An entry whose id is "0" gets a null slot instead of a row
	/// and the counter still advances, so list index, rank number and userData stay equal.
	/// </summary>
	private void load_otherTournament()
	{
		this.tourPlatoon = (Hashtable)this.tPlatoon[this.tournament_count];
		if (this.tourPlatoon["id"].ToString() != "0")
		{
			UISprite bar = this.Toolkit1.addSprite("Green bar 2.png", 0, 0);
			if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				bar.localScale = new Vector3(1.15f, 1f, 1f);
			}
			this.SetBarSize(bar);
			// The rank number is the data index plus one, so a skipped entry leaves a gap in the
			// numbering.
			UITextInstance uITextInstance = this.text1.addTextInstance(string.Empty + (this.tournament_count + 1), 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			uITextInstance.parentUIObject = bar;
			uITextInstance.positionFromLeft(0.035f);
			UITextInstance uITextInstance2;
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				uITextInstance2 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1.1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			}
			else
			{
				uITextInstance2 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			}
			uITextInstance2.color = GlobalScript.creamColor;
			uITextInstance2.parentUIObject = bar;
			if (SceneLoader.DEVICEFACTOR == "_iphone4")
			{
				uITextInstance2.positionFromCenter(0.0735f, 0.05f);
			}
			else
			{
				uITextInstance2.positionFromCenter(0.0735f, 0f);
			}
			UITextInstance uITextInstance3;
			if (this.tourPlatoon["score"].ToString() != "0")
			{
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				{
					uITextInstance3 = this.text1.addTextInstance(string.Format("{0:#,#}", int.Parse(this.tourPlatoon["score"].ToString())), 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
				else
				{
					uITextInstance3 = this.text1.addTextInstance(string.Format("{0:#,#}", int.Parse(this.tourPlatoon["score"].ToString())), 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
			}
			else if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				uITextInstance3 = this.text1.addTextInstance("0", 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			}
			else
			{
				uITextInstance3 = this.text1.addTextInstance("0", 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			}
			uITextInstance3.parentUIObject = bar;
			uITextInstance3.positionFromTopRight((bar.height - uITextInstance3.height) / 2f / bar.height, 0.12f);
			UISprite uISprite = this.platoonSymbolkit.addSprite(this.tourPlatoon["symbol"].ToString(), 0, 0, 0);
			uISprite.parentUIObject = bar;
			uISprite.positionFromTopLeft((bar.height - uISprite.height) / 2f / bar.height, 0.1f);
			UISprite uISprite2 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
			uISprite2.parentUIObject = bar;
			uISprite2.positionFromLeft(0.09f);
			UITextInstance uITextInstance4 = this.text1.addTextInstance(this.tourPlatoon["members"].ToString() + "/50", 0f, 0f, 0.75f, 0);
			uITextInstance4.color = new Color(1f, 0.7058824f, 0f);
			uITextInstance4.parentUIObject = bar;
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				uITextInstance4.scale = new Vector3(1.25f, 1.25f, 1.25f);
				uITextInstance4.positionFromTopLeft(0.66f, 0.18f);
			}
			else if (SceneLoader.DEVICEFACTOR == "_iphone5")
			{
				uITextInstance4.scale = new Vector3(1.25f, 1.25f, 1.3f);
				uITextInstance4.positionFromTopLeft(0.63f, 0.18f);
			}
			else
			{
				uITextInstance4.positionFromTopLeft(0.69f, 0.18f);
			}
			UISprite uISprite3 = this.Toolkit1.addSprite("Medal.png", 0, 0);
			uISprite3.parentUIObject = bar;
			uISprite3.positionFromTopRight((bar.height - uISprite3.height) / 2f / bar.height, 0.065f);
			bar.userData = this.tournament_count;
			this.friendslist.Add(bar);
			this.uiScroll.addChild(new UISprite[]
			{
				bar
			});
			this.tournament_count++;
		}
		else
		{
			// Null slot keeps friendslist aligned with the data index; OnGUI skips it.
			this.friendslist.Add(null);
			this.tournament_count++;
		}
	}
	/// <summary>
	/// Builds tab 2 (all-time legions) the same way as load_Tournament but without reward boxes, in
	/// a taller layout that starts at 12% of the background height instead of 32%.
	/// tournamentClosedShown is left as it is, since this tab has no countdown.
	/// </summary>
	public void load_Tournament2()
	{
		if (this.parseData.jsonAllTimePlatoon != null)
		{
			this.userRank = this.parseData.jsonAllTimePlatoon["rank"].ToString();
		}
		if (this.platoon_my_all == null)
		{
			this.platoon_my_all = this.parseData.myPersonalPlatoon;
		}
		else if (this.platoon_my_all != null)
		{
			this.parseData.myPersonalPlatoon = this.platoon_my_all;
		}
		this.load_infoPlatoon();
		this.friendslist = new List<UISprite>();
		if (this.uiScroll3 != null && this.uiScroll3.hidden)
		{
			this.uiScroll3.hidden = false;
		}
		else
		{
			this.uiScroll3 = new UIScrollableVerticalLayout(this.Toolkit1, (int)(6f * this.deviceFactor));
			this.uiScroll3.setSize(this.leaderBoardBackground.width * 1f, this.leaderBoardBackground.height * 0.76f);
			this.uiScroll3.parentUIObject = this.leaderBoardBackground;
			this.uiScroll3.allowTouchBeganWhenMovedOver = false;
			this.uiScroll3.positionFromTopLeft(0.12f, this.scroll_distance);
		}
		this.uiScroll3.beginUpdates();
		if (this.parseData.jsonAllTimePlatoon != null)
		{
			this.aPlatoon = (ArrayList)this.parseData.jsonAllTimePlatoon["data"];
		}
		// Only entry 0 is built here, and tournament2_count becomes 1 when its id is not "0".
		if (this.parseData.jsonAllTimePlatoon != null && this.aPlatoon.Count > 0)
		{
			for (int i = 0; i < 1; i++)
			{
				this.allPlatoon = (Hashtable)this.aPlatoon[i];
				if (this.allPlatoon["id"].ToString() != "0")
				{
					UISprite bar = this.Toolkit1.addSprite("Green bar 2.png", 0, 0);
					if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						bar.localScale = new Vector3(1.15f, 1f, 1f);
					}
					this.SetBarSize(bar);
					UITextInstance uITextInstance = this.text1.addTextInstance(string.Empty + (i + 1), 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					uITextInstance.parentUIObject = bar;
					uITextInstance.positionFromLeft(0.035f);
					UITextInstance uITextInstance2;
					if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						uITextInstance2 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1.1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					}
					else
					{
						uITextInstance2 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					}
					uITextInstance2.color = GlobalScript.creamColor;
					uITextInstance2.parentUIObject = bar;
					if (SceneLoader.DEVICEFACTOR == "_iphone4")
					{
						uITextInstance2.positionFromCenter(0.0735f, 0.05f);
					}
					else
					{
						uITextInstance2.positionFromCenter(0.0735f, 0f);
					}
					UITextInstance uITextInstance3;
					if (this.allPlatoon["score"].ToString() != "0")
					{
						if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							uITextInstance3 = this.text1.addTextInstance("" + string.Format("{0:#,#}", int.Parse(this.allPlatoon["score"].ToString())), 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
						}
						else
						{
							uITextInstance3 = this.text1.addTextInstance("" + string.Format("{0:#,#}", int.Parse(this.allPlatoon["score"].ToString())), 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
						}
					}
					else if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						uITextInstance3 = this.text1.addTextInstance("0", 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					}
					else
					{
						uITextInstance3 = this.text1.addTextInstance("0", 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					}
					uITextInstance3.parentUIObject = bar;
					uITextInstance3.positionFromTopRight((bar.height - uITextInstance3.height) / 2f / bar.height, 0.12f);
					UISprite uISprite = this.platoonSymbolkit.addSprite(this.allPlatoon["symbol"].ToString(), 0, 0, 0);
					uISprite.parentUIObject = bar;
					uISprite.positionFromTopLeft((bar.height - uISprite.height) / 2f / bar.height, 0.1f);
					UISprite uISprite2 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
					uISprite2.parentUIObject = bar;
					uISprite2.positionFromLeft(0.09f);
					// members is joined as an object here, which gives the same text as ToString.
					UITextInstance uITextInstance4 = this.text1.addTextInstance(this.allPlatoon["members"] + "/50", 0f, 0f, 0.75f, 0);
					uITextInstance4.color = new Color(1f, 0.7058824f, 0f);
					uITextInstance4.parentUIObject = bar;
					if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						uITextInstance4.scale = new Vector3(1.25f, 1.25f, 1.25f);
						uITextInstance4.positionFromTopLeft(0.66f, 0.18f);
					}
					else if (SceneLoader.DEVICEFACTOR == "_iphone5")
					{
						uITextInstance4.scale = new Vector3(1.25f, 1.25f, 1.3f);
						uITextInstance4.positionFromTopLeft(0.63f, 0.18f);
					}
					else
					{
						uITextInstance4.positionFromTopLeft(0.69f, 0.18f);
					}
					UISprite uISprite3 = this.Toolkit1.addSprite("Medal.png", 0, 0);
					uISprite3.parentUIObject = bar;
					uISprite3.positionFromTopRight((bar.height - uISprite3.height) / 2f / bar.height, 0.065f);
					bar.userData = i;
					this.friendslist.Add(bar);
					this.uiScroll3.addChild(new UISprite[]
					{
						bar
					});
					this.tournament2_count = 1;
				}
			}
		}
		this.uiScroll3.endUpdates();
		// Short lists fit their rows as in load_Tournament; otherwise the layout takes 76% of the
		// background height, and the iPhone device types then set 70%.
		if (this.parseData.jsonAllTimePlatoon != null && this.aPlatoon.Count < 4)
		{
			this.uiScroll3.setSize(this.leaderBoardBackground.width, (float)this.aPlatoon.Count * this.tab2.height * 1.2f);
		}
		else
		{
			this.uiScroll3.setSize(this.leaderBoardBackground.width, this.leaderBoardBackground.height * 0.76f);
		}
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			this.uiScroll3.setSize(this.leaderBoardBackground.width * 1f, this.leaderBoardBackground.height * 0.7f);
			break;
		}
		LeaderBoardParsing.show_loading_icon = false;
		Debug.Log(">> Hiding Loader ..3...");
		this.enableToolkitTouches();
	}
	/// <summary>
	/// Appends the next all-time legion row. Unlike load_otherTournament it builds a row for every
	/// entry whatever its id, so this list has no null slots.
	/// </summary>
	private void load_otherTournament2()
	{
		this.allPlatoon = (Hashtable)this.aPlatoon[this.tournament2_count];
		UISprite bar = this.Toolkit1.addSprite("Green bar 2.png", 0, 0);
		if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			bar.localScale = new Vector3(1.15f, 1f, 1f);
		}
		UITextInstance uITextInstance = this.text1.addTextInstance(string.Empty + (this.tournament2_count + 1), 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		uITextInstance.parentUIObject = bar;
		uITextInstance.positionFromLeft(0.035f);
		UITextInstance uITextInstance2;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			uITextInstance2 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1.1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		}
		else
		{
			uITextInstance2 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		}
		uITextInstance2.color = GlobalScript.creamColor;
		uITextInstance2.parentUIObject = bar;
		if (SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			uITextInstance2.positionFromCenter(0.0735f, 0.05f);
		}
		else
		{
			uITextInstance2.positionFromCenter(0.0735f, 0f);
		}
		UITextInstance uITextInstance3;
		if (this.allPlatoon["score"].ToString() != "0")
		{
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				uITextInstance3 = this.text1.addTextInstance("" + string.Format("{0:#,#}", int.Parse(this.allPlatoon["score"].ToString())), 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			}
			else
			{
				uITextInstance3 = this.text1.addTextInstance("" + string.Format("{0:#,#}", int.Parse(this.allPlatoon["score"].ToString())), 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			}
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			uITextInstance3 = this.text1.addTextInstance("0", 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		}
		else
		{
			uITextInstance3 = this.text1.addTextInstance("0", 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		}
		uITextInstance3.parentUIObject = bar;
		uITextInstance3.positionFromTopRight((bar.height - uITextInstance3.height) / 2f / bar.height, 0.12f);
		UISprite uISprite = this.platoonSymbolkit.addSprite(this.allPlatoon["symbol"].ToString(), 0, 0, 0);
		uISprite.parentUIObject = bar;
		uISprite.positionFromTopLeft((bar.height - uISprite.height) / 2f / bar.height, 0.1f);
		UISprite uISprite2 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
		uISprite2.parentUIObject = bar;
		uISprite2.positionFromLeft(0.09f);
		UITextInstance uITextInstance4 = this.text1.addTextInstance(this.allPlatoon["members"] + "/50", 0f, 0f, 0.75f, 0);
		uITextInstance4.color = new Color(1f, 0.7058824f, 0f);
		uITextInstance4.parentUIObject = bar;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			uITextInstance4.scale = new Vector3(1.25f, 1.25f, 1.25f);
			uITextInstance4.positionFromTopLeft(0.66f, 0.18f);
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone5")
		{
			uITextInstance4.scale = new Vector3(1.25f, 1.25f, 1.3f);
			uITextInstance4.positionFromTopLeft(0.63f, 0.18f);
		}
		else
		{
			uITextInstance4.positionFromTopLeft(0.69f, 0.18f);
		}
		UISprite uISprite3 = this.Toolkit1.addSprite("Medal.png", 0, 0);
		uISprite3.parentUIObject = bar;
		uISprite3.positionFromTopRight((bar.height - uISprite3.height) / 2f / bar.height, 0.065f);
		bar.userData = this.tournament2_count;
		this.friendslist.Add(bar);
		this.uiScroll3.addChild(new UISprite[]
		{
			bar
		});
		this.tournament2_count++;
	}
	/// <summary>
	/// Builds tab 1 (tournament players) from jsonTournamentPersonal: the bottom bar from
	/// load_infoPersonal, three reward boxes and the first row. Like load_Tournament it clears the
	/// closed-tournament popup guard.
	/// </summary>
	public void load_Global()
	{
		this.tournamentClosedShown = false;
		if (this.parseData.jsonTournamentPersonal != null)
		{
			this.userRank = this.parseData.jsonTournamentPersonal["rank"].ToString();
		}
		if (this.personal_my_tour == null)
		{
			this.personal_my_tour = this.parseData.myPersonalProfile;
		}
		else if (this.personal_my_tour != null)
		{
			this.parseData.myPersonalProfile = this.personal_my_tour;
		}
		this.load_infoPersonal();
		this.friendslist = new List<UISprite>();
		if (this.uiScroll2 != null && this.uiScroll2.hidden)
		{
			this.uiScroll2.hidden = false;
		}
		else
		{
			this.uiScroll2 = new UIScrollableVerticalLayout(this.Toolkit1, (int)(6f * this.deviceFactor));
			this.uiScroll2.setSize(this.leaderBoardBackground.width * 1f, this.leaderBoardBackground.height * 0.56f);
			this.uiScroll2.parentUIObject = this.leaderBoardBackground;
			this.uiScroll2.allowTouchBeganWhenMovedOver = false;
			this.uiScroll2.positionFromTopLeft(0.32f, this.scroll_distance);
		}
		// Hidden anchor for the player reward boxes, sized and centred like imgdummy;
		// removeChild(imgdummy1) clears every box element.
		this.imgdummy1 = this.Toolkit1.addSprite("Bar_BG.png", 0, 0);
		this.imgdummy1.setSize(this.leaderBoardBackground.width - 25f, this.imgdummy1.height);
		this.imgdummy1.color = new Color(255f, 255f, 255f, 0f);
		this.imgdummy1.parentUIObject = this.leaderBoardBackground;
		this.imgdummy1.positionFromTopLeft(0.108f, (this.leaderBoardBackground.width - this.imgdummy1.width) / 2f / this.leaderBoardBackground.width);
		this.imgdummy1.hidden = true;
		// Three boxes with 1st leftmost, at 0.0175, 0.115 and 0.2125 from the right edge, using a
		// bottom offset of −0.07 instead of the legion boxes' −0.12.
		UISprite uISprite = this.Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
		uISprite.setSize(this.imgdummy1.height * 0.72f * this._scaleForBox, this.imgdummy1.height * 0.775f * this._scaleForBox);
		uISprite.parentUIObject = this.imgdummy1;
		uISprite.positionFromBottomRight(-0.07f, 0.0175f);
		UITextInstance uITextInstance = this.text1.addTextInstance("3rd", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		uITextInstance.color = new Color(1f, 0.7058824f, 0f);
		uITextInstance.parentUIObject = uISprite;
		uITextInstance.positionFromTop(0.07f);
		uITextInstance.parentUIObject = this.imgdummy1;
		UISprite uISprite2 = this.Toolkit1.addSprite("Separation line of box.png", 0, 0);
		uISprite2.setSize(uISprite.width, uISprite2.height);
		uISprite2.parentUIObject = uISprite;
		uISprite2.positionFromTop(0.3f);
		uISprite2.parentUIObject = this.imgdummy1;
		UISprite uISprite3 = this.Toolkit1.addSprite("Gems.png", 0, 0);
		uISprite3.setSize(uISprite3.width * 0.35f, uISprite3.height * 0.35f);
		uISprite3.parentUIObject = uISprite;
		uISprite3.positionFromTop(0.375f);
		uISprite3.parentUIObject = this.imgdummy1;
		UITextInstance uITextInstance2 = this.text1.addTextInstance("50", 0f, 0f, 1f, 0, GlobalScript.creamColor);
		uITextInstance2.parentUIObject = uISprite;
		uITextInstance2.positionFromTop(0.715f);
		uITextInstance2.parentUIObject = this.imgdummy1;
		UISprite uISprite4 = this.Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
		uISprite4.setSize(uISprite.width, uISprite.height);
		uISprite4.parentUIObject = this.imgdummy1;
		uISprite4.positionFromBottomRight(-0.07f, 0.115f);
		uISprite4.parentUIObject = this.imgdummy1;
		UITextInstance uITextInstance3 = this.text1.addTextInstance("2nd", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		uITextInstance3.color = new Color(1f, 0.7058824f, 0f);
		uITextInstance3.parentUIObject = uISprite4;
		uITextInstance3.positionFromTop(0.07f);
		uITextInstance3.parentUIObject = this.imgdummy1;
		UISprite uISprite5 = this.Toolkit1.addSprite("Separation line of box.png", 0, 0);
		uISprite5.setSize(uISprite.width, uISprite2.height);
		uISprite5.parentUIObject = uISprite4;
		uISprite5.positionFromTop(0.3f);
		uISprite5.parentUIObject = this.imgdummy1;
		UISprite uISprite6 = this.Toolkit1.addSprite("Gems.png", 0, 0);
		uISprite6.setSize(uISprite3.width, uISprite3.height);
		uISprite6.parentUIObject = uISprite4;
		uISprite6.positionFromTop(0.375f);
		uISprite6.parentUIObject = this.imgdummy1;
		UITextInstance uITextInstance4 = this.text1.addTextInstance("100", 0f, 0f, 1f, 0, GlobalScript.creamColor);
		uITextInstance4.parentUIObject = uISprite4;
		uITextInstance4.positionFromTop(0.715f);
		uITextInstance4.parentUIObject = this.imgdummy1;
		UISprite uISprite7 = this.Toolkit1.addSprite("shop_icon_bg.jpg", 0, 0);
		uISprite7.setSize(uISprite.width, uISprite.height);
		uISprite7.parentUIObject = this.imgdummy1;
		uISprite7.positionFromBottomRight(-0.07f, 0.2125f);
		uISprite7.parentUIObject = this.imgdummy1;
		UITextInstance uITextInstance5 = this.text1.addTextInstance("1st", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		uITextInstance5.color = new Color(1f, 0.7058824f, 0f);
		uITextInstance5.parentUIObject = uISprite7;
		uITextInstance5.positionFromTop(0.07f);
		uITextInstance5.parentUIObject = this.imgdummy1;
		UISprite uISprite8 = this.Toolkit1.addSprite("Separation line of box.png", 0, 0);
		uISprite8.setSize(uISprite.width, uISprite2.height);
		uISprite8.parentUIObject = uISprite7;
		uISprite8.positionFromTop(0.3f);
		uISprite8.parentUIObject = this.imgdummy1;
		UISprite uISprite9 = this.Toolkit1.addSprite("Gems.png", 0, 0);
		uISprite9.setSize(uISprite3.width, uISprite3.height);
		uISprite9.parentUIObject = uISprite7;
		uISprite9.positionFromTop(0.375f);
		uISprite9.parentUIObject = this.imgdummy1;
		UITextInstance uITextInstance6 = this.text1.addTextInstance("150", 0f, 0f, 1f, 0, GlobalScript.creamColor);
		uITextInstance6.parentUIObject = uISprite7;
		uITextInstance6.positionFromTop(0.715f);
		uITextInstance6.parentUIObject = this.imgdummy1;
		this.uiScroll2.beginUpdates();
		if (this.parseData.jsonTournamentPersonal != null)
		{
			// data is an ArrayList of Hashtables, one per player, read by name, Country, rank,
			// medals and legion.
			this.tPlayer = (ArrayList)this.parseData.jsonTournamentPersonal["data"];
		}
		if (this.parseData.jsonTournamentPersonal != null && this.tPlayer.Count > 0)
		{
			// Only entry 0 is built here. Player entries are built whatever their id, so
			// global_count is 1 whenever the response has entries.
			for (int i = 0; i < 1; i++)
			{
				this.tourPlayer = (Hashtable)this.tPlayer[i];
				UISprite bar = this.Toolkit1.addSprite("Green bar 2.png", 0, 0);
				if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				{
					bar.localScale = new Vector3(1.15f, 1f, 1f);
				}
				this.SetBarSize(bar);
				UITextInstance uITextInstance7 = this.text1.addTextInstance(string.Empty + (i + 1), 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				uITextInstance7.parentUIObject = bar;
				uITextInstance7.positionFromLeft(0.035f);
				UITextInstance uITextInstance8;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				{
					uITextInstance8 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1.1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
				else
				{
					uITextInstance8 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
				uITextInstance8.color = GlobalScript.creamColor;
				uITextInstance8.parentUIObject = bar;
				// Player rows put the hint text at a fixed spot, 54% across the bar.
				uITextInstance8.positionFromTopLeft(0.354f, 0.54f);
				UISprite uISprite10 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
				uISprite10.parentUIObject = bar;
				uISprite10.positionFromLeft(0.09f);
				// Country plus ".png" names the flag. The separators and the insignia box are
				// offset by the flag width as in load_infoPersonal.
				UISprite uISprite11 = this.falgToolkit.addSprite(this.tourPlayer["Country"].ToString() + ".png", 0, 0, 0);
				uISprite11.parentUIObject = bar;
				uISprite11.positionFromTopLeft((bar.height - uISprite11.height) / 2f / bar.height, 0.12f);
				UISprite uISprite12 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
				uISprite12.parentUIObject = bar;
				uISprite12.positionFromLeft(0.15f + uISprite11.width / bar.width);
				UISprite uISprite13 = this.Toolkit1.addSprite("Brown bar.png", 0, 0, 3);
				uISprite13.setSize(0.04f * bar.width + uISprite11.width * 0.8f, bar.height);
				uISprite13.parentUIObject = bar;
				uISprite13.positionFromLeft(0.15f + uISprite11.width / bar.width);
				uISprite13.hidden = true;
				uISprite13.color = Color.clear;
				UISprite uISprite14 = this.Toolkit1.addSprite(PersonelProfile.Load_rank(this.tourPlayer["rank"].ToString()), 0, 0);
				uISprite14.parentUIObject = uISprite13;
				uISprite14.positionCenter();
				uISprite14.parentUIObject = bar;
				UISprite uISprite15 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
				uISprite15.parentUIObject = bar;
				uISprite15.positionFromLeft(0.19f + uISprite11.width * 1.8f / bar.width);
				UITextInstance uITextInstance9;
				if (this.tourPlayer["medals"].ToString() != "0")
				{
					if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						uITextInstance9 = this.text1.addTextInstance("" + string.Format("{0:#,#}", int.Parse(this.tourPlayer["medals"].ToString())), 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					}
					else
					{
						uITextInstance9 = this.text1.addTextInstance("" + string.Format("{0:#,#}", int.Parse(this.tourPlayer["medals"].ToString())), 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					}
				}
				else if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				{
					uITextInstance9 = this.text1.addTextInstance("0", 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
				else
				{
					uITextInstance9 = this.text1.addTextInstance("0", 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
				uITextInstance9.parentUIObject = bar;
				uITextInstance9.positionFromTopRight((bar.height - uITextInstance9.height) / 2f / bar.height, 0.12f);
				UISprite uISprite16 = this.Toolkit1.addSprite("Medal.png", 0, 0);
				uISprite16.parentUIObject = bar;
				uISprite16.positionFromTopRight((bar.height - uISprite16.height) / 2f / bar.height, 0.065f);
				bar.userData = i;
				this.friendslist.Add(bar);
				this.uiScroll2.addChild(new UISprite[]
				{
					bar
				});
				this.global_count = 1;
			}
		}
		this.uiScroll2.endUpdates();
		// Short lists fit their rows; otherwise 56% of the background height, and the iPhone
		// device types then set 50%.
		if (this.parseData.jsonTournamentPersonal != null && this.tPlayer.Count < 4)
		{
			this.uiScroll2.setSize(this.leaderBoardBackground.width, (float)this.tPlayer.Count * this.tab2.height * 1.2f);
		}
		else
		{
			this.uiScroll2.setSize(this.leaderBoardBackground.width * 1f, this.leaderBoardBackground.height * 0.56f);
		}
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			this.uiScroll2.setSize(this.leaderBoardBackground.width * 1f, this.leaderBoardBackground.height * 0.5f);
			break;
		}
		LeaderBoardParsing.show_loading_icon = false;
		Debug.Log(">> Hiding Loader ..2...");
		this.enableToolkitTouches();
	}
	/// <summary>
	/// Appends the row for tPlayer[global_count]; Update calls it while global_count is from 1 to
	/// Count − 1, one row every sixth frame. A 30-entry response takes 29 more calls, 174 frames,
	/// about three seconds at 60 frames per second.
	/// </summary>
	public void load_otherGlobal()
	{
		this.tourPlayer = (Hashtable)this.tPlayer[this.global_count];
		UISprite bar = this.Toolkit1.addSprite("Green bar 2.png", 0, 0);
		if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			bar.localScale = new Vector3(1.15f, 1f, 1f);
		}
		this.SetBarSize(bar);
		UITextInstance uITextInstance = this.text1.addTextInstance(string.Empty + (this.global_count + 1), 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		uITextInstance.parentUIObject = bar;
		uITextInstance.positionFromLeft(0.035f);
		UITextInstance uITextInstance2;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			uITextInstance2 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1.1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		}
		else
		{
			uITextInstance2 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		}
		uITextInstance2.color = GlobalScript.creamColor;
		uITextInstance2.parentUIObject = bar;
		uITextInstance2.positionFromTopLeft(0.354f, 0.54f);
		UISprite uISprite = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
		uISprite.parentUIObject = bar;
		uISprite.positionFromLeft(0.09f);
		UISprite uISprite2 = this.falgToolkit.addSprite(this.tourPlayer["Country"].ToString() + ".png", 0, 0, 0);
		uISprite2.parentUIObject = bar;
		uISprite2.positionFromTopLeft((bar.height - uISprite2.height) / 2f / bar.height, 0.12f);
		UISprite uISprite3 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
		uISprite3.parentUIObject = bar;
		uISprite3.positionFromLeft(0.15f + uISprite2.width / bar.width);
		UISprite uISprite4 = this.Toolkit1.addSprite("Brown bar.png", 0, 0, 3);
		uISprite4.setSize(0.04f * bar.width + uISprite2.width * 0.8f, bar.height);
		uISprite4.parentUIObject = bar;
		uISprite4.positionFromLeft(0.15f + uISprite2.width / bar.width);
		uISprite4.hidden = true;
		uISprite4.color = Color.clear;
		UISprite uISprite5 = this.Toolkit1.addSprite(PersonelProfile.Load_rank(this.tourPlayer["rank"].ToString()), 0, 0);
		uISprite5.parentUIObject = uISprite4;
		uISprite5.positionCenter();
		uISprite5.parentUIObject = bar;
		UISprite uISprite6 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
		uISprite6.parentUIObject = bar;
		uISprite6.positionFromLeft(0.19f + uISprite2.width * 1.8f / bar.width);
		UITextInstance uITextInstance3;
		if (this.tourPlayer["medals"].ToString() != "0")
		{
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				uITextInstance3 = this.text1.addTextInstance("" + string.Format("{0:#,#}", int.Parse(this.tourPlayer["medals"].ToString())), 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			}
			else
			{
				uITextInstance3 = this.text1.addTextInstance("" + string.Format("{0:#,#}", int.Parse(this.tourPlayer["medals"].ToString())), 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			}
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			uITextInstance3 = this.text1.addTextInstance("0", 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		}
		else
		{
			uITextInstance3 = this.text1.addTextInstance("0", 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		}
		uITextInstance3.parentUIObject = bar;
		uITextInstance3.positionFromTopRight((bar.height - uITextInstance3.height) / 2f / bar.height, 0.12f);
		UISprite uISprite7 = this.Toolkit1.addSprite("Medal.png", 0, 0);
		uISprite7.parentUIObject = bar;
		uISprite7.positionFromTopRight((bar.height - uISprite7.height) / 2f / bar.height, 0.065f);
		bar.userData = this.global_count;
		this.friendslist.Add(bar);
		this.uiScroll2.addChild(new UISprite[]
		{
			bar
		});
		this.global_count++;
	}
	/// <summary>
	/// Builds tab 3 (all-time players) the same way as load_Global but without reward boxes. A
	/// layout built here starts at 13% of the background height.
	/// </summary>
	public void load_Global2()
	{
		if (this.parseData.jsonAllTimePersonal != null)
		{
			this.userRank = this.parseData.jsonAllTimePersonal["rank"].ToString();
		}
		if (this.personal_my_all == null)
		{
			this.personal_my_all = this.parseData.myPersonalProfile;
		}
		else if (this.personal_my_all != null)
		{
			this.parseData.myPersonalProfile = this.personal_my_all;
		}
		this.load_infoPersonal();
		this.friendslist = new List<UISprite>();
		if (this.uiScroll4 != null && this.uiScroll4.hidden)
		{
			this.uiScroll4.hidden = false;
		}
		else
		{
			this.uiScroll4 = new UIScrollableVerticalLayout(this.Toolkit1, (int)(6f * this.deviceFactor));
			this.uiScroll4.setSize(this.leaderBoardBackground.width, this.leaderBoardBackground.height * 0.76f);
			this.uiScroll4.parentUIObject = this.leaderBoardBackground;
			this.uiScroll4.allowTouchBeganWhenMovedOver = false;
			this.uiScroll4.positionFromTopLeft(0.13f, this.scroll_distance);
		}
		this.uiScroll4.beginUpdates();
		if (this.parseData.jsonAllTimePersonal != null)
		{
			this.aPlayer = (ArrayList)this.parseData.jsonAllTimePersonal["data"];
		}
		if (this.parseData.jsonAllTimePersonal != null && this.aPlayer.Count > 0)
		{
			for (int i = 0; i < 1; i++)
			{
				this.allPlayer = (Hashtable)this.aPlayer[i];
				UISprite bar = this.Toolkit1.addSprite("Green bar 2.png", 0, 0);
				if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				{
					bar.localScale = new Vector3(1.15f, 1f, 1f);
				}
				this.SetBarSize(bar);
				bar.userData = i;
				UITextInstance uITextInstance = this.text1.addTextInstance(string.Empty + (i + 1), 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				uITextInstance.parentUIObject = bar;
				uITextInstance.positionFromLeft(0.035f);
				UITextInstance uITextInstance2;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				{
					uITextInstance2 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1.1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
				else
				{
					uITextInstance2 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
				uITextInstance2.color = GlobalScript.creamColor;
				uITextInstance2.parentUIObject = bar;
				uITextInstance2.positionFromTopLeft(0.354f, 0.54f);
				UISprite uISprite = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
				uISprite.parentUIObject = bar;
				uISprite.positionFromLeft(0.09f);
				UISprite uISprite2 = this.falgToolkit.addSprite(this.allPlayer["Country"].ToString() + ".png", 0, 0, 0);
				uISprite2.parentUIObject = bar;
				uISprite2.positionFromTopLeft((bar.height - uISprite2.height) / 2f / bar.height, 0.12f);
				UISprite uISprite3 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
				uISprite3.parentUIObject = bar;
				uISprite3.positionFromLeft(0.15f + uISprite2.width / bar.width);
				UISprite uISprite4 = this.Toolkit1.addSprite("Brown bar.png", 0, 0, 3);
				uISprite4.setSize(0.04f * bar.width + uISprite2.width * 0.8f, bar.height);
				uISprite4.parentUIObject = bar;
				uISprite4.positionFromLeft(0.15f + uISprite2.width / bar.width);
				uISprite4.hidden = true;
				uISprite4.color = Color.clear;
				UISprite uISprite5 = this.Toolkit1.addSprite(PersonelProfile.Load_rank(this.allPlayer["rank"].ToString()), 0, 0);
				uISprite5.parentUIObject = uISprite4;
				uISprite5.positionCenter();
				uISprite5.parentUIObject = bar;
				UISprite uISprite6 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
				uISprite6.parentUIObject = bar;
				uISprite6.positionFromLeft(0.19f + uISprite2.width * 1.8f / bar.width);
				UITextInstance uITextInstance3;
				if (this.allPlayer["medals"].ToString() != "0")
				{
					if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						uITextInstance3 = this.text1.addTextInstance("" + string.Format("{0:#,#}", int.Parse(this.allPlayer["medals"].ToString())), 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					}
					else
					{
						uITextInstance3 = this.text1.addTextInstance("" + string.Format("{0:#,#}", int.Parse(this.allPlayer["medals"].ToString())), 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
					}
				}
				else if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				{
					uITextInstance3 = this.text1.addTextInstance("0", 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
				else
				{
					uITextInstance3 = this.text1.addTextInstance("0", 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
				}
				uITextInstance3.parentUIObject = bar;
				uITextInstance3.positionFromTopRight((bar.height - uITextInstance3.height) / 2f / bar.height, 0.12f);
				UISprite uISprite7 = this.Toolkit1.addSprite("Medal.png", 0, 0);
				uISprite7.parentUIObject = bar;
				uISprite7.positionFromTopRight((bar.height - uISprite7.height) / 2f / bar.height, 0.065f);
				this.friendslist.Add(bar);
				this.uiScroll4.addChild(new UISprite[]
				{
					bar
				});
				this.global2_count = 1;
			}
		}
		this.uiScroll4.endUpdates();
		// Short lists fit their rows; otherwise 76% of the background height, and the iPhone
		// device types then set 70%.
		if (this.parseData.jsonAllTimePersonal != null && this.aPlayer.Count < 4)
		{
			this.uiScroll4.setSize(this.leaderBoardBackground.width, (float)this.aPlayer.Count * this.tab2.height * 1.2f);
		}
		else
		{
			this.uiScroll4.setSize(this.leaderBoardBackground.width, this.leaderBoardBackground.height * 0.76f);
		}
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			this.uiScroll4.setSize(this.leaderBoardBackground.width * 1f, this.leaderBoardBackground.height * 0.7f);
			break;
		}
		LeaderBoardParsing.show_loading_icon = false;
		Debug.Log(">> Hiding Loader ..4...");
		this.enableToolkitTouches();
	}
	/// <summary>
	/// Appends the next all-time player row, called by Update the same way as load_otherGlobal.
	/// </summary>
	private void load_otherGlobal2()
	{
		this.allPlayer = (Hashtable)this.aPlayer[this.global2_count];
		UISprite bar = this.Toolkit1.addSprite("Green bar 2.png", 0, 0);
		if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			bar.localScale = new Vector3(1.15f, 1f, 1f);
		}
		this.SetBarSize(bar);
		bar.userData = this.global2_count;
		UITextInstance uITextInstance = this.text1.addTextInstance(string.Empty + (this.global2_count + 1), 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		uITextInstance.parentUIObject = bar;
		uITextInstance.positionFromLeft(0.035f);
		UITextInstance uITextInstance2;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			uITextInstance2 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1.1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		}
		else
		{
			uITextInstance2 = this.text1.addTextInstance("Tap to view details", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		}
		uITextInstance2.color = GlobalScript.creamColor;
		uITextInstance2.parentUIObject = bar;
		uITextInstance2.positionFromTopLeft(0.354f, 0.54f);
		UISprite uISprite = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
		uISprite.parentUIObject = bar;
		uISprite.positionFromLeft(0.09f);
		UISprite uISprite2 = this.falgToolkit.addSprite(this.allPlayer["Country"].ToString() + ".png", 0, 0, 0);
		uISprite2.parentUIObject = bar;
		uISprite2.positionFromTopLeft((bar.height - uISprite2.height) / 2f / bar.height, 0.12f);
		UISprite uISprite3 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
		uISprite3.parentUIObject = bar;
		uISprite3.positionFromLeft(0.15f + uISprite2.width / bar.width);
		UISprite uISprite4 = this.Toolkit1.addSprite("Brown bar.png", 0, 0, 3);
		uISprite4.setSize(0.04f * bar.width + uISprite2.width * 0.8f, bar.height);
		uISprite4.parentUIObject = bar;
		uISprite4.positionFromLeft(0.15f + uISprite2.width / bar.width);
		uISprite4.hidden = true;
		uISprite4.color = Color.clear;
		UISprite uISprite5 = this.Toolkit1.addSprite(PersonelProfile.Load_rank(this.allPlayer["rank"].ToString()), 0, 0);
		uISprite5.parentUIObject = uISprite4;
		uISprite5.positionCenter();
		uISprite5.parentUIObject = bar;
		UISprite uISprite6 = this.Toolkit1.addSprite("Vertical line for bar.png", 0, 0);
		uISprite6.parentUIObject = bar;
		uISprite6.positionFromLeft(0.19f + uISprite2.width * 1.8f / bar.width);
		UITextInstance uITextInstance3;
		if (this.allPlayer["medals"].ToString() != "0")
		{
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				uITextInstance3 = this.text1.addTextInstance("" + string.Format("{0:#,#}", int.Parse(this.allPlayer["medals"].ToString())), 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			}
			else
			{
				uITextInstance3 = this.text1.addTextInstance("" + string.Format("{0:#,#}", int.Parse(this.allPlayer["medals"].ToString())), 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
			}
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			uITextInstance3 = this.text1.addTextInstance("0", 0f, 0f, 1.1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		}
		else
		{
			uITextInstance3 = this.text1.addTextInstance("0", 0f, 0f, 1f, 0, GlobalScript.orangeNameColor, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		}
		uITextInstance3.parentUIObject = bar;
		uITextInstance3.positionFromTopRight((bar.height - uITextInstance3.height) / 2f / bar.height, 0.12f);
		UISprite uISprite7 = this.Toolkit1.addSprite("Medal.png", 0, 0);
		uISprite7.parentUIObject = bar;
		uISprite7.positionFromTopRight((bar.height - uISprite7.height) / 2f / bar.height, 0.065f);
		this.friendslist.Add(bar);
		this.uiScroll4.addChild(new UISprite[]
		{
			bar
		});
		this.global2_count++;
	}
	/// <summary>
	/// Shows a connection-error window 54% × 62% of the screen, centred horizontally, whose OK
	/// button quits the application through buttonPressed.
	/// </summary>
	public void connectionTime_out()
	{
		UISprite uISprite = this.Toolkit1.createBackground("WindowEquip.png", (float)Screen.width * 0.54f, 0.62f * (float)Screen.height, 1);
		uISprite.positionFromTopLeft(0.18f, ((float)Screen.width - uISprite.width) / 2f / (float)Screen.width);
		UITextInstance uITextInstance = this.text3.addTextInstance("CONNECTION  ERROR!", 0f, 0f, 1f, 0, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		uITextInstance.color = GlobalScript.orangeColor;
		uITextInstance.parentUIObject = uISprite;
		uITextInstance.positionFromTop(0.05f);
		UITextInstance uITextInstance2 = this.text3.addTextInstance("Please  connect  to \n interenet  to  proceed.", 0f, 0f, 1f, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		uITextInstance2.parentUIObject = uISprite;
		uITextInstance2.positionFromTop(0.3f);
		// The shadow copy, when there is one, is centred too so it stays under the centred text.
		if (uITextInstance2._Shadow != null)
		{
			uITextInstance2._Shadow.alignMode = UITextAlignMode.Center;
		}
		UIButton uIButton = UIButton.create(this.splashtoolkit, "Swap button.png", "Swap Button.png", 0, 0);
		uIButton.showScaleAnim = true;
		uIButton.parentUIObject = uISprite;
		uIButton.Name = "ok";
		uIButton.onTouchUpInside += new Action<UIButton>(this.buttonPressed);
		uIButton.positionFromBottom(0.05f);
		UITextInstance uITextInstance3 = this.text3.addTextInstance("OK", 0f, 0f, 1.5f, -1, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top);
		uITextInstance3.parentUIObject = uIButton;
		uITextInstance3.positionCenter();
		uITextInstance3.color = new Color(0f, 0f, 0f, 255f);
	}
	/// <summary>
	/// Handler of the connection-error OK button: quits the application.
	/// </summary>
	private void buttonPressed(UIButton sender)
	{
		Application.Quit();
	}
	/// <summary>
	/// Each frame it ticks the countdown, restores layout spacing, appends list rows, and acts on a
	/// static load_leaderboard request.
	/// </summary>
	private void Update()
	{
		// Ticks once per change of the wall-clock second, so a frame gap longer than a second
		// still counts as a single tick. Units borrow like a clock: 1 D 0 H 0 M 0 S becomes 0 D 23
		// H 59 M 59 S. Ticking stops once all four units are zero or less.
		if (DateTime.Now.Second != this.mysec)
		{
			this.mysec = DateTime.Now.Second;
			if (this.parseData.day > 0f || this.parseData.hrs > 0f || this.parseData.min > 0f || this.parseData.sec > 0f)
			{
				this.parseData.sec -= 1f;
			}
			if (this.parseData.sec < 0f)
			{
				this.parseData.min -= 1f;
				this.parseData.sec = 59f;
			}
			if (this.parseData.min < 0f)
			{
				this.parseData.hrs -= 1f;
				this.parseData.min = 59f;
			}
			if (this.parseData.hrs < 0f)
			{
				this.parseData.day -= 1f;
				this.parseData.hrs = 23f;
			}
		}
		this.counter++;
		// Spacing is set back to 6 × deviceFactor pixels (12 on _ipad3) whenever it differs.
		if (this.uiScroll != null && this.uiScroll.spacing != (int)(6f * this.deviceFactor))
		{
			this.uiScroll.spacing = (int)(6f * this.deviceFactor);
		}
		if (this.uiScroll2 != null && this.uiScroll2.spacing != (int)(6f * this.deviceFactor))
		{
			this.uiScroll2.spacing = (int)(6f * this.deviceFactor);
		}
		if (this.uiScroll3 != null && this.uiScroll3.spacing != (int)(6f * this.deviceFactor))
		{
			this.uiScroll3.spacing = (int)(6f * this.deviceFactor);
		}
		if (this.uiScroll4 != null && this.uiScroll4.spacing != (int)(6f * this.deviceFactor))
		{
			this.uiScroll4.spacing = (int)(6f * this.deviceFactor);
		}
		// Every sixth frame one row is appended, to the first list in this order whose counter is
		// at least 1 and below its data count. The counter test comes first, so a data array that
		// is still null is never read.
		if (this.counter % 6 == 0)
		{
			this.counter = 0;
			if (this.tournament_count >= 1 && this.tournament_count < this.tPlatoon.Count)
			{
				this.load_otherTournament();
			}
			else if (this.tournament2_count >= 1 && this.tournament2_count < this.aPlatoon.Count)
			{
				this.load_otherTournament2();
			}
			else if (this.global_count >= 1 && this.global_count < this.tPlayer.Count)
			{
				this.load_otherGlobal();
			}
			else if (this.global2_count >= 1 && this.global2_count < this.aPlayer.Count)
			{
				this.load_otherGlobal2();
			}
		}
		// load_leaderboard 1 to 4 asks for tab 0 to 3 to be rebuilt, much as a lower-panel press
		// does. The request and both profile flags are then cleared so it runs only once.
		if (myNewLeaderBoard.load_leaderboard == 1)
		{
			if (this.uiScroll2 != null && !this.uiScroll2.hidden)
			{
				this.removeChild(this.imgdummy1);
			}
			if (this.tab2 != null)
			{
				this.removeChild(this.tab2);
			}
			this.removeChilds(this.uiScroll2);
			this.removeChilds(this.uiScroll3);
			this.removeChilds(this.uiScroll4);
			if (this.parseData.jsonTournamentPlatoon != null)
			{
				this.load_Tournament();
			}
			else
			{
				this.parseData.jsonTournamentPlatoon = null;
				this.parseData.load_detail_number = 0;
				this.parseData.load_data();
			}
			this.global_Tab = 0;
			myNewLeaderBoard.load_leaderboard = 0;
			myNewLeaderBoard.personal_loaded = 0;
			myNewLeaderBoard.Platoon_loaded = 0;
		}
		// For tab 1 the list is rebuilt only when the response is already cached; no fetch is
		// started.
		if (myNewLeaderBoard.load_leaderboard == 2)
		{
			if (this.uiScroll != null && !this.uiScroll.hidden)
			{
				this.removeChild(this.imgdummy);
			}
			if (this.tab2 != null)
			{
				this.removeChild(this.tab2);
			}
			this.removeChilds(this.uiScroll);
			this.removeChilds(this.uiScroll4);
			this.removeChilds(this.uiScroll3);
			if (this.parseData.jsonTournamentPersonal != null)
			{
				this.load_Global();
			}
			this.global_Tab = 1;
			myNewLeaderBoard.load_leaderboard = 0;
			myNewLeaderBoard.personal_loaded = 0;
			myNewLeaderBoard.Platoon_loaded = 0;
		}
		if (myNewLeaderBoard.load_leaderboard == 3)
		{
			if (this.uiScroll2 != null && !this.uiScroll2.hidden)
			{
				this.removeChild(this.imgdummy1);
			}
			if (this.uiScroll != null && !this.uiScroll.hidden)
			{
				this.removeChild(this.imgdummy);
			}
			if (this.tab2 != null)
			{
				this.removeChild(this.tab2);
			}
			this.removeChilds(this.uiScroll2);
			this.removeChilds(this.uiScroll);
			this.removeChilds(this.uiScroll4);
			if (this.parseData.jsonAllTimePlatoon != null)
			{
				this.load_Tournament2();
			}
			else
			{
				this.parseData.jsonAllTimePlatoon = null;
				this.parseData.load_detail_number = 2;
				this.parseData.load_data();
			}
			this.global_Tab = 2;
			myNewLeaderBoard.load_leaderboard = 0;
			myNewLeaderBoard.personal_loaded = 0;
			myNewLeaderBoard.Platoon_loaded = 0;
		}
		if (myNewLeaderBoard.load_leaderboard == 4)
		{
			if (this.uiScroll2 != null && !this.uiScroll2.hidden)
			{
				this.removeChild(this.imgdummy1);
			}
			if (this.uiScroll != null && !this.uiScroll.hidden)
			{
				this.removeChild(this.imgdummy);
			}
			if (this.tab2 != null)
			{
				this.removeChild(this.tab2);
			}
			this.removeChilds(this.uiScroll);
			this.removeChilds(this.uiScroll2);
			this.removeChilds(this.uiScroll3);
			if (this.parseData.jsonAllTimePersonal != null)
			{
				this.load_Global2();
			}
			else
			{
				this.parseData.jsonAllTimePersonal = null;
				this.parseData.load_detail_number = 3;
				this.parseData.load_data();
			}
			this.global_Tab = 3;
			myNewLeaderBoard.load_leaderboard = 0;
			myNewLeaderBoard.personal_loaded = 0;
			myNewLeaderBoard.Platoon_loaded = 0;
		}
	}
	/// <summary>
	/// Back button handler; only userData 0, which Start sets on the button, leads to backPressed.
	/// </summary>
	private void backButtonPressed(UIButton sender)
	{
		int buttonId = (int)sender.userData;
		if (buttonId == 0)
		{
			this.backPressed();
		}
	}
	private void SetBarSize(UISprite sp)
	{
	}
	/// <summary>
	/// Hands touch handling of all five toolkits to outside control. OnGUI checks Toolkit1's flag
	/// and draws nothing while it is set.
	/// </summary>
	public void disableToolkitTouches()
	{
		this.Toolkit1.useOutsideTouchControl = true;
		this.falgToolkit.useOutsideTouchControl = true;
		this.splashtoolkit.useOutsideTouchControl = true;
		this.textToolkit.useOutsideTouchControl = true;
		this.platoonSymbolkit.useOutsideTouchControl = true;
	}
	/// <summary>
	/// Returns touch handling to the five toolkits. Each load method calls this once its list is
	/// built, and backPressed calls it when leaving.
	/// </summary>
	public void enableToolkitTouches()
	{
		this.Toolkit1.useOutsideTouchControl = false;
		this.falgToolkit.useOutsideTouchControl = false;
		this.splashtoolkit.useOutsideTouchControl = false;
		this.textToolkit.useOutsideTouchControl = false;
		this.platoonSymbolkit.useOutsideTouchControl = false;
	}
}
