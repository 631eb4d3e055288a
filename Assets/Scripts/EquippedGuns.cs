/*
 * Builds and runs an equipment screen in a Unity menu. Start lays out a right-hand stats window of
 * progress bars, an upgrade button, weapon and armour tabs, and a bottom row of action buttons,
 * then hides the screen. hideGameObject(false) shows it again, reloads the per-category selection
 * counts and starts AnimateAll, which picks the category and calls moveInDirection to fill the
 * window. moveInDirection is the central refresh: it steps StoreItemProperties.currentItem, lets
 * RefreshProgressBars choose which stat rows apply, reads values from the inherited property
 * tables and slides the window in from the right. Most handlers return early while Load_chat.once
 * is set; otherwise they open another screen and hide this one.
 */
using UnityEngine;
using System.Collections;

public class EquippedGuns : StoreItemProperties
{
    /// <summary>
    /// Set in Start and cleared in OnDestroy. Other screens reach the live screen through it, and
    /// ToggleTouches reads this screen's own toolkits through it.
    /// </summary>
    public static EquippedGuns instance = null;
    public float timer = 0.0f;

    public UIToolkit buttonToolkit, textToolkit, commonToolkit;
    private UIText text1, text2, text3;
    public Transform glowPosition;
    public UISprite backg;
    private UISprite alert_buttonBg;
    private UIButton fb_icon;
    private UITextInstance alert_buttonText;
    public GameObject glowType;
    private UIButton leftbutton, rightbutton;
    private UITextInstance gunnametext, guncounttext, guntext, cashtext;
    public UIButton playbuttonSing;

    public AudioClip sound;
    private LoadingSound loadingSoundRef;

    private UISprite window, upgradeimage, cashcoinicon, frame;
    private UIAnimation windowAnim;
    private UITextInstance upgradetext;
    /// <summary>
    /// Category index saved by buttonPressed after each handled command. Because it is static it
    /// outlives this object, and Start steps from the current category back to it when the current
    /// category is past 2.
    /// </summary>
    public static int startShowItem;

    private Vector3 windowPos, upgradePos;

    public GUIText whitedots, greydot;
    public UIButton upgradebutton, nextbutton;

    string[] buttonnamesM = new string[] { "SWITCH", "SHOP", "PROFILE", "LEADERBOARD", "NEXT" };
    string[] buttonnamesMIcon = new string[] { "Switch", "SHOP", "Profile", "Leaderboard", "nextarrow" };
    public string[] buttonnamesS = new string[] { "SWITCH", "SHOP", "NEXT" };
    public string[] buttonnamesSIconStore = new string[] { "Switch.png", "SHOP.png", "nextarrow.png" };
    /// <summary>
    /// Parallel by index to buttonnamesS and buttonnamesSIconStore. createButtons stores each entry
    /// as a button's userData, and lowerpanelButtonPressed casts it back to choose its branch.
    /// </summary>
    EquippedGunsModes[] buttonactionS = new EquippedGunsModes[] { EquippedGunsModes.SwitchWeapon, EquippedGunsModes.Armoury, EquippedGunsModes.Next };
    /// <summary>
    /// Five-button counterpart of buttonactionS, parallel to buttonnamesM and buttonnamesMIcon and
    /// used by createButtonsMultiPlayer.
    /// </summary>
    EquippedGunsModes[] buttonactionM = new EquippedGunsModes[] { EquippedGunsModes.SwitchWeapon, EquippedGunsModes.Armoury, EquippedGunsModes.Profile, EquippedGunsModes.Leaderboard, EquippedGunsModes.Next };
    /// <summary>
    /// For each category, the selected grid index plus one; moveInDirection subtracts the one again
    /// to tell the show case which item to display. Start fills slots 0 to 2, hideGameObject
    /// overwrites slots 0 to 3 and 5, and slot 4 keeps its initial 1.
    /// </summary>
    int[] itemcount = new int[] { 1, 1, 1, 1, 1, 1 };
    string[] itemtypes = new string[] { "ASSAULT RIFLE", "SNIPER RIFLE", "ROCKET LAUNCHER" };
    CameraTargets[] camtargets = new CameraTargets[] { CameraTargets.Gun, CameraTargets.Sniper, CameraTargets.Launcher };
    public Color multiplayerColor;

    UIButton weaponButtonSelected, firstButton;
    UISprite windowWeapon, windowArmour;
    Vector3 winWeaponPos, winArmourPos;
    GameObject BowBg;
    /// <summary>
    /// Category picked by the weapon/armour tabs. The value 1 means the armour tab; any other value
    /// is the weapon category derived from the game type.
    /// </summary>
    int equipCurrentItem;
    UIVerticalLayout hStats;
    public UISprite [] frameBars;
    /// <summary>
    /// Per-device progress-bar height factor and offsets, set by the first device switch in Start
    /// before any bar is created.
    /// </summary>
    float barScaleFactor = 1.0f;
    float barPosFactorX = 1f;
    float barPosFactorY = 0f;
    /// <summary>
    /// These arrays have five slots so they can hold both the three-button single-player row and
    /// the five-button multiplayer row.
    /// </summary>
    UISprite[] ButnIcons = new UISprite[5];
    UITextInstance[] butnLables = new UITextInstance[5];
    UIButton[] butn = new UIButton[5];
    /// <summary>
    /// Together with numberTostart, this is the half-open range of stat rows [numberTostart,
    /// numberTostart + numberOfBarsToDraw). RefreshProgressBars chooses the range and the loops in
    /// moveInDirection reuse it.
    /// </summary>
    int numberOfBarsToDraw = 5;
    int numberTostart;
    int dotwidth, totaldotswidth;
    UISprite bgSingle, bgMulti;
    Vector3 bgSinglePos, bgMultiPos;
    void OnEnable()
    {
        // Clears outside-touch control each time the object becomes active. hideGameObject sets
        // the flag to its hide value just before SetActive, so on showing the screen it ends up
        // false through both paths.
        buttonToolkit.useOutsideTouchControl = false;
    }

    private void Start()
    {
        // Published before base.Start and the rest of setup run, so later calls from other screens
        // find this instance.
        instance = this;

        base.Start();
        // Seeds the first three counts from the selection grids. The +1 turns a zero-based index
        // into the count form that moveInDirection later reverses.
        itemcount[0] = GlobalScript.selectionGridAssaultInt + 1;
        itemcount[1] = GlobalScript.selectionGridSniperInt + 1;
        itemcount[2] = GlobalScript.selectionGridRocketInt + 1;
        text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
        text2 = new UIText(textToolkit, "Tall_24", "Tall_24.png");
        text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
        text2.letterGapControl = 1.2f;
        // On these device factors, the letter gaps of the two main fonts are tightened.
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            text3.letterGapControl = 1.07f;
            text1.letterGapControl = 1.07f;

        }

