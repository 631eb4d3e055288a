/*
 * Builds and runs a store screen with six categories: a paging strip of category buttons along the
 * bottom, a stats panel of comparison bars, three item-name panels, a battle-pack contents panel,
 * page dots and one purchase button whose state decides what a tap does. Start creates every
 * widget once, parks the panels thousands of units off-screen and hides the object;
 * hideGameObject(false) later simulates a tap on the current category. A category change goes
 * through setArrows, which rebuilds the bars, dots and item data, while arrows and swipes step the
 * showcase index through moveInDirection and refreshCurrentItemData. The static
 * StoreItemProperties.currentItem picks the category, and StoreItemsReferences holds each
 * category's showcase index, which nearly every method reads. A purchase charges Cash or Coin,
 * records the item, equips it through refreshButtonStatus, logs analytics and saves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using Firebase.Analytics;

public class StoreItemsLanlerio : StoreItemProperties
{
	/// <summary>
	/// Number of category buttons in the bottom strip; scrollEnded and arrowButtonPressed also use
	/// it as the wrap length for scroll page numbers.
	/// </summary>
	private int totalItems = 6;

	/// <summary>
	/// Number of stat frames, labels and progress-bar triples that createWindow builds; it also
	/// sizes the stat arrays allocated in Start.
	/// </summary>
	private int totalbars = 5;

	/// <summary>
	/// One difference label per stat frame, filled by UpdateOtherBars with a signed value such as
	/// "+50" in green or a negative one in red. createWindow reallocates the array, which replaces
	/// anything assigned in the inspector.
	/// </summary>
	public UITextInstance[] changeInValue;

	/// <summary>
	/// Fully transparent container sprites, one per stat. Each parents its name, value, difference
	/// label, bar background and three bars, and RefreshProgressBars puts only the current
	/// category's range into hStats.
	/// </summary>
	public UISprite[] frameBars;

	/// <summary>
	/// Set in Start and cleared in OnDestroy, so other scripts reach the live screen through this
	/// static.
	/// </summary>
	public static StoreItemsLanlerio instance;

	/// <summary>
	/// Bottom paging strip. scrollButtonPressed and scrollEnded map its page index to a category.
	/// </summary>
	private UIScrollableHorizontalLayout hScroll;

	/// <summary>
	/// Highlighted category button. It is kept disabled so a second tap on it does nothing, and
	/// setArrows enables it again when another button takes its place.
	/// </summary>
	private UIButton selectedButton;

	private UIButton[] lowerButtons;

	private UIButton leftArrow;

	private UIButton rightArrow;

	public UIToolkit buttonToolkit;

	public UIToolkit textToolkit;

	public UIToolkit commonToolkit;

	public UIToolkit offersToolkit;

	private UIButton leftbutton;

	private UIButton rightbutton;

	private UIButton cashbutton;

	/// <summary>
	/// Bottom offset of the purchase button, chosen per device in Start. priceY is added to it to
	/// place the discount panel above the button.
	/// </summary>
	private float cashButtonY;

	private float priceY;

	/// <summary>
	/// Icon sprite names, loaded as name plus ".png" for each category button in index order.
	/// </summary>
	private string[] lowerbuttonnames = new string[] {
		"Bow",
		"Armour Shop",
		"Spear",
		"Catapult",
		"Battle pack",
		"Squads"
	};

	/// <summary>
	/// Labels drawn on the category buttons, in the order of category indices 0 to 5.
	/// </summary>
	private string[] lowerbuttontexts = new string[] {
		"BOWS",
		"ARMOURS",
		"SPEARS",
		"CATAPULTS",
		"BATTLE PACKS",
		"SQUAD"
	};

	private CameraTargets[] camtargets = new CameraTargets[] {
		CameraTargets.Gun,
		CameraTargets.Sniper,
		CameraTargets.Launcher,
		CameraTargets.AirSupport,
		CameraTargets.Ammunition,
		CameraTargets.MedicalAid,
		CameraTargets.Combo
	};
	/// <summary>
	/// Category label that refreshGunTankSharedItem copies into guntext, indexed by
	/// StoreItemProperties.currentItem.
	/// </summary>
	private string[] itemtypes = new string[] {
		"BOW",
		"ARMOUR",
		"SPEAR",
		"CATAPULT",
		"COMBO",
		"SQUAD"
	};
	private string[] dronenames = new string[] {
		"Eagle Eye",
		"Dragon Scan"
	};

	/// <summary>
	/// Indexed by showcase index in category 4. refreshAmmunitionItem shows this name, and
	/// ammocount and ammoprices at the same index give the pack quantity and gem price: index 1
	/// sells 10 for 45.
	/// </summary>
	private string[] ammonames = new string[] {
		"Elixir",
		"Elixir",
		"Divine strike",
		"Divine strike",
		"Combo1",
		"Combo2"
	};

	private string[] armornames = new string[] {
		"Black Hawk",
		"BPV B9715",
		"MTJ 4718",
		"M4 Medic Pack",
		"IFAK 3"
	};

	private string[] dronedescription = new string[] {
		"You can kill all the enemies\nin sight, in one go with\nthis air strike.",
		"These 20 air strikes can\nturn to be your biggest\nsupport in the battlefield."
	};

	private string[] ammodescription = new string[] {
		"Equip your rocket Launcher\nwith these missiles to\nknock down enemy's\nhelicopter.",
		"Equip your rocket Launcher\nwith these missiles to\nknock down enemy's\nhelicopter.",
		"Equip yourself with these\npowerful grenades for\nmulti kill.",
		"Equip yourself with these\npowerful grenades for\nmulti kill."
	};

	private string[] armordescription = new string[] {
		"For victory, defense is as\nimportant as offence. This\narmour will protect you\nfrom enemy bullets.",
		"Right armour is important\nfor your victory. This\nstrong armour will guard you\nfrom enemy firing.",
		"In battle grounds, your\nguards sometime mark your\nvictory. This extra strong\narmour will help you face\nyour toughest enemies.",
		"This medipack will help you\nheal your wounds and regain\nhealth.",
		"The more the better! This\nmedipack will help you heal\nyour wounds and regain\nhealth."
	};

	private int[] armorprices = new int[] {
		200,
		350,
		600,
		8,
		70
	};

	private int[] armorhealth = new int[] {
		100,
		200,
		500,
		2,
		20
	};

	private int[] droneprices = new int[] {
		10,
		90
	};

	private int[] dronecount = new int[] {
		2,
		20
	};

	private int[] ammoprices = new int[] {
		10,
		45,
		10,
		45,
		15,
		60
	};

	private int[] ammocount = new int[] {
		2,
		10,
		2,
		10,
		2,
		10
	};

	/// <summary>
	/// Gem price of each battle pack, indexed by showcase index minus 4, like the comboitem tables
	/// below; refreshComboItem reads them.
	/// </summary>
	private int[] comboprice = new int[] {
		15,
		60,
		700,
		20,
		70,
		1350,
		1800
	};

	/// <summary>
	/// Names and amounts for the first two battle-pack frames, read at showcase index minus 4.
	/// Index 4 shows "Elixir" with "2" and "Divine strike" with "2".
	/// </summary>
	private string[] comboitemlist1 = new string[] {
		"Elixir",
		"Elixir",
		"MTJ-4718",
		"Grenades",
		"Grenades",
		"DESTRUCTOR",
		"ANNHILATOR"
	};

	private string[] comboitemvalue1 = new string[] {
		"2",
		"10",
		"500",
		"5",
		"20",
		" ",
		" "
	};

	private string[] comboitemlist2 = new string[] {
		"Divine strike",
		"Divine strike",
		"Medic Pack",
		"Rockets",
		"Rockets",
		"Rockets",
		"Rockets"
	};

	private string[] comboitemvalue2 = new string[] {
		"2",
		"10",
		"15",
		"5",
		"20",
		"200",
		"200"
	};

	private string[] comboitemlist3 = new string[] {
		"Air Support",
		"Air Support",
		"Air Support",
		" ",
		" ",
		" ",
		" "
	};

	private string[] comboitemvalue3 = new string[] {
		"2",
		"5",
		"15",
		" ",
		" ",
		" ",
		" "
	};

	private string[] combodescription = new string[] {
		"This combo pack includes\nBLACKHAWK 3ST - 100 \n+ 2 MEDIC PACK and\n2 AIR SUPPORT.",
		"This combo pack includes\nBPV B9715 - 200\n+ 5 MEDIC PACK and\n5 AIR SUPPORT.",
		"This combo pack includes\nMTJ-4718 - 500\n+ 15 MEDIC PACK and\n15 AIR SUPPORT.",
		"This combo pack includes\n5 GRENADES and\n5 ROCKETS.",
		"This combo pack includes\n20 GRENADES and\n20 ROCKETS.",
		"This combo pack includes\nDESTRUCTOR and\n200 ROCKETS.",
		"This combo pack includes\nANNHILATOR and\n200 ROCKETS."
	};
	private CameraTargets currentcamtarget;

	/// <summary>
	/// One slot per stat, pointing at the green or red bar that UpdateOtherBars last unhid for it.
	/// Equal values leave the slot as it was.
	/// </summary>
	private UIProgressBar[] currentbars;

	/// <summary>
	/// Holds the white page dots. Its spacing uses integer division, so a screen 1024 pixels wide
	/// gives 8 and one 2048 wide gives 4.
	/// </summary>
	private UIHorizontalLayout dotsLayout;

	/// <summary>
	/// The equipped item's stat fractions of the category maximum and its raw values, both filled
	/// by UpdateOtherBars. Fractions below 0.01 are raised to 0.01.
	/// </summary>
	private float[] tempvaluesEquiped;

	private float[] currentEquipedShipData;

	/// <summary>
	/// The shown item's fraction, raw value and maximum for each stat. refreshGunTankSharedItem
	/// fills them and passes them to UpdateOtherBars as its three arguments.
	/// </summary>
	private float[] tempvaluesNew;

	private float[] currentShipDataNew;

	private float[] maxValuesNew;

	/// <summary>
	/// Three fonts created in Start. text3 carries most labels, text1 the category names, item type
	/// and the lock alert, and text2 only the difference labels on devices outside the four phone
	/// factors.
	/// </summary>
	private UIText text1;

	private UIText text2;

	private UIText text3;

	/// <summary>
	/// Layout that holds the visible stat frames inside the stats window; RefreshProgressBars
	/// rebuilds its children and spacing for each category.
	/// </summary>
	private UIHorizontalLayout hStats;

	private UITextInstance[] lowerButtonText;

	/// <summary>
	/// Parent of hStats. It is read before the rebuild and assigned again afterwards, so the
	/// resized layout stays attached to the stats window.
	/// </summary>
	private UIObject hstatsBg;

	public GUIText whitedots;

	public GUIText greydot;

	/// <summary>
	/// Resting local position of the stats window, recorded in createWindow before the window moves
	/// 3000 units right. window3 also slides back to this spot.
	/// </summary>
	private Vector3 windowPos;

	/// <summary>
	/// Resting position of the first name panel, recorded in createItemNameWindow. All three name
	/// panels are parked 3000 units left of it and slide back to it.
	/// </summary>
	private Vector3 nameWindowPos;

	/// <summary>
	/// Resting position of the purchase button, recorded in Start before the button is pushed off
	/// to the right.
	/// </summary>
	private Vector3 upgradePos;

	private UISprite window;

    private UISprite window2;

    private UISprite window3;

	private UISprite cashcoinicon;

	/// <summary>
	/// Three name panels. namewindow serves the stat-based categories, namewindow2 serves category
	/// 4 below showcase index 4, and namewindow3 serves the battle packs at index 4 and above.
	/// </summary>
	private UISprite namewindow;

    private UISprite namewindow2;

    private UISprite namewindow3;

	private UISprite windowArmour;

	private UISprite windowCata;

	private UISprite gemcoinicon;

	/// <summary>
	/// Natural size of the coin icon before Start shrinks it. refreshButtonStatus sizes either icon
	/// from these values, so repeated refreshes do not shrink it further.
	/// </summary>
	private float coinWidth;

	private float coinHeight;

	/// <summary>
	/// Panel above the purchase button that shows the undiscounted price. It is visible only while
	/// updateWeaponOffers finds a matching offer.
	/// </summary>
	private UISprite discountOffer;

	private UISprite redLine;

    private UITextInstance gunname;

    private UITextInstance gunname2;

    private UITextInstance gunname3;

    private UITextInstance coinstext;

    private UITextInstance upgradetext;

    private UITextInstance description2;

    private UITextInstance description3;

    private UITextInstance statstext2_1;

    private UITextInstance statstext2_2;

    private UITextInstance valuetext2_1;

    private UITextInstance valuetext2_2;

    private UITextInstance originalPrice;

    private UITextInstance originalValue;

	/// <summary>
	/// Labels for each battle-pack frame. The _1 rows hold the item name and amount, and the _2
	/// rows hold "In Hand" and the current stock.
	/// </summary>
	private UITextInstance[] statstext3_1;

    private UITextInstance[] statstext3_2;

    private UITextInstance[] valuetext3_1;

    private UITextInstance[] valuetext3_2;

    private UITextInstance guncounttext;

	private UITextInstance guntext;

	/// <summary>
	/// Vertical offset of the bars inside each frame, set per device in Start.
	/// </summary>
	private float barPosFactorY;

	/// <summary>
	/// Battle-pack layout and its five frames by index: item frames at 0 to 2 and "+" frames at 3
	/// and 4.
	/// </summary>
	private UIHorizontalLayout window3HLayout;

	private UISprite[] window3FrameBars;

	/// <summary>
	/// First stat index and number of stats shown for the current category, set by
	/// RefreshProgressBars. Every stat loop runs from numberTostart to numberTostart +
	/// numberOfBarsToDraw. Because they start at 0 and 5, createWindow puts every frame into
	/// hStats.
	/// </summary>
	private int numberTostart;

	private int numberOfBarsToDraw = 5;

	/// <summary>
	/// Last difference computed by UpdateOtherBars; only that method's loop reads it.
	/// </summary>
	private float diff;

	/// <summary>
	/// Offer target that updateWeaponOffers caches from GlobalScript.wptp and GlobalScript.itNo.
	/// </summary>
	private int weapontype;

	private int weaponNumber;

	private int totalDots;

	private int dotwidth;

	private int totaldotswidth;

	/// <summary>
	/// Pool of ten dot sprites that refreshWhiteDots creates on first use and then reuses.
	/// </summary>
	private List<UISprite> whiteDotSprite = new List<UISprite>();

	/// <summary>
	/// A single grey marker that is moved onto the white dot of the current showcase index.
	/// </summary>
	private UISprite grayDotimage;

	/// <summary>
	/// Set when a purchase or equip tap is handled, so the next Equipped refresh in
	/// refreshButtonStatus actually equips the item; that refresh clears it.
	/// </summary>
	private bool _purchaseMade;

	/// <summary>
	/// Button of the category that setArrows last selected, found through its label's parent.
	/// </summary>
	private UIButton _sender;

	/// <summary>
	/// Running slide-in animations, kept so the next refresh can stop them before starting new
	/// ones.
	/// </summary>
	private UIAnimation windowAnim;

	private UIAnimation nameWindowAnim;

	/// <summary>
	/// Counting sound for scoreAnim, loaded once from Resources; animaudio is the AudioSource on
	/// this object, added when first needed.
	/// </summary>
	private AudioClip animsound;

	private AudioSource animaudio;

	/// <summary>
	/// Frames elapsed in the current scoreAnim; the sound is replayed only during the first 50.
	/// </summary>
	private int animSoundCount;

	/// <summary>
	/// Last category passed to setArrows. The value -1 makes the next call redraw even if the
	/// category is unchanged.
	/// </summary>
	private int tempItemState = -1;

	public AudioClip sound;

    //Generic values
    private float barScaleFactor = 1;
    /// <summary>
    /// createWindow reads the bar height scale and the left-offset factor while building the bars.
    /// Start calls createWindow before its device switch assigns them, so the bars are built with
    /// the initial 1 and 1, and with barPosFactorY at 0.
    /// </summary>
    private float barPosFactorX = 1;

    void Start()
	{
		base.Start();
		// Stat arrays are sized by totalbars (5) and button arrays by totalItems (6). They must
		// exist before createWindow and the category loop fill them.
		currentEquipedShipData = new float[this.totalbars];
		tempvaluesEquiped = new float[this.totalbars];
		lowerButtons = new UIButton[this.totalItems];
		currentbars = new UIProgressBar[this.totalbars];
		dotsLayout = new UIHorizontalLayout(8192 / Screen.width);
		tempvaluesNew = new float[this.totalbars];
		currentShipDataNew = new float[this.totalbars];
		maxValuesNew = new float[this.totalbars];
		instance = this;
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text2 = new UIText(textToolkit, "Tall_24", "Tall_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
		text2.letterGapControl = 1.2f;
		// The four phone device factors get wider letter gaps. The same four-way test picks larger
		// text scales throughout this class.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			text3.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
		}
		// createWindow must run first, because createWindow3 takes its size from the finished
		// stats window.
		createWindow();
		createWindow3(window.width, window.height);

		// Name panel size and bottom offset per device. Phones scale a fixed design size by screen
		// height: an Iphone 640 pixels tall gets 256 by 99.84, and at 1280 it gets 512 by 199.68.
		// The starting values apply only to device types the switch does not list.
		float barwidth = Screen.width;
		float baryheight = Screen.height * 0.13f;
		float barposy = 0.115f;

		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.IpadRetina:
		case DeviceResolutionType.Ipad:
			barwidth = Screen.width / 4;
			baryheight = Screen.height * 0.13f;
			barposy = 0.165f;

            barScaleFactor = 0.9f;
            barPosFactorX = 1;
            barPosFactorY = 0.009f;

            break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
			barwidth = 256f * (Screen.height / 640f);
			baryheight = 99.84f * (Screen.height / 640f);
			barposy = 0.205f;

            barScaleFactor = 0.9f;
            barPosFactorX = 0.6f;
            barPosFactorY = 0.009f;
            break;
			case DeviceResolutionType.Iphone6:
			barwidth = 300f * (Screen.height / 750f);
			baryheight = 117f * (Screen.height / 750f);
			barposy = 0.205f;

            barScaleFactor = 0.87f;
            barPosFactorX = 0.6f;
            barPosFactorY = 0.009f;
            break;
			case DeviceResolutionType.Iphone6p:
			barwidth = 432f * (Screen.height / 1080f);
			baryheight = 168.48f * (Screen.height / 1080f);
			barposy = 0.205f;

            barScaleFactor = 0.87f;
            barPosFactorX = 0.6f;
            barPosFactorY = 0.009f;
            break;
		}
		// The ammo panel is 20% wider than the other two, and all three share the same bottom
		// offset.
		createItemNameWindow(barwidth,baryheight,barposy);
		createItemNameWindow2(barwidth*1.2f ,baryheight,barposy);
		createItemNameWindow3(barwidth,baryheight,barposy);
		// Button offset and the gap above it for the discount panel. iPad types place the panel at
		// 0.18 + 0.14 = 0.32 from the bottom.
		cashButtonY = 0.16f;
		priceY = 0.14f;

		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.IpadRetina:
		case DeviceResolutionType.Ipad:
			cashButtonY = 0.18f;
			break;
		case DeviceResolutionType.Iphone:
			cashButtonY = 0.19f;
			priceY = 0.15f;
			break;
		case DeviceResolutionType.IphoneWide:
			case DeviceResolutionType.Iphone6:
			case DeviceResolutionType.Iphone6p:
			cashButtonY = 0.19f;
			priceY = 0.158f;
			break;
		}

		// The discount panel and its two labels are created hidden; updateWeaponOffers shows them
		// and fills originalValue.
		discountOffer = offersToolkit.addSprite("Dark_blue.png", 0, 0);
		discountOffer.localScale = new Vector3(16f, 6f, 16f);
		discountOffer.positionFromBottomRight(cashButtonY + priceY, 0.03f);
		originalPrice = text3.addTextInstance("ORIGINAL PRICE", 0f, 0f, 1f, 0, GlobalScript.creamColor);
		originalPrice.parentUIObject = discountOffer;
		originalPrice.positionFromTopLeft(0.1f, 0.1f);
		originalValue = text3.addTextInstance("100", 0f, 0f, 1f, 0, GlobalScript.darkgreyColor);
		originalValue.parentUIObject = discountOffer;
		originalValue.positionFromTopLeft(0.5f, 0.48f);
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Iphone:
			discountOffer.localScale = new Vector3(16f, 5f, 16f);
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			discountOffer.localScale = new Vector3(16f, 4.2f, 16f);
			originalValue.positionFromTopLeft(0.55f, 0.48f);
			break;
		}
		discountOffer.hidden = true;
		originalPrice.hidden = true;
		originalValue.hidden = true;
		// The purchase button starts in the Purchase state. refreshButtonStatus rewrites userData
		// on every call, and upgradeButtonPressed branches on it.
		cashbutton = UIButton.create(buttonToolkit, "Upgrade button.png", "Upgrade button.png", 0, 0);
		cashbutton.showScaleAnim = true;
		cashbutton.setSize(cashbutton.width * 1.0f, cashbutton.height * 1.0f);
		cashbutton.positionFromBottomRight(cashButtonY, 0.02f);
		cashbutton.onTouchUpInside += new Action<UIButton>(upgradeButtonPressed);
		cashbutton.userData = ButtonPurchaseStatus.Purchase;
		cashbutton.touchDownSound = sound;
		// The coin icon's natural size is stored before it is shrunk to 35% and attached to the
		// button. The gem icon copies the shrunk size.
		cashcoinicon = commonToolkit.addSprite("Coins icon.png", 0, 0, -2);
		coinWidth = cashcoinicon.width;
		coinHeight = cashcoinicon.height;
		cashcoinicon.setSize(cashcoinicon.width * 0.35f, cashcoinicon.height * 0.35f);
		cashcoinicon.parentUIObject = cashbutton;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			cashcoinicon.positionFromLeft(0.1f, 0.15f);
		}
		else {
			cashcoinicon.positionFromLeft(0.0f, 0.15f);
		}
		gemcoinicon = commonToolkit.addSprite("Gem icon.png", 0, 0, -2);
		gemcoinicon.setSize(cashcoinicon.width, cashcoinicon.height);
		gemcoinicon.parentUIObject = cashbutton;
		gemcoinicon.positionFromLeft(0.0f, 0.15f);
		if (SceneLoader.DEVICEFACTOR == "_iphone4") {
			upgradetext = text3.addTextInstance("PURCHASE", 0f, 0f, 1.2f, 0, Color.white);
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			upgradetext = text3.addTextInstance("PURCHASE", 0f, 0f, 1.1f, 0, Color.white);
		}
		else {
			upgradetext = text3.addTextInstance("PURCHASE", 0f, 0f, 1f, 0, Color.white);
		}
		upgradetext.parentUIObject = cashbutton;
		upgradetext.positionFromTop(0.2f, -0.3f);
		upgradetext.color = GlobalScript.creamColor;
		// Records the resting position, then moves the button far to the right. Later refreshes
		// slide it from upgradePos + 3000 back to upgradePos.
		upgradePos = cashbutton.position;
		cashbutton.position += upgradePos + Vector3.right * 1000f;
		if (SceneLoader.DEVICEFACTOR == "_iphone4") {
			// Placeholder text; refreshButtonStatus replaces it with the item price.
			coinstext = text3.addTextInstance("234", 0f, 0f, 1.2f, 0, Color.white);
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			coinstext = text3.addTextInstance("234", 0f, 0f, 1.1f, 0, Color.white);
		}
		else {
			coinstext = text3.addTextInstance("234", 0f, 0f, 1f, 0, Color.white);
		}
		coinstext.parentUIObject = cashbutton;
		coinstext.positionFromBottom(0.18f, 0);
		coinstext.color = GlobalScript.creamColor;
		// All price widgets stay hidden until the first refreshButtonStatus call.
		cashbutton.hidden = true;
		cashcoinicon.hidden = true;
		gemcoinicon.hidden = true;
		upgradetext.hidden = true;
		coinstext.hidden = true;
		leftbutton = UIButton.create(buttonToolkit, "left arrow button.png", "left arrow button.png", 0, 0);
		leftbutton.color = GlobalScript.creamColor;
		leftbutton.setSize(leftbutton.width * 0.8f, leftbutton.height * 0.8f);
		leftbutton.positionFromLeft(0.02f);
		rightbutton = UIButton.create(buttonToolkit, "right arrow button.png", "right arrow button.png", 0, 0);
		rightbutton.color = GlobalScript.creamColor;
		rightbutton.setSize(rightbutton.width * 0.8f, rightbutton.height * 0.8f);
		rightbutton.positionFromRight(0.02f);
		// userData holds the step, -1 or +1, that leftrightButtonPressed passes to
		// moveInDirection.
		leftbutton.userData = -1;
		rightbutton.userData = 1;
		leftbutton.scaleFactor = 0.92f;
		rightbutton.scaleFactor = 0.92f;
		leftbutton.showScaleAnim = true;
		rightbutton.showScaleAnim = true;
		leftbutton.onTouchUpInside += new Action<UIButton>(leftrightButtonPressed);
		rightbutton.onTouchUpInside += new Action<UIButton>(leftrightButtonPressed);
		leftbutton.touchDownSound = sound;
		rightbutton.touchDownSound = sound;
		// Offsets of half the button width pad the touch area of both arrows.
		leftbutton.normalTouchOffsets = new UIEdgeOffsets((int)(leftbutton.width / 2));
		leftbutton.highlightedTouchOffsets = new UIEdgeOffsets((int)(leftbutton.width / 2));
		rightbutton.normalTouchOffsets = new UIEdgeOffsets((int)(rightbutton.width / 2));
		rightbutton.highlightedTouchOffsets = new UIEdgeOffsets((int)(rightbutton.width / 2));
		// Hidden sprite used only for measurement. Its size sets the bottom bar height, the button
		// spacing and the page width.
		UISprite borderSprite = commonToolkit.addSprite("grey_border.png", 0, 0);
		borderSprite.hidden = true;
		UISprite bottomBar = commonToolkit.createBackground("White.png", (float)Screen.width, borderSprite.height, GlobalScript.buttonBgColor, 1);
		bottomBar.positionFromBottom(0f);
		// Gap between category buttons as a share of button width: 2% on iPad types, 10% on phone
		// types and 5% otherwise.
		int buttonSpacing = (int)(borderSprite.width * 0.05f);
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.IpadRetina:
		case DeviceResolutionType.Ipad:
			buttonSpacing = (int)(borderSprite.width * 0.02f);
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
			buttonSpacing = (int)(borderSprite.width * 0.1f);
			break;
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			buttonSpacing = (int)(borderSprite.width * 0.1f);
			break;
		}
		// Paging strip in which each page is one button wide. beginUpdates and endUpdates bracket
		// all additions so layout happens once.
		hScroll = new UIScrollableHorizontalLayout(commonToolkit, buttonSpacing);
		hScroll.setSize(bottomBar.width * 0.986f, borderSprite.height);
		hScroll.pageWidth = borderSprite.width;
		hScroll.pagingEnabled = true;
		hScroll.beginUpdates();
		lowerButtonText = new UITextInstance[this.totalItems];
		// Two nearly transparent spacers go before the buttons and two after, widening the scroll
		// content. Phone types resize the leading pair.
		UISprite _sprite = commonToolkit.addSprite("grey_border.png", 0, 0);
		_sprite.setSize(_sprite.width * 0.996f, _sprite.height);
		_sprite.color = new Color(1f, 1f, 1f, 0.01f);
		UISprite _sprite2 = commonToolkit.addSprite("grey_border.png", 0, 0);
		_sprite2.setSize(_sprite2.width * 0.996f, _sprite2.height);
		_sprite2.color = new Color(1f, 1f, 1f, 0.01f);
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Iphone:
			_sprite.setSize(borderSprite.width * 0.915f, _sprite.height);
			_sprite2.setSize(borderSprite.width * 0.915f, _sprite2.height);
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			_sprite.setSize(borderSprite.width * 1.05f, _sprite.height);
			_sprite2.setSize(borderSprite.width * 1.05f, _sprite2.height);
			break;
		}
		hScroll.addChild(_sprite);
		hScroll.addChild(_sprite2);
		// Each button's userData is its category index, which scrollButtonPressed uses as the page
		// to scroll to. Button 0 starts selected and disabled, matching its green label below.
		for (int i = 0; i < this.totalItems; i++) {
			UIButton button = UIButton.create(commonToolkit, "grey_border.png", "grey_border.png", 0, 0, 1);
			button.setSize(button.width * 0.996f, button.height);
			button.userData = i;
			button.onTouchUpInside += new Action<UIButton>(scrollButtonPressed);
			button.touchDownSound = sound;
			lowerButtons[i] = button;
			if (i == 0) {
				selectedButton = button;
                selectedButton.disable = true;
            }
			hScroll.addChild(button);
		}
		// Fixed highlight frame centred on the bottom bar, 2% wider than a button.
		UISprite selectionSprite = commonToolkit.createBackground("Selection2.png", (float)borderSprite.width * 1.02f, (float)borderSprite.height, 1);
		selectionSprite.parentUIObject = bottomBar;
		selectionSprite.positionFromCenter(0f, 0.007f);
		// Icon layout by index: 1 and 3 to 5 sit right-aligned, 0 is tilted 35 degrees and placed
		// 75% down, and 2 is tilted -45 degrees near the top.
		for (int j = 0; j < this.totalItems; j++) {
			UISprite iconSprite = commonToolkit.addSprite(lowerbuttonnames[j] + ".png", 0, 0, -1);
			iconSprite.parentUIObject = lowerButtons[j];
			if (j == 1 || j > 2) {
				iconSprite.positionFromRight(0.1f);
			}
			else {
				iconSprite.positionCenter();
				if (j == 0) {
					iconSprite.eulerAngles = new Vector3(0f, 0f, 35f);
					iconSprite.positionFromTopRight(0.75f, 0.05f);
				}
				else {
					iconSprite.eulerAngles = new Vector3(0f, 0f, -45f);
					iconSprite.positionFromTopRight(0.02f, 0.05f);
				}
			}
			// Larger label scale on the phone factors, except for the one _iphone5 sub-factor the
			// test excludes.
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || (SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR != "_tizen1.6")||(SceneLoader.DEVICEFACTOR == "_iphone6p"||SceneLoader.DEVICEFACTOR == "_iphone6")) {
				lowerButtonText[j] = text1.addTextInstance(lowerbuttontexts[j], 0f, 0f, 1.15f, -2, GlobalScript.creamColor);
			}
			else {
				lowerButtonText[j] = text1.addTextInstance(lowerbuttontexts[j], 0f, 0f, 0.95f, -2, GlobalScript.creamColor);
			}
			lowerButtonText[j].color = GlobalScript.creamColor;
			lowerButtonText[j].parentUIObject = lowerButtons[j];
			lowerButtonText[j].positionFromTopLeft(0.1f, 0.05f);
			if (j == 0) {
				lowerButtonText[j].color = GlobalScript.greenColor;
			}
		}
		UISprite _sprite3 = commonToolkit.addSprite("grey_border.png", 0, 0);
		_sprite3.color = new Color(1f, 1f, 1f, 0.01f);
		hScroll.addChild(_sprite3);
		UISprite _sprite4 = commonToolkit.addSprite("grey_border.png", 0, 0);
		_sprite4.color = new Color(1f, 1f, 1f, 0.01f);
		hScroll.addChild(_sprite4);
		hScroll.parentUIObject = bottomBar;
		hScroll.positionCenter();
		hScroll.endUpdates();
		// When dragging or paging stops, scrollEnded maps the page back to a category.
		hScroll.onScrollEnded += new Action<UIAbstractTouchableContainer>(scrollEnded);
		// Swipes are detected in a band half the screen tall that starts at 20% of its height. A
		// left swipe steps to the next showcase item (+1), and any other direction steps to the
		// previous one (-1).
		Rect swipeRect = new Rect(0f, Screen.height * 0.2f, Screen.width, Screen.height * 0.5f);
		UISwipeDetector swipeDetector = UISwipeDetector.create(this.buttonToolkit, swipeRect, 2);
		swipeDetector.onSwipe += delegate(UISwipeDetector sender, SwipeDirection direction) {
			moveInDirection(direction != SwipeDirection.Left ? -1 : 1);
		};
		// The screen starts hidden and is shown later through hideGameObject(false).
		hideGameObject(true);
	}

	public void hideGameObject(bool hide)
	{
		// Only this object's active flag follows hide; the button and common toolkits are
		// activated in either case.
		base.gameObject.SetActive(!hide);
		buttonToolkit.gameObject.SetActive(true);
		commonToolkit.gameObject.SetActive(true);
		if (!hide) {
			UpperHeader.menuFlowScreen = MenuFlowScreens.Store;

			hScroll.pagingEnabled = true;

			// On showing, every panel returns to its parked spot so the slide-ins start from
			// off-screen.
			window.localPosition = windowPos + Vector3.right * 3000f;
			namewindow.localPosition = nameWindowPos - Vector3.right * 3000f;
			namewindow2.localPosition = nameWindowPos - Vector3.right * 3000f;
			namewindow3.localPosition = nameWindowPos - Vector3.right * 3000f;
			cashbutton.position = upgradePos + Vector3.right * 1000f;
			discountOffer.position = upgradePos + Vector3.right * 1030f;
            // Resetting tempItemState makes the simulated tap below redraw everything, even when
            // the category is unchanged.
            tempItemState = -1;
            UpdateStorePosition.instance.RefreshPosition(currentItem);
            // Reuses the tap handler to select and redraw the current category.
            scrollButtonPressed(lowerButtons[currentItem]);
		}
	}

	/// <summary>
	/// Coroutine that waits one second and then clears tempItemState, so the next setArrows call
	/// redraws.
	/// </summary>
	private IEnumerator AnimateAll()
	{
		yield return new WaitForSeconds(1f);
		tempItemState = -1;

	}

	/// <summary>
	/// Clears the static instance so nothing reaches this destroyed screen through it.
	/// </summary>
	private void OnDestroy()
	{
		whiteDotSprite = null;
		instance = null;
	}

	/// <summary>
	/// Builds the stats panel. Each stat gets a transparent frame holding a name, a value, a signed
	/// difference label, a bar background, and green, red and base progress bars stacked at the
	/// same spot. It also allocates the base-class arrays gunGreen, gunRed, gunstats, statstext and
	/// statsdigit, so it must run before anything reads them.
	/// </summary>
	private void createWindow()
	{
		// Hidden template sized like each frame; only its width feeds barSpacing.
		UISprite barTemplate = commonToolkit.addSprite("UI_Bar_BG.png", 0, 0);
		barTemplate.setSize(barTemplate.width * 0.84f * 0.724f, barTemplate.height * 1.5f);
		barTemplate.hidden = true;
		float windowHeight = (float)Screen.height * 0.09f;
		switch (SceneLoader.Device_Type)
		{
			case DeviceResolutionType.Iphone:
			case DeviceResolutionType.IphoneWide:
			case DeviceResolutionType.Iphone6:case DeviceResolutionType.Iphone6p:
				windowHeight = (float)Screen.height * 0.1f;
				break;
		}
		UISprite statsWindow = commonToolkit.createBackground("WindowEquip.png", (float)Screen.width * 0.995f, windowHeight, 1);
		// Spacing between frames is 10% of the frame width, or 28% on the wide phone types.
		int barSpacing = (int)(barTemplate.width * 0.1f);
		switch (SceneLoader.Device_Type)
		{
			case DeviceResolutionType.IpadRetina:
			case DeviceResolutionType.Ipad:
				barSpacing = (int)(barTemplate.width * 0.1f);
				statsWindow.positionFromTopRight(0.088f, 0.006f);
				break;
			case DeviceResolutionType.Iphone:
				barSpacing = (int)(barTemplate.width * 0.1f);
				statsWindow.positionFromTopRight(0.115f, 0.006f);
				break;
			case DeviceResolutionType.IphoneWide:
				case DeviceResolutionType.Iphone6:
				case DeviceResolutionType.Iphone6p:
				barSpacing = (int)(barTemplate.width * 0.28f);
				statsWindow.positionFromTopRight(0.115f, 0.006f);
				break;
		}
		hStats = new UIHorizontalLayout(barSpacing);
		gunGreen = new UIProgressBar[this.totalbars];
		gunRed = new UIProgressBar[this.totalbars];
		gunstats = new UIProgressBar[this.totalbars];
		statstext = new UITextInstance[this.totalbars];
		statsdigit = new UITextInstance[this.totalbars];
		changeInValue = new UITextInstance[this.totalbars];
		frameBars = new UISprite[this.totalbars];
		for (int i = 0; i < this.totalbars; i++)
		{
			frameBars[i] = commonToolkit.addSprite("UI_Bar_BG.png", 0, 0);
			frameBars[i].setSize(frameBars[i].width * 0.84f * 0.724f, frameBars[i].height * 1.5f);
			// Zero alpha makes the frame itself invisible while its children still draw.
			frameBars[i].color = new Color(0f, 0f, 0f, 0f);
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
				changeInValue[i] = text3.addTextInstance(string.Empty, 0f, 0f, 0.75f, 0, new Color(1f, 1f, 1f));
			}
			else {
				changeInValue[i] = text2.addTextInstance(string.Empty, 0f, 0f, 0.8f, 0, new Color(1f, 1f, 1f));
			}
			changeInValue[i].parentUIObject = frameBars[i];
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
				changeInValue[i].positionFromTopRight(-0.5f, 0.1f);
			}
			else {
				changeInValue[i].positionFromTopRight(-0.5f, 0.25f);
			}
			changeInValue[i].color = GlobalScript.greenColor;
			if (SceneLoader.DEVICEFACTOR == "_iphone4") {
				// Stat names come from StoreItemProperties.statsSName at the same index, so that
				// table needs at least totalbars entries.
				statstext[i] = text3.addTextInstance(StoreItemProperties.statsSName[i], 0f, 0f, 0.8f, 0);
			} else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6"){
				statstext[i] = text3.addTextInstance(StoreItemProperties.statsSName[i], 0f, 0f, 0.75f, 0);
			}
			else {
				statstext[i] = text3.addTextInstance(StoreItemProperties.statsSName[i], 0f, 0f, 0.7f, 0, GlobalScript.creamColor);
			}
			statstext[i].parentUIObject = frameBars[i];
			statstext[i].positionFromTopLeft(-0.5f, 0.01f);
			statstext[i].color = GlobalScript.creamColor;
			if (SceneLoader.DEVICEFACTOR == "_iphone4") {
				statsdigit[i] = text3.addTextInstance("0", 0f, 0f, 0.8f, 0, GlobalScript.creamColor);
			}
			else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
				statsdigit[i] = text3.addTextInstance("0", 0f, 0f, 0.75f, 0, GlobalScript.creamColor);
			}
			else {
				statsdigit[i] = text3.addTextInstance("0", 0f, 0f, 0.7f, 0, GlobalScript.creamColor);
			}
			statsdigit[i].parentUIObject = frameBars[i];
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
				statsdigit[i].positionFromTopRight(-0.5f, -0.17f);
			}
			else {
				statsdigit[i].positionFromTopRight(-0.5f, 0f);
			}
			statsdigit[i].color = GlobalScript.creamColor;
			UISprite barBg = commonToolkit.addSprite("UI_Bar_BG.png", 0, 0);
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
				barBg.setSize(barBg.width * 0.84f * 0.724f * 1.13f, barBg.height * 0.9f);
			}
			else {
				barBg.setSize(barBg.width * 0.84f * 0.724f, barBg.height * 0.9f);
			}
			barBg.parentUIObject = frameBars[i];
			barBg.positionFromBottomLeft(0.05f, 0f);
			// The green bar marks a gain; its texture rectangle is cut to half width before use.
			UIProgressBar greenBar = UIProgressBar.create(commonToolkit, "HealthGreen.png", 0, 0);
			greenBar.setSize(barBg.width, barBg.height * barScaleFactor);
			greenBar.setOriginalWidth(frameBars[i].width);
			UIUVRect uvRect = greenBar.uvFrame;
			uvRect.uvDimensions.x /= 2f;
			greenBar.uvFrame = uvRect;
			greenBar.resizeTextureOnChange = false;
			greenBar.parentUIObject = frameBars[i];
			greenBar.positionFromBottomLeft(0.052f * barPosFactorX, barPosFactorY);
			// The red and base bars share the green bar's size and offset. UpdateOtherBars keeps
			// the base value at the smaller of the two fractions, so the coloured bar shows the
			// excess.
			UIProgressBar redBar = UIProgressBar.create(commonToolkit, "HealthRed.png", 0, 0);
			redBar.setSize(barBg.width, barBg.height * barScaleFactor);
			redBar.setOriginalWidth(frameBars[i].width);
			redBar.parentUIObject = frameBars[i];
			redBar.positionFromBottomLeft(0.052f * barPosFactorX, barPosFactorY);
			UIProgressBar statBar = UIProgressBar.create(commonToolkit, "Health.png", 0, 0);
			statBar.setSize(barBg.width, barBg.height * barScaleFactor);
			statBar.setOriginalWidth(barBg.width);
			statBar.parentUIObject = frameBars[i];
			statBar.positionFromBottomLeft(0.052f * barPosFactorX, barPosFactorY);
			statBar.resizeTextureOnChange = true;
			// All three bars start empty until UpdateOtherBars sets them.
			statBar.value = 0f;
			gunstats[i] = statBar;
			greenBar.resizeTextureOnChange = true;
			greenBar.value = 0f;
			redBar.resizeTextureOnChange = true;
			redBar.value = 0f;
			gunGreen[i] = greenBar;
			gunRed[i] = redBar;

            Debug.Log(">>> LANLERIO CW <<<" + numberTostart + "," + numberOfBarsToDraw + "," + i);
                // With the initial range of 0 to 5, every frame joins hStats here;
                // RefreshProgressBars narrows the set later.
                if (i >= numberTostart && i < numberOfBarsToDraw) {
				hStats.addChild(frameBars[i]);
			}
		}

		// Fits the layout to its children and attaches it to the window, then records windowPos
		// before parking the window 3000 units right.
		hStats.matchSizeToContentSize();
		hStats.parentUIObject = statsWindow;
		hStats.positionFromCenter(0.15f, 0f);
		window = statsWindow;

		windowPos = window.localPosition;
		window.localPosition += Vector3.right * 3000f;
	}

	/// <summary>
	/// Builds the battle-pack panel at the same size as the stats window. Three item frames
	/// alternate with two "+" frames, added in the order 0, 3, 1, 4, 2. For a window 1000 units
	/// wide, each item frame is about 206.9 wide and each "+" frame about 48.3.
	/// </summary>
	private void createWindow3(float windowwidth, float windowheight)
	{
		window3 = commonToolkit.createBackground("WindowEquip.png", windowwidth, windowheight, 1);
		// For the device types listed below, positionFromTop is replaced by a device-specific
		// positionFromBottom.
		window3.positionFromTop(0.14f);
		int spacing = 0;

		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.IpadRetina:
		case DeviceResolutionType.Ipad:
			spacing = (int)(Screen.width * 0.005f);
			window3.positionFromBottom(0.155f);
			break;
		case DeviceResolutionType.Iphone:
			spacing = (int)(Screen.width * 0.007f);
			window3.positionFromBottom(0.175f);
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			spacing = (int)(Screen.width * 0.007f);
			window3.positionFromBottom(0.175f);
			break;
		}

		UIHorizontalLayout layout = new UIHorizontalLayout(spacing);
		UISprite[] frames = new UISprite[5];
		statstext3_1 = new UITextInstance[3];
        statstext3_2 = new UITextInstance[3];
        valuetext3_1 = new UITextInstance[3];
        valuetext3_2 = new UITextInstance[3];
        // Each item frame shows the name top-left, amount top-right, "In Hand" bottom-left and
        // stock bottom-right. refreshComboItem replaces the placeholder texts.
        for (int i = 0; i < 3; i++)
		{
			frames[i] = commonToolkit.addSprite("UI_Bar_BG.png", 0, 0);
		   
			frames[i].setSize((windowwidth / 3.5f) *0.724f, windowheight);
			frames[i].color = new Color(0f, 0f, 0f, 0f);
			statstext3_1[i] = text3.addTextInstance("Item name1", 0f, 0f, 0.7f, 0, GlobalScript.creamColor);
			statstext3_1[i].parentUIObject = frames[i];
			statstext3_1[i].positionFromTopLeft(0.15f, 0.1f);
			valuetext3_1[i] = text3.addTextInstance("1", 0f, 0f, 0.7f, 0, GlobalScript.creamColor);
			valuetext3_1[i].parentUIObject = frames[i];
			valuetext3_1[i].positionFromTopRight(0.15f, 0.1f);
			statstext3_2[i] = text3.addTextInstance("In Hand", 0f, 0f, 0.7f, 0, GlobalScript.creamColor);
			statstext3_2[i].parentUIObject = frames[i];
			statstext3_2[i].positionFromBottomLeft(0.15f, 0.1f);
			valuetext3_2[i] = text3.addTextInstance("1", 0f, 0f, 0.7f, 0, GlobalScript.creamColor);
			valuetext3_2[i].parentUIObject = frames[i];
			valuetext3_2[i].positionFromBottomRight(0.15f, 0.1f);
			layout.addChild(frames[i]);
			if (i < 2)
			{
				frames[3 + i] = commonToolkit.addSprite("UI_Bar_BG.png", 0, 0);
				frames[3 + i].setSize((windowwidth / 15f) *0.724f, windowheight);
				frames[3 + i].color = new Color(0f, 0f, 0f, 0f);
				UITextInstance plusText = text3.addTextInstance("+", 0f, 0f, 0.7f, 0, GlobalScript.creamColor);
				plusText.parentUIObject = frames[3 + i];
				plusText.positionCenter();
                layout.addChild(frames[3 + i]);
			}
		}
		window3FrameBars = frames;
		window3HLayout = layout;
		layout.matchSizeToContentSize();
		layout.parentUIObject = window3;
		layout.positionCenter();
		// Parked 3000 units right until refreshCurrentItemData slides it to windowPos.
		window3.localPosition += Vector3.right * 3000f;
	}

	/// <summary>
	/// Rebuilds the stats row for the current category. It empties the labels, collapses and
	/// removes all five frames, chooses the stat range, then adds back only those frames with even
	/// spacing.
	/// </summary>
	private void RefreshProgressBars()
	{
		hstatsBg = hStats.parentUIObject;
		for (int i = 0; i < this.totalbars; i++)
		{
			statstext[i].text = string.Empty;
			statsdigit[i].text = string.Empty;
			frameBars[i].scale = Vector3.zero;
			hStats.removeChild(frameBars[i], false);
		}
		// Ranges per category: 0 shows stats 0 to 3, 1 shows stat 4 only, 2, 3 and 5 show stats 0
		// and 1, and 4 shows none. Any other category keeps the previous range.
		switch (currentItem)
		{
		case 0:
			numberOfBarsToDraw = 4;
			numberTostart = 0;
			break;
		case 1:
			numberOfBarsToDraw = 1;
			numberTostart = 4;
			break;
		case 2:
			numberOfBarsToDraw = 2;
			numberTostart = 0;
			break;
		case 3:
			numberOfBarsToDraw = 2;
			numberTostart = 0;
			break;
		case 4:
			numberOfBarsToDraw = 0;
			numberTostart = 0;
			break;
		case 5:
			numberOfBarsToDraw = 2;
			numberTostart = 0;
			break;
		}
		for (int j = numberTostart; j < numberTostart + numberOfBarsToDraw; j++)
		{
			frameBars[j].localScale = Vector3.one;
			hStats.addChild(frameBars[j]);
		}
		// Splits the spare width into count + 1 equal gaps. On a screen 1024 wide, two frames 200
		// wide give (1024 - 400) / 3 = 208; with no frames the gap is the full width.
		hStats.spacing = (int)(((float)Screen.width - (float)numberOfBarsToDraw * frameBars[0].width) / (numberOfBarsToDraw * 1f + 1f));
		hStats.matchSizeToContentSize();
		hStats.parentUIObject = hstatsBg;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			hStats.positionFromCenter(0.15f, -0.02f);
		}
		else {
			hStats.positionFromCenter(0.15f, 0.0f);
		}
	}

	/// <summary>
	/// Name panel for the stat-based categories: the item name in orange at the top, a category bar
	/// with the item type, and a 1-based position counter. guntext and guncounttext are first
	/// positioned against categoryBar and then attached to the background. nameWindowPos is
	/// recorded before the panel is parked 3000 units left.
	/// </summary>
	private void createItemNameWindow(float windowwidth, float windowheight, float windowposY)
	{
		UISprite background = commonToolkit.createBackground("WindowEquip.png", windowwidth, windowheight, 1);
		background.positionFromBottomLeft(windowposY, 0.005f);
		if(SceneLoader.DEVICEFACTOR == "_iphone6p"){
			background.scale = new Vector3(1, 1.15f, 1);
		}
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			gunname = text3.addTextInstance("Gun Name", 0f, 0f, 1.18f, 0, new Color(1f, 0.65882355f, 0f));
		}
		else {
			gunname = text3.addTextInstance("Gun Name", 0f, 0f, 1f, 0, new Color(1f, 0.65882355f, 0f));
		}
		gunname.parentUIObject = background;
		gunname.positionFromTopLeft(0.15f, 0.1f);
		UISprite categoryBar = commonToolkit.addSprite("Gun category bar.png", 0, 0);
		categoryBar.parentUIObject = background;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			categoryBar.scale = new Vector3(1f, 1.07f, 1f);
		}
		categoryBar.positionFromBottomLeft(0.1f, 0.1f);
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5") {
			guntext = text1.addTextInstance("ASSAULT RIFLE", 0f, 0f, 1f, 0, GlobalScript.creamColor);
		}
		else {
			guntext = text1.addTextInstance("ASSAULT RIFLE", 0f, 0f, 0.8f, 0, GlobalScript.creamColor);
		}
		guntext.parentUIObject = categoryBar;
		if (SceneLoader.DEVICEFACTOR == "_iphone4"||(SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR != "_tizen1.6")) {
			guntext.positionFromLeft(0.08f, 0.04f);
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone6p"||SceneLoader.DEVICEFACTOR == "_iphone6") {
			guntext.positionFromLeft(0.05f, 0.04f);
		}
		else {
			guntext.positionFromLeft(0.03f, 0.04f);
		}
		guntext.parentUIObject = background;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6") {
			guncounttext = text1.addTextInstance("1", 0f, 0f, 1.2f, 0, GlobalScript.creamColor);
		}
		else {
			guncounttext = text1.addTextInstance("1", 0f, 0f, 1f, 0, GlobalScript.creamColor);
		}
		guncounttext.parentUIObject = categoryBar;
		guncounttext.positionFromCenter(0f, 0.385f);
		guncounttext.alignMode = UITextAlignMode.Center;
		guncounttext.parentUIObject = background;
		namewindow = background;
		nameWindowPos = namewindow.position;
		namewindow.localPosition -= Vector3.right * 3000f;
	}

    /// <summary>
    /// Ammo panel with the name and pack quantity on the top row and "In Hand" with the current
    /// stock on the bottom; refreshAmmunitionItem fills it.
    /// </summary>
    private void createItemNameWindow2(float windowwidth, float windowheight, float windowposY)
    {
        UISprite background = commonToolkit.createBackground("WindowEquip.png", windowwidth, windowheight, 1);
		if (SceneLoader.DEVICEFACTOR == "_iphone5") {
			background.localScale = new Vector3(1.15f,1.05f,1.0f);
		}
        background.positionFromBottomLeft(windowposY, 0.005f);
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            gunname2 = text3.addTextInstance("Gun Name", 0f, 0f, 1.2f, 0, GlobalScript.creamColor);
        }
        else
        {
            gunname2 = text3.addTextInstance("Gun Name", 0f, 0f, 1f, 0, GlobalScript.creamColor);
        }
        gunname2.parentUIObject = background;
        gunname2.positionFromTopLeft(0.15f, 0.1f);

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            valuetext2_1 = text3.addTextInstance("x2", 0f, 0f, 1.2f, 0, GlobalScript.creamColor);
        }
        else
        {
            valuetext2_1 = text3.addTextInstance("x2", 0f, 0f, 1f, 0, GlobalScript.creamColor);
        }
        valuetext2_1.parentUIObject = background;
        valuetext2_1.positionFromTopRight(0.15f, 0.1f);

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            statstext2_2 = text3.addTextInstance("In Hand", 0f, 0f, 1.2f, 0, GlobalScript.creamColor);
        }
        else
        {
            statstext2_2 = text3.addTextInstance("In Hand", 0f, 0f, 1f, 0, GlobalScript.creamColor);
        }
        statstext2_2.parentUIObject = background;
        statstext2_2.positionFromBottomLeft(0.15f, 0.1f);

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            valuetext2_2 = text3.addTextInstance("x24", 0f, 0f, 1.2f, 0, GlobalScript.creamColor);
        }
        else
        {
            valuetext2_2 = text3.addTextInstance("x24", 0f, 0f, 1f, 0, GlobalScript.creamColor);
        }
        valuetext2_2.parentUIObject = background;
        valuetext2_2.positionFromBottomRight(0.15f, 0.1f);

        namewindow2 = background;
        namewindow2.localPosition -= Vector3.right * 3000f;
    }

    /// <summary>
    /// Battle-pack panel holding one centred title, which refreshComboItem sets.
    /// </summary>
    private void createItemNameWindow3(float windowwidth, float windowheight, float windowposY)
    {
        UISprite background = commonToolkit.createBackground("WindowEquip.png", windowwidth, windowheight, 1);
        background.positionFromBottomLeft(windowposY, 0.005f);
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" ||SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            gunname3 = text3.addTextInstance("Gun Name", 0f, 0f, 1.2f, 0, GlobalScript.creamColor);
        }
        else
        {
            gunname3 = text3.addTextInstance("Gun Name", 0f, 0f, 1f, 0, GlobalScript.creamColor);
        }
        gunname3.parentUIObject = background;
        gunname3.positionCenter();
        namewindow3 = background;
        namewindow3.localPosition -= Vector3.right * 3000f;
    }

	/// <summary>
	/// Compares the shown item's stats with the equipped item's. loadGunInfoEquipped fills
	/// itemPropertiesList for the category's equipped index, and the values read afterwards come
	/// from it; refreshGunTankSharedItem calls loadGunInfo right after this call. Worked example
	/// with a maximum of 200: equipped 100 gives 0.5, and shown 150 gives 0.75 with a difference of
	/// +50. The green bar is then set to 0.75, the base bar to 0.5, and the label reads "+50".
	/// </summary>
	private void UpdateOtherBars(float[] tempvalues, float[] currentShipData, float[] maxValues)
	{
		diff = 0f;
		// Category 4 has no equipped entry here, and its stat range is empty anyway.
		switch (currentItem)
		{
		case 0:
			loadGunInfoEquipped(currentItem, GlobalScript.selectionGridBowInt);
			break;
		case 1:
			loadGunInfoEquipped(currentItem, GlobalScript.selectionGridArmorInt);
			break;
		case 2:
			loadGunInfoEquipped(currentItem, GlobalScript.selectionGridSpearInt);
			break;
		case 3:
			loadGunInfoEquipped(currentItem, GlobalScript.selectionGridCatapultInt);
			break;
		case 5:
			loadGunInfoEquipped(currentItem, GlobalScript.selectionGridSquadInt);
			break;
		}

		for (int j = numberTostart; j < numberTostart + numberOfBarsToDraw; j++)
		{
			changeInValue[j].text = string.Empty;
			// Reads the equipped value at the level stored in itemUpgradeLevelsSelected for that
			// stat. float.Parse throws if the stored value is not numeric text.
			float equippedValue = float.Parse(((Hashtable)itemPropertiesList[j][itemUpgradeLevelsSelected[j]])["value"].ToString());
			currentEquipedShipData[j] = equippedValue;
			tempvaluesEquiped[j] = currentEquipedShipData[j] / maxValues[j];
			// Keeps a sliver of the equipped bar visible even when its value is zero.
			tempvaluesEquiped[j] = ((!(tempvaluesEquiped[j] < 0.01f)) ? tempvaluesEquiped[j] : 0.01f);
		}
		for (int k = numberTostart; k < numberTostart + numberOfBarsToDraw; k++)
		{
			diff = currentShipData[k] - currentEquipedShipData[k];
			if (diff != 0f)
			{
				changeInValue[k].text = getFormattedString(diff);
			}
			// Equal values get the red colour but keep the label empty.
			changeInValue[k].color = ((diff <= 0f) ? Color.red : Color.green);
			if (diff > 0f)
			{
				currentbars[k] = gunGreen[k];
				gunGreen[k].hidden = false;
			}
			else if (diff < 0f)
			{
				currentbars[k] = gunRed[k];
				gunRed[k].hidden = false;
			}
		}
		// These arrays start at zero, so the comparison bar not used for a stat is set back to
		// empty on each call.
		float[] baseValues = new float[this.totalbars];
		float[] greenValues = new float[5];
		float[] redValues = new float[5];
		for (int l = numberTostart; l < numberTostart + numberOfBarsToDraw; l++)
		{
			float difference = currentShipData[l] - currentEquipedShipData[l];
			if (difference > 0f)
			{
				greenValues[l] = tempvalues[l];
				baseValues[l] = tempvaluesEquiped[l];
			}
			else if (difference < 0f)
			{
				redValues[l] = tempvaluesEquiped[l];
				baseValues[l] = tempvalues[l];
			}
			else
			{
				baseValues[l] = tempvalues[l];
			}
			gunGreen[l].value = greenValues[l];
			gunRed[l].value = redValues[l];
			gunstats[l].value = baseValues[l];
		}
		isRunning = false;
	}

	/// <summary>
	/// Formats a difference with a sign and at most two decimals, dropping trailing zeros: 3.07
	/// gives "+3.07", -2.5 gives "-2.5" and 4 gives "+4". Zero would give "-", but the only call,
	/// in UpdateOtherBars, skips zero.
	/// </summary>
	private string getFormattedString(float f)
	{
		string result = ((!(f > 0f)) ? "-" : "+");
		// Rounds to hundredths first, then splits the result into whole part, tenths and
		// hundredths.
		int remainder = Mathf.RoundToInt(Mathf.Abs(f) * 100f);
		int whole = remainder / 100;
		remainder %= 100;
		int tenths = remainder / 10;
		remainder %= 10;
		result = result + string.Empty + whole;
		if (remainder > 0)
		{
			string prefix = result;
			result = prefix + "." + tenths + string.Empty + remainder;
		}
		else if (tenths > 0)
		{
			result = result + "." + tenths;
		}
		return result;
	}

	/// <summary>
	/// Shared refresh for the stat-based categories. It reads each visible stat, picks the button
	/// state and sets the name panel, then compares against the equipped item and loads the shown
	/// item's info.
	/// </summary>
	private void refreshGunTankSharedItem()
	{
		cashbutton.positionFromBottomRight(cashButtonY, 0.02f);
		discountOffer.positionFromBottomRight(cashButtonY + priceY, 0.03f);
		for (int i = numberTostart; i < numberTostart + numberOfBarsToDraw; i++)
		{
			// The equipped item shows its selected upgrade level and any other item shows level 0.
			// The fraction is value over category maximum: 150 over 200 gives 0.75.
			if (isCurrentItemEquipped())
			{
				statsdigit[i].text = ((Hashtable)itemPropertiesList[i][itemUpgradeLevelsSelected[i]])["value"].ToString();
				maxValuesNew[i] = StoreItemProperties.itemPropertiesMaxValues[currentItem, i];
				tempvaluesNew[i] = float.Parse(((Hashtable)itemPropertiesList[i][itemUpgradeLevelsSelected[i]])["value"].ToString()) / StoreItemProperties.itemPropertiesMaxValues[currentItem, i];
				currentShipDataNew[i] = float.Parse(((Hashtable)itemPropertiesList[i][itemUpgradeLevelsSelected[i]])["value"].ToString());
			}
			else
			{
				statsdigit[i].text = ((Hashtable)itemPropertiesList[i][0])["value"].ToString();
				maxValuesNew[i] = StoreItemProperties.itemPropertiesMaxValues[currentItem, i];
				tempvaluesNew[i] = float.Parse(((Hashtable)itemPropertiesList[i][0])["value"].ToString()) / StoreItemProperties.itemPropertiesMaxValues[currentItem, i];
				currentShipDataNew[i] = float.Parse(((Hashtable)itemPropertiesList[i][0])["value"].ToString());
			}
		}
		// Only the first space becomes a line break, so "Black Hawk" shows as "Black" over "Hawk".
		char[] nameChars = itemname.ToCharArray();
		for (int j = 0; j < nameChars.Length; j++)
		{
			if (nameChars[j] == ' ')
			{
				nameChars[j] = '\n';
				break;
			}
		}
		gunname.text = new string(nameChars);
		guntext.text = itemtypes[currentItem];
        // The counter is 1-based: showcase index 0 shows "1".
        guncounttext.text = (StoreItemsReferences.instance.itemShowCases[currentItem].currentItem + 1).ToString();
		// Button state: purchased and equipped gives Equipped, purchased only gives Equip,
		// lockable gives Locked or Purchase depending on its condition, and anything else gives
		// Purchase.
		if (isItemPurchased)
		{
			if (isCurrentItemEquipped())
			{
				refreshButtonStatus(ButtonPurchaseStatus.Equipped);
			}
			else
			{
				refreshButtonStatus(ButtonPurchaseStatus.Equip);
			}
		}
		else if (isItemLockable)
		{
			bool isLocked = false;
			// Each lock compares one player total with itemLock.value. That value is unboxed as
			// double before truncation to int, so it must hold a boxed double or the cast throws.
			// Level locks use playedTillEpisode, and stars are read from preferences under the
			// player's key.
			switch (itemLock.key)
			{
			case ItemLockKeys.Level:
				isLocked = GlobalScript.playedTillEpisode < (int)(double)itemLock.value;
				break;
			case ItemLockKeys.Rank:
				isLocked = GlobalScript.RankIndex < (int)(double)itemLock.value;
				break;
			case ItemLockKeys.Medals:
				isLocked = GlobalScript.totalMedals < (int)(double)itemLock.value;
				break;
			case ItemLockKeys.Stars:
				isLocked = AppPrefsNew.GetInt(GlobalScript.playerId+"Y", 0) < (int)(double)itemLock.value;
				break;
			}
			if (isLocked)
			{
				refreshButtonStatus(ButtonPurchaseStatus.Locked);
			}
			else
			{
				refreshButtonStatus(ButtonPurchaseStatus.Purchase);
			}
		}
		else
		{
			refreshButtonStatus(ButtonPurchaseStatus.Purchase);
		}
		// The comparison needs currentShipDataNew, which is filled above, and loadGunInfo runs
		// last.
		UpdateOtherBars(tempvaluesNew, currentShipDataNew, maxValuesNew);
		loadGunInfo(currentItem);
	}

	/// <summary>
	/// Labels the visible stats, calls loadGunInfo for the current category, then runs the shared
	/// refresh, which reads itemPropertiesList and itemname.
	/// </summary>
	private void refreshGunsItem()
	{
		cashbutton.positionFromBottomRight(cashButtonY, 0.02f);
		discountOffer.positionFromBottomRight(cashButtonY + priceY, 0.03f);
		for (int i = numberTostart; i < numberTostart + numberOfBarsToDraw; i++)
		{
			statstext[i].text = getItemName(i);
		}
		loadGunInfo(currentItem);
		refreshGunTankSharedItem();
	}

	/// <summary>
	/// Fills the ammo panel for category 4. The local currentItem hides the static category and
	/// holds the showcase index: 0 and 1 show the rocket stock, and 2 and above show the grenade
	/// stock. The price is always in gems.
	/// </summary>
	private void refreshAmmunitionItem()
	{
		// Uses a fixed offset of 0.18 instead of cashButtonY.
		cashbutton.positionFromBottomRight(0.18f, 0.02f);
		discountOffer.positionFromBottomRight(cashButtonY + priceY, 0.03f);
		int currentItem = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
        gunname2.text = ammonames[currentItem];
		if (currentItem < 2)
        {
			valuetext2_2.text = GlobalScript.rockets.ToString();
        }
        else
        {
			valuetext2_2.text = GlobalScript.grenades.ToString();
        }
        statstext2_2.text = "In Hand";
		valuetext2_1.text = "x" + ammocount[currentItem];
		itemprice = ammoprices[currentItem];
		itempricetype = "gems";
		refreshButtonStatus(ButtonPurchaseStatus.Purchase);
	}

	/// <summary>
	/// Adds the pack quantity to the matching stock and counts the label up from its current text.
	/// For index 1 that means 10 more rockets.
	/// </summary>
	private void purchaseAmmunitionItem()
	{
		int currentItem = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
		if (currentItem < 2)
		{
			GlobalScript.rockets += ammocount[currentItem];
			StartCoroutine(scoreAnim(valuetext2_2, float.Parse(valuetext2_2.text), (float)GlobalScript.rockets, 1f));
		}
		else
		{
			GlobalScript.grenades += ammocount[currentItem];
			StartCoroutine(scoreAnim(valuetext2_2, float.Parse(valuetext2_2.text), (float)GlobalScript.grenades, 1f));
		}
	}

	/// <summary>
	/// Fills the battle-pack panel for showcase index 4 and above, reading every table at index
	/// minus 4: index 4 shows "Battle Pack 1" priced at comboprice[0]. The second frame always
	/// shows grenade stock. The first frame shows rocket stock below index 6; from index 6 its
	/// stock is hidden and its name centred. With isAnim the stocks count up through scoreAnim
	/// instead of jumping.
	/// </summary>
	private void refreshComboItem(bool isAnim = false)
	{
		cashbutton.positionFromBottomRight(cashButtonY, 0.02f);
		discountOffer.positionFromBottomRight(cashButtonY + priceY, 0.03f);
		int currentItem = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
		gunname3.text = "Battle Pack " + (currentItem + 1 - 4);
		for (int i = 0; i < this.totalbars; i++)
		{
			statstext[i].text = string.Empty;
			statsdigit[i].text = string.Empty;
		}
		statstext3_1[0].text = comboitemlist1[currentItem - 4];
        statstext3_1[1].text = comboitemlist2[currentItem - 4];
        valuetext3_1[0].text = comboitemvalue1[currentItem - 4];
        valuetext3_1[1].text = comboitemvalue2[currentItem - 4];
        // Resets visibility carried over from other indices; the third frame's bottom row is
        // always hidden.
        statstext3_2[0].hidden = statstext3_2[2].hidden = false;
        valuetext3_2[2].text = " ";
        statstext3_2[2].hidden = true;

		if (isAnim)
        {
			StartCoroutine(scoreAnim(valuetext3_2[1], float.Parse(valuetext3_2[1].text), (float)GlobalScript.grenades, 1f));
        }
        else
        {
			valuetext3_2[1].text = GlobalScript.grenades.ToString();
        }

		if (currentItem < 6)
		{
            if (isAnim)
            {
				StartCoroutine(scoreAnim(valuetext3_2[0], float.Parse(valuetext3_2[0].text), (float)GlobalScript.rockets, 1f));
            }
            else
            {
				valuetext3_2[0].text = GlobalScript.rockets.ToString();
            }
            statstext3_1[0].positionFromTopLeft(0.15f, 0.1f);
        }
        else
        {
            valuetext3_2[0].text = " ";
            statstext3_2[0].hidden = true;
            statstext3_1[0].positionCenter();
        }

        // On the first call this removes the third item frame and the second "+" from the layout,
        // leaving frame 0, "+", frame 1. It then triples the gap and moves both removed frames
        // 3000 units down. Clearing parentUIObject makes later calls skip this block.
        if (window3FrameBars[2].parentUIObject != null)
        {
			window3HLayout.removeChild(window3FrameBars[4], false);
			window3HLayout.removeChild(window3FrameBars[2],false);
			window3HLayout.spacing *= 3;
			window3HLayout.refreshPosition();
			window3HLayout.matchSizeToContentSize();
			window3HLayout.positionCenter();
			window3FrameBars[2].parentUIObject = null;
			window3FrameBars[2].position -= Vector3.up * 3000f;
			window3FrameBars[4].parentUIObject = null;
			window3FrameBars[4].position -= Vector3.up * 3000f;
        }

		itemprice = comboprice[currentItem - 4];
		itempricetype = "gems";
		refreshButtonStatus(ButtonPurchaseStatus.Purchase);
	}

	/// <summary>
	/// Applies a pack chosen by the current category's showcase index. Indices 0 to 2 set the
	/// armour and its count and add medic kits and drones, 3 and 4 add grenades and rockets, and 5
	/// and 6 record another item as purchased, select it and add 200 rockets. Saves, then refreshes
	/// the panel with the counting animation.
	/// </summary>
	private void purchaseComboItem()
	{
		switch (StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem)
		{
		case 0:
			GlobalScript.currentArmor = 0;
			GlobalScript.currentArmorCount = 100;
			GlobalScript.medikalkits += 2;
			GlobalScript.drones += 2;
			break;
		case 1:
			GlobalScript.currentArmor = 1;
			GlobalScript.currentArmorCount = 200;
			GlobalScript.medikalkits += 5;
			GlobalScript.drones += 5;
			break;
		case 2:
			GlobalScript.currentArmor = 2;
			GlobalScript.currentArmorCount = 500;
			GlobalScript.medikalkits += 15;
			GlobalScript.drones += 15;
			break;
		case 3:
			GlobalScript.grenades += 5;
			GlobalScript.rockets += 5;
			break;
		case 4:
			GlobalScript.grenades += 20;
			GlobalScript.rockets += 20;
			break;
		case 5:
			setItemPurchased(filenames[2] + 2, true);
			GlobalScript.selectionGridRocketInt = 1;
			GlobalScript.rockets += 200;
			break;
		case 6:
			setItemPurchased(filenames[2] + 3, true);
			GlobalScript.selectionGridRocketInt = 2;
			GlobalScript.rockets += 200;
			break;
		}

		GlobalScript.savedata(false);
		refreshComboItem(true);
	}

	/// <summary>
	/// Subtracts a percentage and truncates: 600 at 30 gives 420, and 199 at 25 gives 149 because
	/// 149.25 is cut.
	/// </summary>
	private int getDiscountedValue(float originalPrice, float discount)
	{
		int result = (int)(originalPrice - ((originalPrice * discount) / 100));
		return result;
	}

	/// <summary>
	/// Returns GlobalScript.pDisc as the percentage passed to getDiscountedValue.
	/// </summary>
	private int getDiscount()
	{
		return GlobalScript.pDisc;
	}

	/// <summary>
	/// Shows the offer panel when the category equals GlobalScript.wptp and the showcase index
	/// equals GlobalScript.itNo * 2 - 1, so itNo 2 matches index 3. It then replaces itemprice with
	/// the discounted amount, which is what upgradeButtonPressed charges. Each call discounts
	/// whatever itemprice holds, so the price must be reloaded before the next Purchase refresh.
	/// </summary>
	private void updateWeaponOffers()
	{
		Debug.Log("currentItem is    here in store items lanlerio******"+StoreItemProperties.currentItem);		
		weapontype = GlobalScript.wptp;
		weaponNumber = GlobalScript.itNo;
		int currentItem = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
		Debug.Log("current item now********" + currentItem);
		if (StoreItemProperties.currentItem == weapontype && currentItem == (weaponNumber * 2) - 1)
		{
			discountOffer.hidden = false;
			originalPrice.hidden = false;
			originalValue.hidden = false;
			originalValue.text = string.Format("{0:N0}", (int)itemprice);
			// coinstext, already set to the full price by refreshButtonStatus, becomes the
			// discounted price in orange.
			coinstext.text = getDiscountedValue(itemprice, float.Parse(getDiscount().ToString())).ToString();
			coinstext.color = new Color(254f / 255f, 173f / 255f, 0f);
			itemprice = int.Parse(coinstext.text);
		}
		else
		{
			discountOffer.hidden = true;
			originalPrice.hidden = true;
			originalValue.hidden = true;
			coinstext.color = GlobalScript.creamColor;
		}
	}

    private void leftrightButtonPressed(UIButton sender)
    {
        // userData is the -1 or +1 assigned in Start.
        int dir = (int)sender.userData;
		Debug.Log(">> CI: " + currentItem + " DIR: " + dir);
        moveInDirection(dir);
    }

    /// <summary>
    /// Steps the current category's showcase index by dir and redraws. A step below 0 or past that
    /// showcase's totalItems - 1 is ignored.
    /// </summary>
    void moveInDirection(int dir)
    {
        if ((StoreItemsReferences.instance.itemShowCases[currentItem].currentItem + dir < 0) || (StoreItemsReferences.instance.itemShowCases[currentItem].currentItem + dir > (StoreItemsReferences.instance.itemShowCases[currentItem].totalItems - 1)))
        {
			Debug.Log(">> AND REturning <<");
            return;
        }
		Debug.Log(">> Not REturning <<");

        StoreItemsReferences.instance.itemShowCases[currentItem].currentItem += dir;
        refreshCurrentItemData();
    }

	/// <summary>
	/// Redraws the shown item. Running slides are stopped and retargeted to their parked spots, and
	/// then every panel snaps off-screen. Only the panels for this category then slide in over one
	/// second with exponential ease-out, and the matching refresh method fills them.
	/// </summary>
	private void refreshCurrentItemData()
	{
		if (windowAnim != null)
		{
			windowAnim.stop();
			windowAnim.setTarget(windowPos + Vector3.right * 3000f);
		}
		if (nameWindowAnim != null)
		{
			nameWindowAnim.stop();
			nameWindowAnim.setTarget(nameWindowPos - Vector3.right * 3000f);
		}

		// Each arrow hides at its end of the showcase.
		if (StoreItemsReferences.instance.itemShowCases[currentItem].currentItem <= 0)
        {
            leftbutton.hidden = true;
        }
        else
        {
            leftbutton.hidden = false;
        }
        if (StoreItemsReferences.instance.itemShowCases[currentItem].currentItem >= (StoreItemsReferences.instance.itemShowCases[currentItem].totalItems - 1))
        {
            rightbutton.hidden = true;
        }
        else
        {
            rightbutton.hidden = false;
        }

		window.localPosition = windowPos + Vector3.right * 3000f;
		window3.localPosition = windowPos + Vector3.right * 3000f;

		namewindow.localPosition = nameWindowPos - Vector3.right * 3000f;
        namewindow2.localPosition = nameWindowPos - Vector3.right * 3000f;
        namewindow3.localPosition = nameWindowPos - Vector3.right * 3000f;
		cashbutton.positionFromTo(1f, upgradePos + Vector3.right * 3000f, upgradePos, Easing.Exponential.easeOut);
		// The grey marker moves before the data refresh. It needs the dot pool, so
		// refreshWhiteDots must already have run, as setArrows ensures.
		refreshGreyDot();
		switch (StoreItemProperties.currentItem)
		{
		case 0:
			nameWindowAnim = namewindow.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
			windowAnim = window.positionFromTo(1f, windowPos + Vector3.right * 3000f, windowPos, Easing.Exponential.easeOut);
			refreshGunsItem();
			break;
		case 1:
			nameWindowAnim = namewindow.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
			windowAnim = window.positionFromTo(1f, windowPos + Vector3.right * 3000f, windowPos, Easing.Exponential.easeOut);
			refreshGunsItem();
			break;
		case 2:
			nameWindowAnim = namewindow.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
			windowAnim = window.positionFromTo(1f, windowPos + Vector3.right * 3000f, windowPos, Easing.Exponential.easeOut);
			refreshGunsItem();
			break;
		case 3:
			nameWindowAnim = namewindow.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
			windowAnim = window.positionFromTo(1f, windowPos + Vector3.right * 3000f, windowPos, Easing.Exponential.easeOut);
			refreshGunsItem();
			break;
		// Category 4 splits by showcase index: below 4 it uses the ammo panel, and from 4 the
		// battle-pack panels.
		case 4:
			if (StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem < 4)
			{
				nameWindowAnim = namewindow2.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
				refreshAmmunitionItem();
			}
			else
			{
				nameWindowAnim = namewindow3.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
				windowAnim = window3.positionFromTo(1f, windowPos + Vector3.right * 3000f, windowPos, Easing.Exponential.easeOut);
				refreshComboItem();
			}
			break;
		case 5:
			nameWindowAnim = namewindow.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
			windowAnim = window.positionFromTo(1f, windowPos + Vector3.right * 3000f, windowPos, Easing.Exponential.easeOut);
			refreshGunsItem();
			break;
		case 6:
			nameWindowAnim = namewindow3.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
			windowAnim = window.positionFromTo(1f, windowPos + Vector3.right * 3000f, windowPos, Easing.Exponential.easeOut);
			refreshComboItem();
			break;
		}
	}

	/// <summary>
	/// Shows one dot per showcase item of the current category from a pool of ten created on the
	/// first call. All ten are collapsed and removed, then the first totalDots are restored and
	/// added back, so totalDots must not exceed ten.
	/// </summary>
	private void refreshWhiteDots()
	{
		totalDots = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].totalItems;
		if (whiteDotSprite.Count == 0)
		{
			for (int i = 0; i < 10; i++)
			{
				UISprite item = commonToolkit.addSprite("Dot.png", 0, 0);
				item.scale = Vector3.zero;
				whiteDotSprite.Add(item);
				dotsLayout.addChild(whiteDotSprite[i]);
			}
		}
		for (int j = 0; j < 10; j++)
		{
			whiteDotSprite[j].scale = Vector3.zero;
			dotsLayout.removeChild(whiteDotSprite[j], false);
		}
		for (int k = 0; k < totalDots; k++)
		{
			whiteDotSprite[k].scale = Vector3.one;
			dotsLayout.addChild(whiteDotSprite[k]);
		}
		dotsLayout.matchSizeToContentSize();
        dotsLayout.positionFromCenter(0.31f, 0f);

		// Phone types place the dots slightly lower than the 0.31 used elsewhere.
		switch (SceneLoader.Device_Type)
		{
			case DeviceResolutionType.Iphone:
			case DeviceResolutionType.IphoneWide:
			case DeviceResolutionType.Iphone6:
			case DeviceResolutionType.Iphone6p:
				dotsLayout.positionFromCenter(0.28f, 0f);
				break;
		}
	}

	/// <summary>
	/// Attaches the grey marker to the white dot at the current showcase index and centres it. It
	/// reads whiteDotSprite, so refreshWhiteDots must run first.
	/// </summary>
	private void refreshGreyDot()
	{
		int currentItem = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
		if (grayDotimage == null)
		{
			grayDotimage = commonToolkit.addSprite("Dot grey.png", 0, 0);
		}
		grayDotimage.parentUIObject = whiteDotSprite[currentItem];
		grayDotimage.scale = Vector3.one;
		grayDotimage.positionCenter();
	}

	/// <summary>
	/// Sets up the purchase button for a status and stores the status in userData, which
	/// upgradeButtonPressed branches on. Purchase shows the price with a coin icon when
	/// itempricetype is "coins" and a gem icon otherwise, then applies any offer. Equip and
	/// Equipped hide the price; Equipped also disables the button and, when _purchaseMade is set,
	/// equips the item. Locked hides the price without changing the enabled flag.
	/// </summary>
	public void refreshButtonStatus(ButtonPurchaseStatus status)
	{
		cashbutton.hidden = false;
		upgradetext.hidden = false;
		cashbutton.setSpriteImage("Upgrade button.png");
		if (status == ButtonPurchaseStatus.Purchase)
		{
			Debug.Log(">>> P1 <<<");
			upgradetext.text = "PURCHASE";
			upgradetext.positionFromTop(0.2f, 0.01f);
			if (upgradetext._Shadow != null)
			{
				upgradetext._Shadow.depth = 2;
				upgradetext.depth = -1;
			}
			if (coinstext._Shadow != null)
			{
				coinstext._Shadow.depth = 2;
				coinstext.depth = -1;
			}
			cashbutton.disable = false;
			coinstext.hidden = false;
			// N0 adds the current culture's group separators, so 1350 becomes "1,350" in English.
			coinstext.text = string.Format("{0:N0}", (int)itemprice);
			if (itempricetype.Equals("coins"))
			{
				gemcoinicon.hidden = true;
				cashcoinicon.hidden = false;
				cashcoinicon.setSize(coinWidth * 0.35f, coinHeight * 0.35f);
			}
			else
			{
				cashcoinicon.hidden = true;
				gemcoinicon.hidden = false;
				// The gem icon gets 20% of the coin's natural width and 35% of its height.
				gemcoinicon.setSize(coinWidth * 0.2f, coinHeight * 0.35f);
			}
			updateWeaponOffers();
		}
		else if (status == ButtonPurchaseStatus.Equip)
        {
			Debug.Log(">>> P2 <<<");
            upgradetext.text = "EQUIP";
            upgradetext.positionFromCenter(0f, 0f);
            if (upgradetext._Shadow != null)
            {
                upgradetext._Shadow.depth = 2;
                upgradetext.depth = -1;
            }
            if (coinstext._Shadow != null)
            {
                coinstext._Shadow.depth = 2;
                coinstext.depth = -1;
            }
            coinstext.hidden = true;
            cashcoinicon.hidden = true;
            gemcoinicon.hidden = true;
            cashbutton.disable = false;
        }
        else if (status == ButtonPurchaseStatus.Equipped)
        {
			Debug.Log(">>> P3 <<<");
            upgradetext.text = "EQUIPPED";
            upgradetext.positionFromCenter(0f, 0f);
            if (upgradetext._Shadow != null)
            {
                upgradetext._Shadow.depth = 2;
                upgradetext.depth = -1;
            }
            if (coinstext._Shadow != null)
            {
                coinstext._Shadow.depth = 2;
                coinstext.depth = -1;
            }
            coinstext.hidden = true;
            cashcoinicon.hidden = true;
            gemcoinicon.hidden = true;
            cashbutton.disable = true;
            discountOffer.hidden = true;
            originalPrice.hidden = true;
            originalValue.hidden = true;
            coinstext.color = GlobalScript.creamColor;
            cashbutton.setSpriteImage("Upgrade button pressed.png");

            // Only purchase and equip taps set _purchaseMade, so displaying an owned item does not
            // re-equip it.
            if (_purchaseMade)
            {
                makeCurrentItemAsEquipped();
                _purchaseMade = false;
            }
        }
        else if (status == ButtonPurchaseStatus.Locked)
		{
			Debug.Log(">>> P4 <<<");
            upgradetext.text = "LOCKED";
            upgradetext.alignMode = UITextAlignMode.Center;
            upgradetext.positionFromCenter(0f, 0f);
            if (upgradetext._Shadow != null)
            {
                upgradetext._Shadow.alignMode = UITextAlignMode.Center;
                upgradetext._Shadow.depth = 2;
                upgradetext.depth = -1;
            }
            if (coinstext._Shadow != null)
            {
                coinstext._Shadow.depth = 2;
                coinstext.depth = -1;
            }
            coinstext.hidden = true;
            cashcoinicon.hidden = true;
            gemcoinicon.hidden = true;
            discountOffer.hidden = true;
            originalPrice.hidden = true;
            originalValue.hidden = true;
            coinstext.color = GlobalScript.creamColor;
        }
        cashbutton.userData = status;
    }

    /// <summary>
    /// Equips the shown item of the current category. The old selection's entry in
    /// purchasedWeaponValues becomes 1, the selection moves to the shown index, its entry becomes
    /// 2, and five stat values are copied into equippedWeaponValues. The old entry must be written
    /// before the selection changes. Squad uses row 4 of purchasedWeaponValues but row 5 of
    /// equippedWeaponValues. Armour also sets currentArmor and reads its count from preferences.
    /// Any other category only saves.
    /// </summary>
    void makeCurrentItemAsEquipped()
    {
		Debug.Log(">> BUYING Weapon val <<<<" + currentItem);
        switch (StoreItemProperties.currentItem)
        {
        case 0://bow
            GlobalScript.purchasedWeaponValues[0][GlobalScript.selectionGridBowInt] = 1;
			GlobalScript.selectionGridBowInt = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
                Debug.Log("Bow Changed to: " + GlobalScript.selectionGridBowInt);
                GlobalScript.purchasedWeaponValues[0][GlobalScript.selectionGridBowInt] = 2;
                for (int i = 0; i < 5; i++)
                {
                    GlobalScript.equippedWeaponValues[0, i] = GlobalScript.purchasedBowValues[GlobalScript.selectionGridBowInt][i];
                }
                break;
            case 2://spear
            GlobalScript.purchasedWeaponValues[2][GlobalScript.selectionGridSpearInt] = 1;
			GlobalScript.selectionGridSpearInt = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
                Debug.Log("Spear Changed to: " + GlobalScript.selectionGridSpearInt);
                GlobalScript.purchasedWeaponValues[2][GlobalScript.selectionGridSpearInt] = 2;
                for (int i = 0; i < 5; i++)
                {
                    GlobalScript.equippedWeaponValues[2, i] = GlobalScript.purchasedSpearValues[GlobalScript.selectionGridSpearInt][i];
                }
                break;
            case 3://catapult
            GlobalScript.purchasedWeaponValues[3][GlobalScript.selectionGridCatapultInt] = 1;
			GlobalScript.selectionGridCatapultInt = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
                Debug.Log("Cat Changed to: " + GlobalScript.selectionGridCatapultInt);
                GlobalScript.purchasedWeaponValues[3][GlobalScript.selectionGridCatapultInt] = 2;
                for (int i = 0; i < 5; i++)
                {
                    GlobalScript.equippedWeaponValues[3, i] = GlobalScript.purchasedCatValues[GlobalScript.selectionGridCatapultInt][i];
                }
                break;
            case 5://squad
            Debug.Log(">> BUYING SQuad Final<<<<");
            GlobalScript.purchasedWeaponValues[4][GlobalScript.selectionGridSquadInt] = 1;
			GlobalScript.selectionGridSquadInt = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
                GlobalScript.purchasedWeaponValues[4][GlobalScript.selectionGridSquadInt] = 2;
                for (int i = 0; i < 5; i++)
                {
                    GlobalScript.equippedWeaponValues[5, i] = GlobalScript.purchasedSquadValues[GlobalScript.selectionGridSquadInt][i];
                }
                break;
            case 1://armour
            GlobalScript.purchasedWeaponValues[1][GlobalScript.selectionGridArmorInt] = 1;
			GlobalScript.selectionGridArmorInt = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
                Debug.Log("Armor Changed to: " + GlobalScript.selectionGridArmorInt);
                GlobalScript.purchasedWeaponValues[1][GlobalScript.selectionGridArmorInt] = 2;
                for (int i = 0; i < 5; i++)
                {
                    GlobalScript.equippedWeaponValues[1, i] = GlobalScript.purchasedArmorValues[GlobalScript.selectionGridArmorInt][i];
                }
				GlobalScript.currentArmor = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
				GlobalScript.currentArmorCount = AppPrefsNew.GetInt(GlobalScript.playerId + "a" + GlobalScript.currentArmor, 0);
                break;
        }
        GlobalScript.savedata(true);
        GlobalScript.instance.SetGunConfig();
    }

    /// <summary>
    /// True when the category's saved selection equals the shown showcase index; categories not
    /// listed return false.
    /// </summary>
    bool isCurrentItemEquipped()
    {
        switch (StoreItemProperties.currentItem)
        {
            case 0://bow
            return GlobalScript.selectionGridBowInt == StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
            case 2://spear
            return GlobalScript.selectionGridSpearInt == StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
            case 3://catapult
            return GlobalScript.selectionGridCatapultInt == StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
            case 5://squad
            return GlobalScript.selectionGridSquadInt == StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
            case 1://armour
            return GlobalScript.selectionGridArmorInt == StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
        }
        return false;
    }

	/// <summary>
	/// userData is the category index. Selection runs before the scroll animation, so the data
	/// refreshes at once.
	/// </summary>
	private void scrollButtonPressed(UIButton sender)
	{
		int page = (int)sender.userData;
		setArrows(page);
		hScroll.scrollToPage(page, true, 0.4f, false);
	}

	/// <summary>
	/// Adds two to the current page and wraps by totalItems, then steps by userData and clamps to 0
	/// to 5. Page 5 with +1 gives (5 + 2) % 6 + 1 = 2.
	/// </summary>
	private void arrowButtonPressed(UIButton sender)
	{
		int currentPage = hScroll.getCurrentPage();
		int pageIndex = (currentPage + 2) % this.totalItems;
		int target = pageIndex + (int)sender.userData;
		target = Mathf.Clamp(target, 0, this.totalItems - 1);
		setArrows(target);
	}

	/// <summary>
	/// Handles taps on the purchase button and also redeems in-app and offer purchases. Those first
	/// redirect the store: pkId 1 and 3 pick bow indices 1 and 3, pkId 2 and 4 pick armour indices
	/// 1 and 3, and an offer picks category wptp at index itNo * 2 - 1; the old index goes to
	/// weaponForEq. A Purchase then charges unless it came from in-app, records and equips the item
	/// or adds stock, logs analytics and saves. Equip equips without a charge, and Locked shows the
	/// lock message.
	/// </summary>
	public void upgradeButtonPressed(UIButton sender)
	{
		if (GlobalScript.purchasedFromInapp || GlobalScript.purchasedFromOffer)
		{
			Debug.Log(">> IN APP PURCHASE IF <<" + GlobalScript.pkId);
			// Forces the Purchase branch below, whatever the button last showed.
			sender.userData = ButtonPurchaseStatus.Purchase;
			if (GlobalScript.purchasedFromInapp)
			{
				switch (GlobalScript.pkId)
				{
				case 1:
					StoreItemProperties.currentItem = 0;
					GlobalScript.weaponForEq = StoreItemsReferences.instance.itemShowCases[0].currentItem;
					StoreItemsReferences.instance.itemShowCases[0].currentItem = 1;
					GlobalScript.weaponPType = StoreItemsReferences.instance.itemShowCases[0].currentItem;
					GlobalScript.forEq = true;
					break;
				case 2:
					StoreItemProperties.currentItem = 1;
					GlobalScript.weaponForEq = StoreItemsReferences.instance.itemShowCases[1].currentItem;
					Debug.Log(">> GlobalScript.weaponForEq: " + GlobalScript.weaponForEq);
					StoreItemsReferences.instance.itemShowCases[1].currentItem = 1;
					GlobalScript.forEq = true;
					GlobalScript.weaponPType = StoreItemsReferences.instance.itemShowCases[1].currentItem;
					break;
				case 3:
					StoreItemProperties.currentItem = 0;
					GlobalScript.weaponForEq = StoreItemsReferences.instance.itemShowCases[0].currentItem;
					StoreItemsReferences.instance.itemShowCases[0].currentItem = 3;
					GlobalScript.forEq = true;
					GlobalScript.weaponPType = StoreItemsReferences.instance.itemShowCases[0].currentItem;
					break;
				case 4:
					StoreItemProperties.currentItem = 1;
					GlobalScript.weaponForEq = StoreItemsReferences.instance.itemShowCases[1].currentItem;
					StoreItemsReferences.instance.itemShowCases[1].currentItem = 3;
					GlobalScript.forEq = true;
					GlobalScript.weaponPType = StoreItemsReferences.instance.itemShowCases[1].currentItem;
					break;
				}
			}
			else
			{
				Debug.Log(">> Availing Discount for: " + GlobalScript.wptp + " , " + (GlobalScript.itNo * 2 - 1));
				GlobalScript.weaponForEq = StoreItemsReferences.instance.itemShowCases[GlobalScript.wptp].currentItem;
				Debug.Log(">> Offer GlobalScript.weaponForEq: " + GlobalScript.weaponForEq);
				StoreItemProperties.currentItem = GlobalScript.wptp;
				StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem = (GlobalScript.itNo * 2 -1);
				GlobalScript.forEq = true;
				GlobalScript.weaponPType = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
				itempricetype = "gems";
			}
		}
		if (sender.userData.Equals(ButtonPurchaseStatus.Purchase))
		{
			Debug.Log("itempricetype is " + itempricetype + "    itemprice " + itemprice);
			// In-app purchases skip the charge. Prices of type "coins" are taken from Cash and all
			// others from Coin. A shortfall opens a popup that can open the in-app screen, and
			// returns before anything changes.
			if (!GlobalScript.purchasedFromInapp)
			{
				if (itempricetype.Equals("coins"))
				{
					if (GlobalScript.Cash >= itemprice)
					{
						GlobalScript.Cash -= itemprice;
					}
					else
					{
						GameObject coinsPopup = UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
						coinsPopup.GetComponent<NotificationScreenScript>().confirmPopup("INSUFFICIENT FUNDS", "Not Enough Coins.\nWould you like to purchase?", delegate
						{
							InAppPurchases.inapptype = InAppPurchaseType.CASH;
							InAppPurchases.instance.hideGameObject(false);
						});
						return;
					}
				}
				else if (GlobalScript.Coin >= itemprice)
				{
					GlobalScript.Coin -= itemprice;
				}
				else
				{
					GameObject gemsPopup = UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
					gemsPopup.GetComponent<NotificationScreenScript>().confirmPopup("INSUFFICIENT FUNDS", "Not Enough Gems.\nWould you like to purchase?", delegate
					{
						InAppPurchases.inapptype = InAppPurchaseType.COIN;
						InAppPurchases.instance.hideGameObject(false);
					});
					return;
				}
			}

            if (GlobalScript.purchasedFromOffer)
            {
                OffersPopUp.instance.refreshButtonStatus(ButtonPurchaseStatus.Equipped);
            }

			string weaponType=string.Empty;
			int weaponNumber=0;
			// _purchaseMade makes the Equipped refresh in each stat-category case call
			// makeCurrentItemAsEquipped. Categories 4 and 6 add stock and do not refresh to
			// Equipped, so for them the flag stays set until a later Equipped refresh.
			_purchaseMade = true;
			GlobalScript.purchasedFromInapp = false;
			switch (StoreItemProperties.currentItem)
			{
			case 0://Bow
				weaponType="Bow";
				// The logged item number is 1-based; it stays 0 for ammo and battle packs.
				weaponNumber=StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem+1;
				Debug.Log(">> IN FOR BOW <<" + (StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem + 1));
				setItemPurchased(StoreItemProperties.currentItem, true);
				refreshButtonStatus(ButtonPurchaseStatus.Equipped);
				break;
			case 1://armor
			weaponType="Armor";
			weaponNumber=StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem+1;
				Debug.Log(">> IN FOR ARMOR <<" + (StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem + 1));
				setItemPurchased(StoreItemProperties.currentItem, true);
				refreshButtonStatus(ButtonPurchaseStatus.Equipped);
				break;
			case 2://spear
			weaponType="Spear";
			weaponNumber=StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem+1;
				setItemPurchased(StoreItemProperties.currentItem, true);
				refreshButtonStatus(ButtonPurchaseStatus.Equipped);
				break;
			case 3://Catapult
			weaponType="Catapult";
			weaponNumber=StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem+1;
				setItemPurchased(StoreItemProperties.currentItem, true);
				refreshButtonStatus(ButtonPurchaseStatus.Equipped);
				break;
			case 4://rocket
			weaponType="Extra";
			purchaseAmmunitionItem();
				break;
			case 5://squad
				weaponType="Squad";
				weaponNumber=StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem+1;
				setItemPurchased(StoreItemProperties.currentItem, true);
				refreshButtonStatus(ButtonPurchaseStatus.Equipped);
				break;
			case 6://combo
				weaponType="Combo";
				purchaseComboItem();
				break;
			}

			// Logs the price together with the category name, item number and price type.
			Dictionary<string, object> analytic = new Dictionary<string, object>();
			analytic["WeaponType"] = weaponType;
			analytic["WeaponNumber"] = weaponNumber;
			analytic["WeaponPriceType"] = itempricetype;
			FacebookManager.instance.LogEvent("StoreItem Purchased", itemprice, analytic);
            // Sends three separate events, each carrying one parameter.
            PBFireBaseAnalytics.Instance.LogEvent("StoreItemPurchased", "WeaponPriceType", itempricetype);
            PBFireBaseAnalytics.Instance.LogEvent("StoreItemPurchased", "WeaponType", weaponType);
            PBFireBaseAnalytics.Instance.LogEvent("StoreItemPurchased", "WeaponNumber", weaponNumber);

			Debug.Log("Upgrade clicked....!");
			GlobalScript.savedata(false);
		}

		else if (sender.userData.Equals(ButtonPurchaseStatus.Equip))
		{
			// Equip on an owned item: the flag makes the Equipped refresh equip it without a
			// charge.
			_purchaseMade = true;
			refreshButtonStatus(ButtonPurchaseStatus.Equipped);
		}
		else if (sender.userData.Equals(ButtonPurchaseStatus.Locked))
		{
			string text = getLockMessage();
			SceneLoader.Instance.show_alert(text, commonToolkit, text1);
		}
		// Reapplies the depths of both labels and their shadows after whichever branch ran.
		if (upgradetext._Shadow != null)
		{
			upgradetext._Shadow.depth = 2;
			upgradetext.depth = -1;
		}
		if (coinstext._Shadow != null)
		{
			coinstext._Shadow.depth = 2;
			coinstext.depth = -1;
		}
	}
	/// <summary>
	/// Same flow as upgradeButtonPressed with two differences. On the offer path itemprice is
	/// parsed from weaponPrice, which must then be numeric text, since int.Parse throws on null or
	/// anything else. The purchase is also logged as one event carrying all three parameters.
	/// </summary>
	public void upgradeButtonPressed2(UIButton sender,string weaponPrice=null)
	{
		if (GlobalScript.purchasedFromInapp || GlobalScript.purchasedFromOffer)
		{
			Debug.Log(">> IN APP PURCHASE IF <<" + GlobalScript.pkId);
			sender.userData = ButtonPurchaseStatus.Purchase;
			if (GlobalScript.purchasedFromInapp)
			{
				switch (GlobalScript.pkId)
				{
				case 1:
					StoreItemProperties.currentItem = 0;
					GlobalScript.weaponForEq = StoreItemsReferences.instance.itemShowCases[0].currentItem;
					StoreItemsReferences.instance.itemShowCases[0].currentItem = 1;
					GlobalScript.weaponPType = StoreItemsReferences.instance.itemShowCases[0].currentItem;
					GlobalScript.forEq = true;
					break;
				case 2:
					StoreItemProperties.currentItem = 1;
					GlobalScript.weaponForEq = StoreItemsReferences.instance.itemShowCases[1].currentItem;
					Debug.Log(">> GlobalScript.weaponForEq: " + GlobalScript.weaponForEq);
					StoreItemsReferences.instance.itemShowCases[1].currentItem = 1;
					GlobalScript.forEq = true;
					GlobalScript.weaponPType = StoreItemsReferences.instance.itemShowCases[1].currentItem;
					break;
				case 3:
					StoreItemProperties.currentItem = 0;
					GlobalScript.weaponForEq = StoreItemsReferences.instance.itemShowCases[0].currentItem;
					StoreItemsReferences.instance.itemShowCases[0].currentItem = 3;
					GlobalScript.forEq = true;
					GlobalScript.weaponPType = StoreItemsReferences.instance.itemShowCases[0].currentItem;
					break;
				case 4:
					StoreItemProperties.currentItem = 1;
					GlobalScript.weaponForEq = StoreItemsReferences.instance.itemShowCases[1].currentItem;
					StoreItemsReferences.instance.itemShowCases[1].currentItem = 3;
					GlobalScript.forEq = true;
					GlobalScript.weaponPType = StoreItemsReferences.instance.itemShowCases[1].currentItem;
					break;
				}
			}
			else
			{
				Debug.Log(">> Availing Discount for: " + GlobalScript.wptp + " , " + (GlobalScript.itNo * 2 - 1));
				GlobalScript.weaponForEq = StoreItemsReferences.instance.itemShowCases[GlobalScript.wptp].currentItem;
				Debug.Log(">> Offer GlobalScript.weaponForEq: " + GlobalScript.weaponForEq);
				StoreItemProperties.currentItem = GlobalScript.wptp;
				StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem = (GlobalScript.itNo * 2 -1);
				GlobalScript.forEq = true;
				GlobalScript.weaponPType = StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem;
				itempricetype = "gems";
				// Overrides the price that updateWeaponOffers may have set.
				itemprice = int.Parse(weaponPrice);
			}
		}
		if (sender.userData.Equals(ButtonPurchaseStatus.Purchase))
		{
			Debug.Log("itempricetype is " + itempricetype + "    itemprice " + itemprice);
			if (!GlobalScript.purchasedFromInapp)
			{
				if (itempricetype.Equals("coins"))
				{
					if (GlobalScript.Cash >= itemprice)
					{
						GlobalScript.Cash -= itemprice;
					}
					else
					{
						GameObject coinsPopup = UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
						coinsPopup.GetComponent<NotificationScreenScript>().confirmPopup("INSUFFICIENT FUNDS", "Not Enough Coins.\nWould you like to purchase?", delegate
						{
							InAppPurchases.inapptype = InAppPurchaseType.CASH;
							InAppPurchases.instance.hideGameObject(false);
						});
						return;
					}
				}
				else if (GlobalScript.Coin >= itemprice)
				{
					GlobalScript.Coin -= itemprice;
				}
				else
				{
					GameObject gemsPopup = UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
					gemsPopup.GetComponent<NotificationScreenScript>().confirmPopup("INSUFFICIENT FUNDS", "Not Enough Gems.\nWould you like to purchase?", delegate
					{
						InAppPurchases.inapptype = InAppPurchaseType.COIN;
						InAppPurchases.instance.hideGameObject(false);
					});
					return;
				}
			}
			
            if (GlobalScript.purchasedFromOffer)
            {
                OffersPopUp.instance.refreshButtonStatus(ButtonPurchaseStatus.Equipped);
            }

			string weaponType=string.Empty;
			int weaponNumber=0;
			_purchaseMade = true;
			GlobalScript.purchasedFromInapp = false;
			switch (StoreItemProperties.currentItem)
			{
			case 0://Bow
				weaponType="Bow";
				weaponNumber=StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem+1;
				Debug.Log(">> IN FOR BOW <<" + (StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem + 1));
				setItemPurchased(StoreItemProperties.currentItem, true);
				refreshButtonStatus(ButtonPurchaseStatus.Equipped);
				break;
			case 1://armor
				weaponType="Armor";
				weaponNumber=StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem+1;
				Debug.Log(">> IN FOR ARMOR <<" + (StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem + 1));
				setItemPurchased(StoreItemProperties.currentItem, true);
				refreshButtonStatus(ButtonPurchaseStatus.Equipped);
				break;
			case 2://spear
				weaponType="Spear";
				weaponNumber=StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem+1;
				setItemPurchased(StoreItemProperties.currentItem, true);
				refreshButtonStatus(ButtonPurchaseStatus.Equipped);
				break;
			case 3://Catapult
				weaponType="Catapult";
				weaponNumber=StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem+1;
				setItemPurchased(StoreItemProperties.currentItem, true);
				refreshButtonStatus(ButtonPurchaseStatus.Equipped);
				break;
			case 4://rocket
				weaponType="Extra";
				purchaseAmmunitionItem();
				break;
			case 5://squad
				weaponType="Squad";
				weaponNumber=StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem+1;
				setItemPurchased(StoreItemProperties.currentItem, true);
				refreshButtonStatus(ButtonPurchaseStatus.Equipped);
				break;
			case 6://combo
				weaponType="Combo";
				purchaseComboItem();
				break;
			}
			
			Dictionary<string, object> analytic = new Dictionary<string, object>();
			analytic["WeaponType"] = weaponType;
			analytic["WeaponNumber"] = weaponNumber;
			analytic["WeaponPriceType"] = itempricetype;
			FacebookManager.instance.LogEvent("StoreItem Purchased", itemprice, analytic);
            PBFireBaseAnalytics.Instance.LogEvent("StoreItemPurchased", new Firebase.Analytics.Parameter[]{
                new Firebase.Analytics.Parameter("WeaponPriceType", itempricetype),
                new Firebase.Analytics.Parameter("WeaponType", weaponType),
                new Firebase.Analytics.Parameter("WeaponNumber", weaponNumber)
            });
			
			Debug.Log("Upgrade clicked....!");
			GlobalScript.savedata(false);
		}
		
		else if (sender.userData.Equals(ButtonPurchaseStatus.Equip))
		{
			_purchaseMade = true;
			refreshButtonStatus(ButtonPurchaseStatus.Equipped);
		}
		else if (sender.userData.Equals(ButtonPurchaseStatus.Locked))
		{
			string text = getLockMessage();
			SceneLoader.Instance.show_alert(text, commonToolkit, text1);
		}
		if (upgradetext._Shadow != null)
		{
			upgradetext._Shadow.depth = 2;
			upgradetext.depth = -1;
		}
		if (coinstext._Shadow != null)
		{
			coinstext._Shadow.depth = 2;
			coinstext.depth = -1;
		}
	}
	/// <summary>
	/// A Rank lock indexes rankNames with its value, and Medals and Stars locks print the value.
	/// Any other key, Level included, gives the episode message. The value is a boxed double, and
	/// concatenation prints it with its own ToString, so 5 shows as "5".
	/// </summary>
	private string getLockMessage()
	{
		switch (itemLock.key)
		{
		case ItemLockKeys.Rank:
			return "Rank " + GlobalScript.rankNames[(int)(double)itemLock.value] + " is required to unlock this item.";
		case ItemLockKeys.Medals:
			return itemLock.value + " medals are required to unlock this item.";
		case ItemLockKeys.Stars:
			return itemLock.value + " stars are required to unlock this item.";
		}
		return "Episode " + itemLock.value + " is required to unlock this item.";
	}
	/// <summary>
	/// Wraps the page by totalItems, so page 7 maps to category 1.
	/// </summary>
	private void scrollEnded(UIAbstractTouchableContainer sender) {
		int currentPage = hScroll.getCurrentPage();
		int currentItem = currentPage % this.totalItems;
		setArrows(currentItem);
	}

	/// <summary>
	/// Selects a category. It swaps the highlighted button and label colours, asks
	/// UpdateStorePosition to move to the category and writes the static category. It then rebuilds
	/// bars, dots and item data in that order. A repeat call with the same category returns early
	/// unless tempItemState was reset to -1.
	/// </summary>
	private void setArrows(int currentItem)
	{
        if (tempItemState == currentItem)
            return;

        tempItemState = currentItem;
		// Each label's parent is its category button, so this finds the button to select.
		_sender = (UIButton)lowerButtonText[currentItem].parentUIObject;
		selectedButton.disable = false;
		lowerButtonText[(int)selectedButton.userData].color = GlobalScript.creamColor;
		selectedButton = _sender;
		selectedButton.disable = true;
		lowerButtonText[(int)selectedButton.userData].color = GlobalScript.greenColor;
		
        UpdateStorePosition.instance.MoveObjectTo(currentItem);

		// The static must be set before the refreshes below, which all read it.
		StoreItemProperties.currentItem = currentItem;
        StoreItemsReferences.instance.itemShowCases[currentItem].UpdateSquadPos();

        RefreshProgressBars();
		refreshWhiteDots();
        refreshCurrentItemData();
    }

	/// <summary>
	/// Replays the slide-ins for the current category without refreshing any data or arrows. For
	/// category 4 below index 4, the ammo panel slides in from 3000 units right instead of from the
	/// left used elsewhere.
	/// </summary>
	private void refreshGroupItemInfo()
	{
		if (windowAnim != null)
		{
			windowAnim.stop();
			windowAnim.setTarget(windowPos + Vector3.right * 3000f);
		}
		if (nameWindowAnim != null)
		{
			nameWindowAnim.stop();
			nameWindowAnim.setTarget(nameWindowPos - Vector3.right * 3000f);
		}
		window.localPosition = windowPos + Vector3.right * 3000f;
		window3.localPosition = windowPos + Vector3.right * 3000f;

		namewindow.localPosition = nameWindowPos - Vector3.right * 3000f;
		namewindow2.localPosition = nameWindowPos - Vector3.right * 3000f;
        namewindow3.localPosition = nameWindowPos - Vector3.right * 3000f;
		cashbutton.positionFromTo(1f, upgradePos + Vector3.right * 3000f, upgradePos, Easing.Exponential.easeOut);
		switch (StoreItemProperties.currentItem)
		{
		case 0:
			windowAnim = window.positionFromTo(1f, windowPos + Vector3.right * 3000f, windowPos, Easing.Exponential.easeOut);
			nameWindowAnim = namewindow.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
			break;
		case 1:
			windowAnim = window.positionFromTo(1f, windowPos + Vector3.right * 3000f, windowPos, Easing.Exponential.easeOut);
			nameWindowAnim = namewindow.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
			break;
		case 2:
			windowAnim = window.positionFromTo(1f, windowPos + Vector3.right * 3000f, windowPos, Easing.Exponential.easeOut);
			nameWindowAnim = namewindow.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
			break;
		case 3:
			windowAnim = window.positionFromTo(1f, windowPos + Vector3.right * 3000f, windowPos, Easing.Exponential.easeOut);
			nameWindowAnim = namewindow.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
			break;
		case 5:
			windowAnim = window.positionFromTo(1f, windowPos + Vector3.right * 3000f, windowPos, Easing.Exponential.easeOut);
			nameWindowAnim = namewindow.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
			break;
		case 4:
			if (StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem < 4)
			{
				nameWindowAnim = namewindow2.positionFromTo(1f, nameWindowPos + Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
			}
			else
			{
				nameWindowAnim = namewindow3.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
				windowAnim = window3.positionFromTo(1f, windowPos + Vector3.right * 3000f, windowPos, Easing.Exponential.easeOut);
			}
			break;
		case 6:
			windowAnim = window3.positionFromTo(1f, windowPos + Vector3.right * 3000f, windowPos, Easing.Exponential.easeOut);
			nameWindowAnim = namewindow3.positionFromTo(1f, nameWindowPos - Vector3.right * 3000f, nameWindowPos, Easing.Exponential.easeOut);
			break;
		}
	}

	/// <summary>
	/// Coroutine that counts a label from start to target over about duration seconds of real time,
	/// so time scale does not slow it. Each frame adds (target - initial start) times the elapsed
	/// fraction of duration: 10 to 20 over 1 second at 60 frames per second adds about 0.17 per
	/// frame. An overshoot snaps to target. The loop ends when the integer parts match, so if they
	/// match on entry the label is not written.
	/// </summary>
	private IEnumerator scoreAnim(UITextInstance scoretext, float start, float target, float duration, bool issound = true)
	{
		animSoundCount = 0;
		// The clip is loaded once, and an AudioSource is added only if this object lacks one.
		if (SettingsLanlerio.isSound && issound)
		{
			if (animsound == null)
			{
				animsound = (Resources.Load("animsound") as AudioClip);
			}
			if (gameObject.GetComponent<AudioSource>() == null)
			{
				animaudio = base.gameObject.AddComponent<AudioSource>();
			}
			else
			{
				animaudio = base.gameObject.GetComponent<AudioSource>();
			}
			if (animaudio && animsound)
			{
				animaudio.clip = animsound;
			}
		}
		float start1 = start;
		int sign = (target > start) ? 1 : -1;
		float startTime = Time.realtimeSinceStartup;
		// Integer comparison: 10 to 10.6 does not loop at all.
		while ((int)target != (int)start)
		{
			if (sign * (target - start) > 0f)
			{
				start += (target - start1) * (Time.realtimeSinceStartup - startTime) / duration;
				startTime = Time.realtimeSinceStartup;
			}
			else
			{
				start = target;
			}
			// Shows whole numbers with group separators, e.g. "1,234".
			scoretext.text = string.Format("{0:N0}", (int)start);
			yield return 0;
			// Restarts the sound after a frame only if it is not already playing, and only during
			// the first 50 frames.
			if (SettingsLanlerio.isSound && animaudio && !animaudio.isPlaying && issound && animSoundCount < 50)
			{
				animaudio.Play();
			}
			animSoundCount++;
		}
	}

	private void Update()
	{
	}
}