        // Requires a scene object named SoundAnima carrying a LoadingSound. Without one, Find
        // returns null and the GetComponent call cannot run.
        loadingSoundRef = GameObject.Find("SoundAnima").GetComponent<LoadingSound>();


        // Hidden template used only for measurement. For example, a 400-pixel-wide sprite gives
        // statsW = 400 × 0.9 × 0.724 = 260.64, and the window below is 1.4 times that, about 365
        // pixels wide.
        UISprite tempSprite = commonToolkit.addSprite("UI_Bar_BG.png");
        float statsW = (tempSprite.width * 0.9f) * 0.724f;
        tempSprite.setSize(tempSprite.width * 0.98f, tempSprite.height * 1.5f);
        tempSprite.hidden = true;

        // The default window height is 78% of the screen. On a 750-pixel-tall screen that is 585
        // px, and the phone cases reduce it to 555 px (Iphone) or 540 px (wide phones, unless
        // androidLowerDevice restores 0.74).
        float windowH = (float)Screen.height * 0.78f;
        switch (SceneLoader.Device_Type )
        {
		    case DeviceResolutionType.Ipad:
			    barScaleFactor = 0.93f;
                barPosFactorX = 1.0f;
                barPosFactorY = 0.005f;
			    break;
		    case DeviceResolutionType.IpadRetina:
			    barScaleFactor = 0.9f;
                barPosFactorX = 0.7f;
                barPosFactorY = 0.005f;
			    break;
            case DeviceResolutionType.Iphone:
                windowH = (float)Screen.height * 0.74f;
                barScaleFactor = 0.9f;
                barPosFactorX = 0.65f;
                barPosFactorY = 0.008f;
                break;
            case DeviceResolutionType.IphoneWide:
                windowH = (float)Screen.height * 0.72f;
                if (SceneLoader.androidLowerDevice)
                {
                    windowH = (float)Screen.height * 0.74f;
                }
                barScaleFactor = 0.9f;
                barPosFactorX = 0.65f;
                barPosFactorY = 0.009f;
                break;

            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                windowH = (float)Screen.height * 0.72f;
                if (SceneLoader.androidLowerDevice)
                {
                    windowH = (float)Screen.height * 0.74f;
                }
                barScaleFactor = 0.9f;
                barPosFactorX = 0.6f;
                barPosFactorY = 0.009f;
                break;
        }

        window = commonToolkit.createBackground("WindowEquip.png", statsW * 1.4f, windowH, 1);
        // Vertical gap between stat rows. It is 10% of the template width by default, raised to
        // 23% on iPads and 13% on wide phones in the switch below.
        int valueHStats = (int)(tempSprite.width * 0.1f);
        
        // Default anchor, replaced for each known device type. Those cases add a horizontal offset
        // of 2f / Screen.width, expressed as a fraction of the screen width.
        window.positionFromTopRight(0.12f, 0f);
        switch (SceneLoader.Device_Type )
        {
		    case DeviceResolutionType.Ipad :
		    case DeviceResolutionType.IpadRetina :
                valueHStats = (int)(tempSprite.width * 0.23f);
                window.positionFromTopRight(0.082f, 2f / Screen.width);
                break;
            case DeviceResolutionType.Iphone:
                window.positionFromTopRight(0.1f, 2f / Screen.width);
                break;
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                valueHStats = (int)(tempSprite.width * 0.13f);
                window.positionFromTopRight(0.11f, 2f / Screen.width);
                break;


        }


        hStats = new UIVerticalLayout(valueHStats);

        // Builds one row per stat index, sized by the inherited totalItems. Each row is a
        // transparent container holding an icon, a name, a value and a progress bar. Every row
        // starts in hStats, and RefreshProgressBars later removes and re-adds them.
        gunstats = new UIProgressBar[totalItems];
        statstext = new UITextInstance[totalItems];
        statsdigit = new UITextInstance[totalItems];
        frameBars = new UISprite[totalItems];
        for (int i = 0; i < totalItems; i++)
        {
            tempSprite = commonToolkit.addSprite("UI_Bar_BG.png");
            tempSprite.setSize(tempSprite.width * 0.98f * 0.724f, tempSprite.height * 1.5f);
            // Alpha zero keeps the container invisible, so it only supplies size and a parent for
            // the row's parts.
            tempSprite.color = new Color(0f, 0f, 0f, 0f);
            UISprite stats = commonToolkit.addSprite(statsS[i] + ".png");
            stats.setSize(stats.width * 0.7f, stats.height * 0.7f);
            stats.parentUIObject = tempSprite;
            stats.color = GlobalScript.creamColor;
            stats.positionFromLeft(1.05f);
            // The icons for stat indices 1 and 2 are turned 45 degrees.
            if (i == 1 || i == 2)
            {
                stats.eulerAngles = new Vector3(0, 0, 45);
            }

            // The text scale is 0.9 on _iphone4, 0.8 on the other listed phone factors and 0.7
            // everywhere else. The same rule applies to the value text below.
            if (SceneLoader.DEVICEFACTOR == "_iphone4")
            {
                statstext[i] = text3.addTextInstance(statsSName[i], 0f, 0f, 0.9f);
            }
            else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                statstext[i] = text3.addTextInstance(statsSName[i], 0f, 0f, 0.8f);
            }
            else
            {
                statstext[i] = text3.addTextInstance(statsSName[i], 0f, 0f, 0.7f);
            }

            statstext[i].parentUIObject = tempSprite;
            statstext[i].positionFromTopLeft(-0.5f, 0.01f);
            statstext[i].color = GlobalScript.creamColor;
            if (SceneLoader.DEVICEFACTOR == "_iphone4")
            {
                statsdigit[i] = text3.addTextInstance("0", 0f, 0f, 0.9f);
            }
            else if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                statsdigit[i] = text3.addTextInstance("0", 0f, 0f, 0.8f);
            }
            else
            {
                statsdigit[i] = text3.addTextInstance("0", 0f, 0f, 0.7f);
            }
            statsdigit[i].parentUIObject = tempSprite;
            statsdigit[i].positionFromTopRight(-0.5f, 0f);
            statsdigit[i].color = GlobalScript.creamColor;

            UISprite frameBar = commonToolkit.addSprite("UI_Bar_BG.png");
            frameBar.setSize(frameBar.width * 0.98f * 0.724f, frameBar.height * 0.9f);
            frameBar.parentUIObject = tempSprite;
            frameBar.positionFromBottomLeft(0.05f, 0f);
            // The bar's original width is set to the frame width and its texture is resized on
            // change, so value draws as a fraction of the frame. It starts at 0 until
            // moveInDirection fills it.
            UIProgressBar barstat = UIProgressBar.create(commonToolkit, "Health.png");
            barstat.setSize(frameBar.width, frameBar.height * barScaleFactor);
            barstat.setOriginalWidth(frameBar.width);
            barstat.parentUIObject = tempSprite;
            barstat.positionFromBottomLeft(0.11f * barPosFactorX, barPosFactorY);
            barstat.resizeTextureOnChange = true;
            barstat.value = 0f;
            gunstats[i] = barstat;
            frameBars[i] = tempSprite;
            hStats.addChild(frameBars[i]);
        }
        // The layout is sized to its rows before it is parented and positioned, so positionFromTop
        // works from the final height.
        hStats.matchSizeToContentSize();
        hStats.parentUIObject = window;
        hStats.positionFromTop(0.195f, -0.075f);

        tempSprite = commonToolkit.addSprite("Bar_glow.png");
        // The glow strip spans the window minus 12 pixels at a 1024-pixel reference width. On a
        // 2048-wide screen the subtraction is 24 px.
        tempSprite.setSize(window.width * 1.008f - 12 * Screen.width / 1024.0f, tempSprite.height);
        tempSprite.parentUIObject = window;
        tempSprite.positionFromTop(0.010f, -0.0046f);

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            // Placeholder text; moveInDirection overwrites it with the item name.
            gunnametext = text3.addTextInstance("Gun Name\nSomething", 0f, 0f, 1.2f);
        }
        else
        {
            gunnametext = text3.addTextInstance("Gun Name\nSomething");
        }
        gunnametext.parentUIObject = window;
        gunnametext.positionFromTop(0.035f);
        gunnametext.color = GlobalScript.orangeColor;

        // Resting position of the window. hideGameObject parks the window one screen width to the
        // right, moveInDirection animates it back to this point, and WindowAnimCompleted snaps it
        // here.
        windowPos = window.position;

        float upgradeDistFromBottom = 0.16f;

        switch (SceneLoader.Device_Type )
        {
		    case DeviceResolutionType.Ipad :
		    case DeviceResolutionType.IpadRetina :
                upgradeDistFromBottom = 0.23f;
                break;
            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                upgradeDistFromBottom = 0.19f;
                break;
        }



        // userData 1 routes this button to the upgrade branch of buttonPressed, which ForceUpgrade
        // also reaches.
        upgradebutton = UIButton.create(buttonToolkit, "Upgrade button.png", "Upgrade button.png", 0, 0);
        upgradebutton.showScaleAnim = true;
        upgradebutton.parentUIObject = window;
        upgradebutton.positionFromBottom(0.03f);
        upgradebutton.touchDownSound = sound;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            upgradetext = text3.addTextInstance("UPGRADE", 0f, 0f, 1.2f);
        }
        else
        {
            upgradetext = text3.addTextInstance("UPGRADE");
        }
        upgradebutton.label = upgradetext;
        upgradetext.parentUIObject = upgradebutton;
        upgradetext.positionCenter();
        upgradetext.parentUIObject = window;
        upgradetext.color = GlobalScript.creamColor;
        upgradebutton.userData = 1;
        upgradebutton.onTouchUpInside += buttonPressed;
        // Builds the bottom row and the side buttons. It must run before hideGameObject below,
        // because hideGameObject uses the glowType object that createButtons creates.
        createButtons();

        // The weapon tab starts selected, both disabled and highlighted, so it cannot be pressed
        // again. WeaponArmourButtonClicked moves that state to the tab pressed.
        UIButton weaponButton = UIButton.create(buttonToolkit, "Weapon button.png", "Weapon button pressed.png");
        weaponButton.positionFromTopLeft(0.09f, 0.193f);
        weaponButton.Name = "Weapon";
        weaponButton.touchDownSound = sound;
        weaponButton.onTouchUpInside += WeaponArmourButtonClicked;
        weaponButton.userData = 0;
        weaponButtonSelected = weaponButton;
        firstButton = weaponButton;
        weaponButtonSelected.disabled = true;
        weaponButtonSelected.highlighted = true;
        UITextInstance txt = text1.addTextInstance("WEAPON");
        txt.parentUIObject = weaponButton;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            txt.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        else
        {
            txt.scale = new Vector3(1f, 1f, 1f);
        }
        txt.positionCenter();
        txt.color = GlobalScript.creamColor;

        UIButton armourButton = UIButton.create(buttonToolkit, "Armour button.png", "Armour button pressed.png");
        armourButton.positionFromTopLeft(0.09f, 0.190f + 0.157f);
        weaponButton.userData = 1;
        armourButton.Name = "Armour";
        armourButton.touchDownSound = sound;
        armourButton.onTouchUpInside += WeaponArmourButtonClicked;

        // Phones move both tabs lower and to the right of the positions set above.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                weaponButton.positionFromTopLeft(0.12f, 0.213f);
                armourButton.positionFromTopLeft(0.12f, 0.367f);
                break;
        }
        
        UITextInstance txt1 = text1.addTextInstance("ARMOUR");
        txt1.parentUIObject = armourButton;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            txt1.scale = new Vector3(1.2f, 1.2f, 1.2f);
            txt1.positionFromCenter(-0.02f,-0.07f);
        }
        else
        {
            txt1.scale = new Vector3(1f, 1f, 1f);
            txt1.positionCenter();
        }
        txt1.color = GlobalScript.creamColor;

        // Steps back toward the category shown before. moveInDirection refuses a step that would
        // leave the range 0 to 4, so for example a current item of 3 with startShowItem 1 moves by
        // -2 to 1.
        if (StoreItemProperties.currentItem > 2)
        {
            moveInDirection(startShowItem - StoreItemProperties.currentItem);
        }

        GameObject upperHeader = Instantiate(Resources.Load("UpperHeader")) as GameObject;
        
        // The screen is built hidden. This turns outside-touch control on for both toolkits and
        // deactivates the object until another screen calls hideGameObject(false).
        hideGameObject(true);
    }

    public void createButtons()
    {
        // Hidden template whose width sets the size of each bottom button. Wide phones widen it by
        // 10% in the switch below.
        backg = buttonToolkit.addSprite("profile button.png");
        backg.hidden = true;
        backg.setSize(backg.width * 1.0f, backg.height);

        // A full-width strip at the bottom of the screen, 1.1 times the button height, that hosts
        // the button row.
        bgSingle = commonToolkit.createBackground("White.png", (float)Screen.width, backg.height * 1.1f, GlobalScript.buttonBgColor, 2);
        bgSingle.positionFromBottom(0f);
        bgSinglePos = bgSingle.position;
        int btnOffsetX = (int)(backg.width * 0.02f);
        switch (SceneLoader.Device_Type )
        {
		    case DeviceResolutionType.Ipad :
		    case DeviceResolutionType.IpadRetina :
                btnOffsetX = (int)(backg.width * 0.02f);
                break;
            case DeviceResolutionType.Iphone:
                btnOffsetX = (int)(backg.width * 0.02f);
                break;
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                btnOffsetX = (int)(backg.width * 0.2f);
                backg.setSize(backg.width *1.1f, backg.height);
                break;
        }
        // Spreads three buttons with equal gaps at both edges and between them. For example, (1024
        // − 3 × 300) / 4 = 31 px; the cast applies to the difference before the integer division.
        btnOffsetX = (int)(Screen.width - backg.width * 3f) / 4;
        UIHorizontalLayout hlayout = new UIHorizontalLayout(btnOffsetX);

        for (int i = 0; i < 3; i++)
        {
            UIButton button;
            // The last button (NEXT) uses the profile sprite and is kept as both playbuttonSing
            // and nextbutton.
            if (i != 2)
            {
                button = UIButton.create(buttonToolkit, "brown button.png", "brown button.png");
            }
            else
            {
                button = UIButton.create(buttonToolkit, "profile button.png", "profile button.png");
            }
            button.setSize(backg.width, button.height);
            button.onTouchUpInside += lowerpanelButtonPressed;
            button.showScaleAnim = true;
            button.userData = buttonactionS[i];
            string str_sprite = buttonnamesSIconStore[i];
            if (i == 2)
            {
                playbuttonSing = button;
            }
            // The SHOP button gets a glow. An empty parent under this object holds a prefab
            // instance created at glowPosition, which is then repositioned locally, given the
            // menu3 layer throughout and left inactive until showGlowEffect. The negative x scale
            // mirrors it.
            if (i == 1)
            {

                glowType = new GameObject();
                glowType.transform.parent = this.gameObject.transform;

                GameObject w = (GameObject)Instantiate(Resources.Load("GlowButtons/GlowButton1"), glowPosition.position, glowPosition.rotation);
                w.transform.parent = glowType.transform;
                w.transform.localPosition = new Vector3(4.96f, 1.458f, 25);
                w.transform.localScale = new Vector3(-0.5f, 0.5f, 0.5f);
                w.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
                setLayer(w, LayerMask.NameToLayer("menu3"));
                glowType.SetActive(false);

                // Device-specific placement of the glow. The 1024×600 screen check after the
                // switch overrides whichever case applied.
                switch (SceneLoader.Device_Type)
                {
                    case DeviceResolutionType.Iphone:
                        w.transform.localPosition = new Vector3(4.96f, 1.462f, 25);
                        w.transform.localScale = new Vector3(-0.58f, 0.6f, 0.5f);
                        break;
                    case DeviceResolutionType.IphoneWide:
                        w.transform.localPosition = new Vector3(4.96f, 1.465f, 25);
                        w.transform.localScale = new Vector3(-0.68f, 0.66f, 0.5f);
                        if (SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
                        {
                            w.transform.localPosition = new Vector3(4.96f, 1.464f, 25);
                            w.transform.localScale = new Vector3(-0.64f, 0.62f, 0.5f);
                        }
                        break;
                    case DeviceResolutionType.Iphone6:
                    case DeviceResolutionType.Iphone6p:
                        w.transform.localPosition = new Vector3(4.96f, 1.465f, 25);
                        w.transform.localScale = new Vector3(-0.68f, 0.66f, 0.5f);
                        break;
                }

                if (Screen.width == 1024 && Screen.height == 600)
                {
                    w.transform.localPosition = new Vector3(4.96f, 1.464f, 25);
                    w.transform.localScale = new Vector3(-0.65f, 0.65f, 0.5f);
                }
            }
            UISprite icon = commonToolkit.addSprite(str_sprite, 0, 0, -3);
            icon.parentUIObject = button;
            icon.setSize(icon.width * 0.9f, icon.height * 0.9f);
            icon.positionFromBottom(0.14f);
            icon.color = GlobalScript.creamColor;
            UITextInstance txt = text3.addTextInstance(buttonnamesS[i]);
            txt.color = GlobalScript.creamColor;
            txt.parentUIObject = button;
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                txt.scale = new Vector3(1.2f, 1.2f, 1.2f);
                txt.positionFromTop(0.2f, -0.11f);
            }
            txt.positionFromTop(0.2f);
            hlayout.addChild(button);
            if (i == 2)
            {
                nextbutton = button;
            }
            butn[i] = button;
            ButnIcons[i] = icon;
            butnLables[i] = txt;
        }
        hlayout.matchSizeToContentSize();
        hlayout.parentUIObject = bgSingle;
        hlayout.positionCenter();


        // Profile and leaderboard squares on the left edge share lowerpanelButtonPressed through
        // their userData. The Facebook square routes to BIOMenu.instance's handler instead, with
        // an int ModeItem value.
        UIButton profileButton = UIButton.create(buttonToolkit, "square_button.png", "square_button.png");
        profileButton.setSize(profileButton.width * 0.85f, profileButton.height * 0.85f);
        profileButton.onTouchUpInside += lowerpanelButtonPressed;
        profileButton.showScaleAnim = true;
        profileButton.userData = EquippedGunsModes.Profile;
        profileButton.positionFromTopLeft(0.1f, 0.015f);
        UISprite profileIcon = commonToolkit.addSprite("Profile.png", 0, 0, -2);
        profileIcon.parentUIObject = profileButton;
        profileIcon.setSize(profileIcon.width * 0.85f, profileIcon.height * 0.85f);
        profileIcon.positionCenter();
        profileIcon.color = GlobalScript.creamColor;

        UIButton leaderboardButton = UIButton.create(buttonToolkit, "square_button.png", "square_button.png");
        leaderboardButton.setSize(leaderboardButton.width * 0.85f, leaderboardButton.height * 0.85f);
        leaderboardButton.onTouchUpInside += lowerpanelButtonPressed;
        leaderboardButton.showScaleAnim = true;
        leaderboardButton.userData = EquippedGunsModes.Leaderboard;
        leaderboardButton.positionFromTopLeft(0.25f, 0.015f);
        UISprite leaderboardIcon = commonToolkit.addSprite("Leaderboard.png", 0, 0, -2);
        leaderboardIcon.parentUIObject = leaderboardButton;
        leaderboardIcon.setSize(leaderboardIcon.width * 0.85f, leaderboardIcon.height * 0.85f);
        leaderboardIcon.positionCenter();
        leaderboardIcon.color = GlobalScript.creamColor;

        UIButton fbButton = UIButton.create(buttonToolkit, "square_button.png", "square_button.png");
        fbButton.setSize(fbButton.width * 0.85f, fbButton.height * 0.85f);
        fbButton.onTouchUpInside += BIOMenu.instance.lowerpanelButtonPressed;
        fbButton.showScaleAnim = true;
        fbButton.userData = (int)ModeItem.Facebook;
        fbButton.positionFromBottomLeft(0.35f, 0.015f);

        // The Facebook icon is a button parented to its square. The alert badge and its empty text
        // start hidden.
        fb_icon = UIButton.create(commonToolkit, "facebook icon.png", "facebook icon.png", 0, 0, -2);
        fb_icon.userData = (int)ModeItem.Facebook;
        fb_icon.color = GlobalScript.creamColor;
        fb_icon.setSize(fb_icon.width, fb_icon.height);
        fb_icon.parentUIObject = fbButton;       
        fb_icon.positionCenter();

        alert_buttonBg = commonToolkit.addSprite("Message alert icon.png", 0, 0);
        alert_buttonBg.setSize(alert_buttonBg.width * 0.8f, alert_buttonBg.height * 0.8f);
        alert_buttonBg.parentUIObject = fb_icon;
        alert_buttonBg.positionFromTopRight(-0.15f, -0.35f);
        alert_buttonBg.hidden = true;

        alert_buttonText = text2.addTextInstance(string.Empty, 0f, 0f, 0.8f);
        alert_buttonText.color = GlobalScript.creamColor;
        alert_buttonText.parentUIObject = alert_buttonBg;
        alert_buttonText.positionFromCenter(-0.02f, -0.043f);
        alert_buttonText.hidden = true;

        fb_icon.showScaleAnim = true;

        // The chat square gets no touch handler here; it is identified by the name "chat".
        UIButton chatButton = UIButton.create(buttonToolkit, "square_button.png", "square_button.png",0,0 , 3);
        chatButton.showScaleAnim = true;
        chatButton.setSize(chatButton.width * 0.85f, chatButton.height * 0.85f);
        chatButton.positionFromBottomLeft(0.195f, 0.015f);
        chatButton.setName("chat");

        UISprite chatIcon = commonToolkit.addSprite("chat.png", 0, 0, -2);
        chatIcon.setSize(chatIcon.width * 0.85f, chatIcon.height * 0.85f);
        chatIcon.parentUIObject = chatButton;
        chatIcon.positionCenter();
        chatIcon.color = GlobalScript.creamColor;

        // Phones place the four side squares at different heights from the defaults above.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                profileButton.positionFromTopLeft(0.18f, 0.015f);
                leaderboardButton.positionFromTopLeft(0.34f, 0.015f);
                fbButton.positionFromBottomLeft(0.39f, 0.015f);
                chatButton.positionFromBottomLeft(0.22f, 0.015f);
                break;
        }
    }

    /// <summary>
    /// Waits 1.5 seconds after the screen is shown, then lights the SHOP glow, but only if no
    /// recommendation screen exists or it is inactive in the hierarchy.
    /// </summary>
    public IEnumerator showGlowEffect()
    {
        Debug.Log("equiiped guns shine effect******");
        yield return new WaitForSeconds(1.5f);

        if (WeaponReccomend.instance == null || !WeaponReccomend.instance.gameObject.activeInHierarchy)
        {
            glowType.SetActive(true); 
        } 

    }

    /// <summary>
    /// Five-button variant of createButtons that places a standalone Facebook icon. It writes the
    /// same fb_icon, alert_buttonBg and alert_buttonText fields, so whichever builder runs last
    /// owns them.
    /// </summary>
    public void createButtonsMultiPlayer()
    {
        UISprite tempSprite = buttonToolkit.addSprite("profile button.png");

        tempSprite.setSize(tempSprite.width * 0.8f, tempSprite.height);
        tempSprite.hidden = true;

        bgMulti = commonToolkit.createBackground("White.png", (float)Screen.width, tempSprite.height * 1.1f, GlobalScript.buttonBgColor, 1);
        bgMulti.positionFromBottom(0f);
        bgMultiPos = bgMulti.position;
        int btnOffsetX = (int)(tempSprite.width * 0.02f);
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
                btnOffsetX = (int)(tempSprite.width * 0.02f);
                break;
            case DeviceResolutionType.Iphone:
                btnOffsetX = (int)(tempSprite.width * 0.02f);
                break;
            case DeviceResolutionType.IphoneWide:
                btnOffsetX = (int)(tempSprite.width * 0.2f);
                break;
            case DeviceResolutionType.Iphone6:
                btnOffsetX = (int)(tempSprite.width * 0.2f);
                break;
            case DeviceResolutionType.Iphone6p:
                btnOffsetX = (int)(tempSprite.width * 0.2f);
                break;
        }

        // Equal gaps for five buttons: for example (1024 − 5 × 180) / 6 = 20 px after integer
        // division of 124.
        btnOffsetX = (int)(Screen.width - tempSprite.width * 5f) / 6;
        UIHorizontalLayout hlayout = new UIHorizontalLayout(btnOffsetX);

        fb_icon = UIButton.create(commonToolkit, "facebook icon.png", "facebook icon.png", 0, 0);
        fb_icon.userData = (int)ModeItem.Facebook;
        fb_icon.color = GlobalScript.creamColor;
        fb_icon.setSize(fb_icon.width, fb_icon.height);
        fb_icon.positionFromBottomLeft(0.3f, 0.015f);
        fb_icon.onTouchUpInside += BIOMenu.instance.lowerpanelButtonPressed;

        alert_buttonBg = commonToolkit.addSprite("Message alert icon.png", 0, 0);
        alert_buttonBg.setSize(alert_buttonBg.width * 0.8f, alert_buttonBg.height * 0.8f);
        alert_buttonBg.parentUIObject = fb_icon;
        alert_buttonBg.positionFromTopRight(-0.15f, -0.35f);
        alert_buttonBg.hidden = true;

        alert_buttonText = text2.addTextInstance(string.Empty, 0f, 0f, 0.8f);
        alert_buttonText.color = GlobalScript.creamColor;
        alert_buttonText.parentUIObject = alert_buttonBg;
        alert_buttonText.positionFromCenter(-0.02f, -0.043f);
        alert_buttonText.hidden = true;

        fb_icon.showScaleAnim = true;
        
        for (int i = 0; i < 5; i++)
        {
            UIButton button;
            // Index 4 is NEXT; it uses the profile sprite and becomes nextbutton.
            if (i != 4)
            {
                button = UIButton.create(buttonToolkit, "brown button.png", "brown button.png");
            }
            else
            {
                button = UIButton.create(buttonToolkit, "profile button.png", "profile button.png");
            }
            button.setSize(button.width * 0.8f, button.height);
            button.onTouchUpInside += lowerpanelButtonPressed;
            button.showScaleAnim = true;
            button.userData = buttonactionM[i];

            UISprite icon = commonToolkit.addSprite(buttonnamesMIcon[i] + ".png");
            icon.parentUIObject = button;
            icon.setSize(icon.width * 0.9f, icon.height * 0.9f);
            icon.positionFromBottom(0.12f);
            UITextInstance txt = text3.addTextInstance(buttonnamesM[i]);
            txt.color = GlobalScript.creamColor;
            txt.parentUIObject = button;
            txt.positionFromTop(0.2f);
            hlayout.addChild(button);
            if (i == 4)
            {
                nextbutton = button;
            }
            butn[i] = button;
            ButnIcons[i] = icon;
            butnLables[i] = txt;

        }
        hlayout.matchSizeToContentSize();
        hlayout.parentUIObject = bgMulti;
        hlayout.positionCenter();
    }

    private void UpdateButtonlabels()
    {
    }
    /// <summary>
    /// Shows or hides the screen. When showing, it restarts the glow timer, reactivates chat, marks
    /// the header flow as EquippedItems, parks the window off to the right and refreshes the
    /// counts. It then starts AnimateAll; passing firstTime skips the window refresh there.
    /// </summary>
    public void hideGameObject(bool hide,bool firstTime=false)
    {
        buttonToolkit.useOutsideTouchControl = hide;
        commonToolkit.useOutsideTouchControl = hide;
        // Activation comes before the StartCoroutine calls below, because Unity cannot start a
        // coroutine on an inactive object.
        gameObject.SetActive(!hide);
        StopCoroutine(showGlowEffect());
        glowType.SetActive(false);
        if (!hide)
        {
            StartCoroutine(showGlowEffect());
            if (Load_chat.instance != null)
            {
                Load_chat.instance.gameObject.SetActive(true);
                Load_chat.forceClose = false;
            }
            UpperHeader.prevMenuFlowScreen = MenuFlowScreens.EquippedItems;
            UpperHeader.menuFlowScreen = MenuFlowScreens.EquippedItems;
            // The window is parked one screen width to the right, so the slide in moveInDirection
            // starts off-screen.
            window.position = windowPos + (Vector3.right * (float)Screen.width);
            itemcount[0] = GlobalScript.selectionGridBowInt + 1;
            itemcount[1] = GlobalScript.selectionGridArmorInt + 1;
            itemcount[2] = GlobalScript.selectionGridSpearInt + 1;
            itemcount[3] = GlobalScript.selectionGridCatapultInt + 1;
            itemcount[5] = GlobalScript.selectionGridSquadInt + 1;

            StartCoroutine(AnimateAll(firstTime));
        }
        else 
        {
            StopCoroutine(showGlowEffect());
            glowType.SetActive(false);
        }
    }
    /// <summary>
    /// Yields one frame, then picks the category: 1 (armour) is kept, and otherwise the weapon
    /// category follows the game type. It moves the 3D showcase, shows the matching model, and
    /// refreshes in place with moveInDirection(0) unless firstTime.
    /// </summary>
    IEnumerator AnimateAll(bool firstTime)
    {       
        yield return 0;
        {
            if (equipCurrentItem != 1)
            {
                equipCurrentItem = (int)BIOMenu.gameType == (int)GameType.SinglePlayer ?
                    (int)PlayGameType.singlePlayWeapon : (int)PlayGameType.multiPlayType;
            }
            UpdateStorePosition.instance.MoveObjectTo(equipCurrentItem);
            StoreItemProperties.currentItem = equipCurrentItem;
            BIOMenu.instance.ToggleBowVisibility(true, equipCurrentItem);
            if (!firstTime)
            {
                moveInDirection(0);
            }
            // During the starting tutorial, this marks the level as selected in MenuTutorial so
            // the tutorial can advance.
            if (AppPrefsNew.GetBool("IsStartingTut", true) && TutorialSteps.instance != null && MenuTutorial.instance != null)
            {
                MenuTutorial.instance.levelSelected = true;
            }
        }

    }
    /// <summary>
    /// Moves the disabled and highlighted state to the pressed tab, then walks currentItem one step
    /// at a time so that each intermediate call to moveInDirection runs.
    /// </summary>
    private void WeaponArmourButtonClicked(UIButton sender)
    {
        if (Load_chat.once)
        {
            return;
        }
        weaponButtonSelected.highlighted = false;
        weaponButtonSelected.disabled = false;
        weaponButtonSelected = sender;
        weaponButtonSelected.disabled = true;
        weaponButtonSelected.highlighted = true;
        if (sender.Name == "Weapon")
        {
            equipCurrentItem = (int)BIOMenu.gameType == (int)GameType.SinglePlayer ?
                (int)PlayGameType.singlePlayWeapon : (int)PlayGameType.multiPlayType;
            // dir is the sign of (equipCurrentItem − 1). For example, a weapon category of 3 gives
            // dir = 1 and two steps from armour (1) to 3.
            int dir = (equipCurrentItem - 1) / Mathf.Abs(equipCurrentItem - 1);
            UpdateStorePosition.instance.MoveObjectTo(equipCurrentItem);
            for (int i = 0; i < Mathf.Abs(equipCurrentItem - 1); i++)
            {
                moveInDirection(dir);
            }
        }
        else if (sender.Name == "Armour")
        {
            // Mirror of the weapon branch. From category 3, dir = −1 and two steps reach 1, after
            // which the armour index is recorded.
            int dir = (1 - equipCurrentItem) / Mathf.Abs(1 - equipCurrentItem);
            UpdateStorePosition.instance.MoveObjectTo(StoreItemProperties.ARMOUR);
            for (int i = 0; i < Mathf.Abs(1 - equipCurrentItem); i++)
            {
                moveInDirection(dir);
            }
            equipCurrentItem = 1;

        }
    }

    /// <summary>
    /// Takes every stat row out of hStats and blanks it, then re-adds only the rows for the current
    /// category. The range is rows 0–3 for category 0, row 4 for 1, rows 0–1 for 2, 3 and 5, and
    /// none for 4. Any other value keeps the previous range.
    /// </summary>
    private void RefreshProgressBars()
    {
        // The parent is saved first so that, once the layout is rebuilt and resized, it is
        // reattached and placed where Start put it.
        UIObject parent = hStats.parentUIObject;
        for (int i = 0; i < totalItems; i++)
        {
            statstext[i].text = string.Empty;
            statsdigit[i].text = string.Empty;
            frameBars[i].scale = Vector3.zero;
            hStats.removeChild(frameBars[i], false);
        }
        switch (StoreItemProperties.currentItem)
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

        for (int i = numberTostart; i < numberTostart + numberOfBarsToDraw; i++)
        {
            frameBars[i].localScale = Vector3.one;
            hStats.addChild(frameBars[i]);
        }
        hStats.matchSizeToContentSize();
        hStats.parentUIObject = parent;
        hStats.positionFromTop(0.195f, -0.075f);       
    }

    private void refreshWhiteDots()
    {
    }

    private void refreshGreyDot()
    {
    }
    /// <summary>
    /// Dispatches on the action stored in userData. Outside-touch control is enabled before
    /// switching, and each branch then hands over to another screen.
    /// </summary>
    private void lowerpanelButtonPressed(UIButton sender)
    {
        EquippedGunsModes command = (EquippedGunsModes)sender.userData;
        if (Load_chat.once)
        {
            return;
        }
        buttonToolkit.useOutsideTouchControl = true;
        commonToolkit.useOutsideTouchControl = true;
        switch (command)
        {
            case EquippedGunsModes.Profile:
                Instantiate(Resources.Load("ShowProfile"));
                hideGameObject(true);
                break;
            case EquippedGunsModes.Leaderboard:
                Instantiate(Resources.Load("ShowLeaderBoard"));
                hideGameObject(true);
                break;
            case EquippedGunsModes.Armoury:
                Load_chat.forceClose = true;
                // Opens the store on the next item to purchase in the current category, as chosen
                // by SceneLoader.
                int itemtoshow = SceneLoader.Instance.GetNextItemToPurchase(StoreItemProperties.currentItem);
                StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem = itemtoshow;
                StoreItemsLanlerio.instance.hideGameObject(false);



                UpperHeader.instance.ToggleFbIcons(false);
                hideGameObject(true);
                FacebookManager.instance.LogEvent("Shop Clicked");
                PBFireBaseAnalytics.Instance.LogEvent("ShopClicked");
                break;
            case EquippedGunsModes.Next:
                if (MenuTutorial.instance != null)
                {
                    Destroy(MenuTutorial.instance.gameObject);
                }
                // Single player goes through MapSelectionLanlerio's play handler; multiplayer
                // swaps the model to the squad and opens squad selection.
                if (BIOMenu.gameType == GameType.SinglePlayer)
                {
                    StartCoroutine(showBatteryAnimationThenPlay(sender));
                }
                else
                {
                    BIOMenu.instance.ToggleBowVisibility(false, 0);
                    BIOMenu.instance.ToggleBowVisibility(true, StoreItemProperties.SQUAD);
                    SquadSelectionScript.instance.hideGameObject(false);
                    hideGameObject(true);
                }
                break;
            case EquippedGunsModes.SwitchWeapon:
                Load_chat.forceClose = true;              
                // Same as the Armoury branch, but it opens the store on the highest item purchased
                // in this category.
                int itemtoshow2 = SceneLoader.Instance.GetMaximumItemPurchased(StoreItemProperties.currentItem);
                StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem = itemtoshow2;
                StoreItemsLanlerio.instance.hideGameObject(false);
                UpperHeader.instance.ToggleFbIcons(false);
                hideGameObject(true);
                Load_chat.forceClose = true;
                FacebookManager.instance.LogEvent("Shop Clicked");
                PBFireBaseAnalytics.Instance.LogEvent("ShopClicked");
                break;
        }
    }

    /// <summary>
    /// Forwards the press to the map selection screen, then yields one frame.
    /// </summary>
    IEnumerator showBatteryAnimationThenPlay(UIButton sender )
    {
        MapSelectionLanlerio.instance.playButtonPressed(sender);
        yield return 0;
    }
    public void ForceUpgrade()
    {
        buttonPressed(upgradebutton);
    }
    /// <summary>
    /// Handles the window buttons by userData: 0 opens the store, 1 opens upgrades and starts the
    /// reward video, and 2 and 3 step the category left or right. After any handled command, it
    /// records the category in startShowItem.
    /// </summary>
    private void buttonPressed(UIButton sender)
    {
        int command = (int)sender.userData;
        if (Load_chat.once)
        {
            return;
        }
        switch (command)
        {
            case 0:
                StoreItemsLanlerio.instance.hideGameObject(false);
                hideGameObject(true);
                Load_chat.forceClose = true;
                break;
            case 1:
                UpgradeItems.instance.hideGameObject(false);

                UpperHeader.instance.ToggleFbIcons(false);
                hideGameObject(true);
                Load_chat.forceClose = true;
            
                GlobalScript.rewardactivate = true;
                UpgradeItems.instance.showrewardvideo();
                break;
            case 2:
                moveInDirection(-1);
                break;
            case 3:
                moveInDirection(1);
                break;
        }
        startShowItem = StoreItemProperties.currentItem;
    }

    /// <summary>
    /// Steps the category and redraws the window. The step is refused when the result would fall
    /// outside 0 to 4; for example, from 4 a step of +1 returns without any change.
    /// </summary>
    private void moveInDirection(int dir)
    {
        if (StoreItemProperties.currentItem + dir < 0 || StoreItemProperties.currentItem + dir > 4)
        {
            return;
        }
        StoreItemProperties.currentItem += dir;
        // Points the 3D show case at the selected item, converting the stored count back to an
        // index (a count of 3 shows item 2).
        StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem = itemcount[StoreItemProperties.currentItem] - 1;
        RefreshProgressBars(); 
        for (int i = numberTostart; i < numberTostart + numberOfBarsToDraw; i++)
        {
            statstext[i].text = getItemName(i);
        }
        // Loads the inherited per-item tables, which the loop below reads: each stat's value at
        // its selected upgrade level.
        loadGunInfo(StoreItemProperties.currentItem);
        float[] progress = new float[totalItems];
        for (int i = numberTostart; i < numberTostart + numberOfBarsToDraw; i++)
        {

            float actualvalue = float.Parse((itemPropertiesList[i][itemUpgradeLevelsSelected[i]] as Hashtable)["value"].ToString());
            statsdigit[i].text = "" + actualvalue;
            // Progress is the value divided by the category's maximum for that stat, with a floor
            // of 0.01 so a bar never draws empty. For example, 30/120 gives 0.25, and 0 becomes
            // 0.01.
            progress[i] = (actualvalue) / (StoreItemProperties.itemPropertiesMaxValues[StoreItemProperties.currentItem, i]);
            progress[i] = progress[i] < 0.01f ? 0.01f : progress[i];
            gunstats[i].value = progress[i];
        }
        // Replaces only the first space with a line break so the name wraps onto two lines, for
        // example "LONG BOW X" becomes "LONG\nBOW X".
        char[] itemnamewithspace = itemname.ToCharArray();
        for (int i = 0; i < itemnamewithspace.Length; i++)
        {
            if (itemnamewithspace[i] == ' ')
            {
                itemnamewithspace[i] = '\n';
                break;
            }
        }
        gunnametext.text = new string(itemnamewithspace);
        // Slides the window over one second from a screen width to the right back to its rest
        // point, with exponential ease-out. The completion handler then snaps it there.
        windowAnim = window.positionFromTo(1f, windowPos + Vector3.right * (float)Screen.width, windowPos, Easing.Exponential.easeOut);
        windowAnim.onComplete += WindowAnimCompleted;

        // The upgrade button is disabled only when every shown stat is at level 4. The first stat
        // below 4 enables it and ends the loop. With no rows (category 4) the loop does not run,
        // and the button keeps its previous state.
        for (int i = numberTostart; i < numberTostart + numberOfBarsToDraw; i++)
        {
            if (itemUpgradeLevelsSelected[i] == 4)
            {
                upgradebutton.disabled = true;
                upgradebutton.setSpriteImage("Upgrade button pressed.png");
            }
            else
            {
                upgradebutton.disabled = false;
                upgradebutton.setSpriteImage("Upgrade button.png");
                break;
            }
        }
    }
    private void refreshLeftRightButton()
    {
    }

    private void OnDestroy()
    {
        instance = null;
    }

    private void GoToSqaudSelection()
    {
    }
    public void buttonPressedForButton(int test)
    {
        StartCoroutine(buttonPressedForButton_(test));
    }
    /// <summary>
    /// Starts single-player level `test` when energy allows. If energy is below CutEnergy, it shows
    /// the energy notification and stops. Otherwise the active weapon system picks a recommended
    /// weapon: -1 means none, so energy is spent and the level loads; any other number opens the
    /// recommendation screen instead.
    /// </summary>
    IEnumerator buttonPressedForButton_(int test)
    {
        if (GlobalScript.energy < GlobalScript.CutEnergy)
        {
            buttonToolkit.useOutsideTouchControl = false;
            commonToolkit.useOutsideTouchControl = false;
            GameObject notificationScreen = Instantiate(Resources.Load("Notification")) as GameObject;
            notificationScreen.GetComponent<NotificationScreenScript>().energyScreen();
            yield break;
        }
        GlobalScript.level = test;
        BIOMenu.gameType = GameType.SinglePlayer;
        int recommendedNo = -1;
        if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Bow)
        {
            BowSystem.BowController();
            recommendedNo = BowSystem.weaponDetails.weaponNum;
            Debug.Log("recommendedNo   "+recommendedNo); 
        }
        else if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
        {
            SpearSystem.SpearController();
            recommendedNo = SpearSystem.weaponDetails.weaponNum;
        }
        else
        {
            CatapultSystem.CatapultController();
            recommendedNo = CatapultSystem.weaponDetails.weaponNum;
        }

        // No recommendation: touches are blocked, energy is spent and saved, and after 2.5 seconds
        // the menu sound stops and the scene with index 10 + level loads. For example, level 3
        // loads scene 13.
        if (recommendedNo == -1)
        {
            LoaderIndicator.ShowLoader(0);
            ToggleTouches(true);
            GlobalScript.energy -= GlobalScript.CutEnergy;
            GlobalScript.savedata();
            UpperHeader.instance.showPowerPaneAnimation(GlobalScript.CutEnergy);
            yield return new WaitForSeconds(2.5f);
            {
                GameObject g = GameObject.Find("SoundAnima");
                if (g != null && g.GetComponent<AudioSource>().isPlaying)
                {
                    g.GetComponent<AudioSource>().Stop();
                }
            }
            SceneLoader.setParameters(true, SplashType.BackGround, FadingStatus.FadeIn, "", 10 + GlobalScript.level);
            LoaderIndicator.HideLoader();
            ToggleTouches(false);
            FacebookManager.instance.LogEvent("Singleplayer Played", GlobalScript.level);
            PBFireBaseAnalytics.Instance.LogEvent("SingleplayerPlayed", "LevelNo", GlobalScript.level);
        }
        else
        {
            Debug.Log("recommendedNo   " + recommendedNo); 
            LoaderIndicator.HideLoader();
            ToggleTouches(false);
            // A recommendation hides the SHOP glow and reuses the existing recommendation screen
            // or loads a new one.
            if (WeaponReccomend.instance != null)
            {
                StopCoroutine(showGlowEffect());
                glowType.SetActive(false);
                WeaponReccomend.instance.hideGameObject(false);
            }
            else
            {
                StopCoroutine(showGlowEffect());
                glowType.SetActive(false);
                Instantiate(Resources.Load("Reccomendation"));
            }
        }
    }
     
    public void afterRecommended()
    {
        StartCoroutine(_afterRecommended());
    }
    /// <summary>
    /// The spend-and-load half of buttonPressedForButton_, run once the recommendation screen is
    /// done. It uses the level already stored in GlobalScript.level.
    /// </summary>
    IEnumerator _afterRecommended()
    {
        GlobalScript.energy -= GlobalScript.CutEnergy;
        GlobalScript.savedata();
        UpperHeader.instance.showPowerPaneAnimation(GlobalScript.CutEnergy);
        yield return new WaitForSeconds(2.5f);
        SceneLoader.setParameters(true, SplashType.BackGround, FadingStatus.FadeIn, "", 10 + GlobalScript.level);
        FacebookManager.instance.LogEvent("Singleplayer Played", GlobalScript.level);
        PBFireBaseAnalytics.Instance.LogEvent("SingleplayerPlayed", "LevelNo", GlobalScript.level);
    }
    private void WindowAnimCompleted()
    {
        window.position = windowPos;
    }

    /// <summary>
    /// Depth-first, setting the layer on the object and on every descendant so the whole glow
    /// prefab renders on the same layer.
    /// </summary>
    void setLayer(GameObject obj, int layer)
    {
        obj.layer = layer;
        int childCount = obj.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            setLayer(obj.transform.GetChild(i).gameObject, layer);
        }
    }

    /// <summary>
    /// Sets outside-touch control on this screen's two toolkits and on three UpperHeader toolkits
    /// at once. It requires both instances to exist.
    /// </summary>
    void ToggleTouches(bool enable)
    {
        EquippedGuns.instance.buttonToolkit.useOutsideTouchControl = enable;
        EquippedGuns.instance.commonToolkit.useOutsideTouchControl = enable;
        UpperHeader.instance.offersToolkit.useOutsideTouchControl = enable;
        UpperHeader.instance.commonToolkit.useOutsideTouchControl = enable;
        UpperHeader.instance.buttonToolkit.useOutsideTouchControl = enable;
    }
}
