/*
 * Builds and runs the squad screen: a stats window that slides in from the right, a bottom row of
 * action buttons, square side buttons, and a delayed glow on the last bottom button. Start and
 * createButtons build every sprite once through the three UIToolkit instances and then hide the
 * screen. Later, hideGameObject(false) shows it, reloads the per-category selection counts and
 * starts AnimateAll, which jumps the store to category 5 and fills the bars through
 * moveInDirection. Apart from AnimateAll's reset to 5, moveInDirection is the one place that
 * changes StoreItemProperties.currentItem and rewrites the stat texts, bar values and item name.
 * Tap handlers route by each button's userData, open another menu through its
 * hideGameObject(false) and hide this one, and Load_chat.once blocks them all.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Inherits from StoreItemProperties the stat arrays and item data (totalItems, statsSS,
/// statsSquadName, gunstats, statstext, statsdigit, itemPropertiesList, itemUpgradeLevelsSelected,
/// itemname, loadGunInfo) that Start and moveInDirection fill and read.
/// </summary>
public class SquadSelectionScript : StoreItemProperties
{	
	#region vars.	
	
	/// <summary>
	/// Singleton handle: Start sets it and OnDestroy clears it, so it is null before Start and
	/// after destruction.
	/// </summary>
	public static SquadSelectionScript instance = null;
	
	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	public UIToolkit commonToolkit;
	
	/// <summary>
	/// Bitmap fonts built in Start; text3 draws most labels, text1 the hint and side-button
	/// captions, and text2 the alert badge count.
	/// </summary>
	UIText text1;
	UIText text2;
	UIText text3;

	public float timer;
	/// <summary>
	/// The name, icon and action arrays are parallel: entry i of each belongs to the same bottom
	/// button, so any reorder must be applied to all of them. The "M" set has five entries for the
	/// multiplayer row and the "S" set has three for the single-player row.
	/// </summary>
	string[] buttonnamesM = {"SWITCH","SHOP","PROFILE","LEADERBOARD","NEXT"};
	string[] buttonnamesMIcon = {"Switch","SHOP","Profile","Leaderboard", "nextarrow"};
	string[] buttonnamesS = {"SWITCH","SHOP","NEXT"};
	/// <summary>
	/// Unlike buttonnamesMIcon, these entries already carry the ".png" suffix, so createButtons
	/// passes them to addSprite unchanged.
	/// </summary>
	string[] buttonnamesSIcon = {"Switch.png","SHOP.png" , "nextarrow.png"};
		
	EquippedGunsModes[] buttonactionS = {EquippedGunsModes.SwitchWeapon, EquippedGunsModes.Armoury, EquippedGunsModes.Next};
	EquippedGunsModes[] buttonactionM = {EquippedGunsModes.SwitchWeapon, EquippedGunsModes.Armoury, EquippedGunsModes.Profile, EquippedGunsModes.Leaderboard, EquippedGunsModes.Next};
	/// <summary>
	/// Holds each category's selected grid index plus one, indexed by
	/// StoreItemProperties.currentItem 0..5. The length of six matches the range moveInDirection
	/// allows, and moveInDirection subtracts one again to get the showcase index.
	/// </summary>
	int[] itemcount = { 1,1,1,1,1,1};
	string[] itemtypes = {"ASSAULT RIFLE","SNIPER RIFLE","ROCKET LAUNCHER"};
	CameraTargets[] camtargets = {CameraTargets.Gun, CameraTargets.Sniper, CameraTargets.Launcher};
    /// <summary>
    /// Per-device tuning chosen in Start: barScaleFactor sets stat-bar height, and barPosFactorX/Y
    /// offset the progress fill inside its bar. barPosFactorY keeps its default of 0 on device
    /// types the switch does not list.
    /// </summary>
    float barScaleFactor = 1.0f;
    float barPosFactorX = 1.0f;
    float barPosFactorY;

	UIButton leftbutton;
	UIButton rightbutton;
		
	UITextInstance gunnametext;
	UITextInstance guncounttext;
	UITextInstance guntext;
	UITextInstance cashtext;
	 
	public AudioClip sound;
	
	public Transform glowPosition;
	public GameObject glowType;

    UISprite alert_buttonBg;
    UIButton fb_icon;
    UITextInstance alert_buttonText;

    /// <summary>
    /// Filled by whichever of createButtons or createButtonsMultiPlayer ran last. Both write from
    /// index 0, so the single-player row uses only the first three slots.
    /// </summary>
    UISprite[] ButnIcons = new UISprite[5];
	UITextInstance[] butnLables = new UITextInstance[5];
	UIButton[] butn = new UIButton[5];

    UISprite bgSingle;
    UISprite bgMulti;
    Vector3 bgSinglePos;
    Vector3 bgMultiPos;
    /// <summary>
    /// dotwidth and totaldotswidth are not assigned anywhere in this class.
    /// </summary>
    int dotwidth;
    int totaldotswidth;
	#endregion
	
	#region get/set methods
	#endregion
	
	#region init.
	
    //---------------------------------
    // vars.

    UISprite window;
	UISprite upgradeimage;
	UISprite cashcoinicon;
	UISprite frame;
    /// <summary>
    /// Static, so the value outlives this component. buttonPressed records the current category
    /// here, and Start uses it to restore that category when currentItem is above 2.
    /// </summary>
    public static int startShowItem;
	/// <summary>
	/// Resting on-screen position of the stats window, captured after layout. Every slide-in
	/// animates from this point shifted one screen width right back to it.
	/// </summary>
	Vector3 windowPos;
	Vector3 upgradePos;
	public GUIText whitedots;
	public GUIText greydot;
	
	public UIButton upgradebutton;	
	public UIButton nextbutton;

    public Color multiplayerColor;
    /// <summary>
    /// Tracks which of the weapon/armour tabs is active. The active tab is kept disabled and
    /// highlighted so it cannot be pressed again.
    /// </summary>
    UIButton weaponButtonSelected;
    UIButton firstButton;
    UISprite windowWeapon;
    UISprite windowArmour;
    Vector3 winWeaponPos;
    Vector3 winArmourPos;
    GameObject BowBg;
	

    //---------------------------------
    // methods.
    void OnDestroy()
	{
		// Clears the static handle so later code does not reach a destroyed component.
		instance = null;
	}
	
	// Use this for initialization
	void Start ()
	{
		// Set before anything else so code reached during setup finds this instance.
		instance = this;
		
		base.Start();	
		// Start seeds the counts from the assault/sniper/rocket grids, but hideGameObject(false)
		// overwrites indices 0..3 and 5 from other grids every time the screen is shown.
		itemcount[0] = GlobalScript.selectionGridAssaultInt	+1;
		itemcount[1] = GlobalScript.selectionGridSniperInt	+1;
		itemcount[2] = GlobalScript.selectionGridRocketInt	+1;
		
		// Each UIText loads a font definition and its atlas texture from textToolkit.
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text2 = new UIText(textToolkit, "Tall_24", "Tall_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
		text2.letterGapControl = 1.2f;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			text3.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
		}
		
		// A hidden measuring sprite: only its size is used, to derive the bar width and the layout
		// spacing below.
		UISprite dummysprite = commonToolkit.addSprite("UI_Bar_BG.png",0,0);		
		// Example: a 400-pixel-wide bar texture gives 400 × 0.9 × 0.724 ≈ 260.6 pixels, which
		// later sets the window width at 1.4 times that.
		float barwidth = dummysprite.width*0.9f*0.724f;	
		dummysprite.setSize(dummysprite.width*0.98f, dummysprite.height*1.5f);		
		dummysprite.hidden = true;

        // The window height is a fraction of screen height. For example, on a 640-pixel-tall
        // Iphone type it is 640 × 0.74 = 473.6 pixels. Android low-end devices on the wide and
        // Iphone6 types get the taller 0.74 variant.
        float myheight = Screen.height * 0.78f;
        switch (SceneLoader.Device_Type)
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
                myheight = Screen.height * 0.74f;

                barScaleFactor = 0.9f;
                barPosFactorX = 0.65f;
                barPosFactorY = 0.008f;
                break;

            case DeviceResolutionType.IphoneWide:
                myheight = Screen.height * 0.72f;
                if (SceneLoader.androidLowerDevice)
                {
                    myheight = Screen.height * 0.74f;
                }
                barScaleFactor = 0.9f;
                barPosFactorX = 0.65f;
                barPosFactorY = 0.009f;
                break;

            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                myheight = Screen.height * 0.72f;
                if (SceneLoader.androidLowerDevice)
                {
                    myheight = Screen.height * 0.74f;
                }
                barScaleFactor = 0.9f;
                barPosFactorX = 0.6f;
                barPosFactorY = 0.009f;
                break;
        }

        // Created after the switch because both its width (barwidth) and height (myheight) depend
        // on it.
        window = commonToolkit.createBackground("WindowEquip.png", barwidth * 1.4f, myheight, 1);
        // Vertical spacing between stat rows, as a fraction of the measuring sprite's width. The
        // default 0.1 is replaced by 0.23 on iPad types and 0.13 on wide phone types.
        int stepper = (int)(dummysprite.width*0.1f);
		window.positionFromTopRight(0.12f,0);
		switch(SceneLoader.Device_Type)
		{
			case DeviceResolutionType.Ipad:
			case DeviceResolutionType.IpadRetina:
				stepper = (int)(dummysprite.width*0.23f);
				window.positionFromTopRight(0.082f,2.0f/Screen.width);
			break;
			case DeviceResolutionType.Iphone:
				window.positionFromTopRight(0.1f,2.0f/Screen.width);
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			stepper = (int)(dummysprite.width*0.13f);
			window.positionFromTopRight(0.11f,2.0f/Screen.width);
			break;
			
		}	
		// Stacks the stat rows; its spacing must be set at construction, hence the stepper
		// computed above.
		UIVerticalLayout statslayout = new UIVerticalLayout(stepper);
									
		gunstats = new UIProgressBar[totalItems];
		statstext = new UITextInstance[totalItems];
		statsdigit = new UITextInstance[totalItems];
		// Builds one row per stat: a transparent container sprite, a tinted icon, the stat name on
		// the left, the value digits on the right, a background bar and a progress bar. The
		// children are parented to the container so they move with it.
		for(int i=0;i<totalItems;i++)
		{			
			dummysprite = commonToolkit.addSprite("UI_Bar_BG.png",0,0);		
			barwidth = dummysprite.width*0.98f*0.724f;	
			dummysprite.setSize(barwidth, dummysprite.height*1.5f);
			// Fully transparent, so the container only provides size and an anchor for the row's
			// children.
			dummysprite.color = new Color(0,0,0,0);
			UISprite icon = commonToolkit.addSprite(statsSS[i]+".png",0,0);
			icon.setSize(icon.width*0.7f, icon.height*0.7f);
            icon.parentUIObject = dummysprite;
            icon.color = GlobalScript.creamColor;
			icon.positionFromLeft(1.05f);
			if(SceneLoader.DEVICEFACTOR == "_iphone4")
			{
				statstext[i] = text3.addTextInstance(statsSquadName[i],0,0,0.9f,0);
			}
			else if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				statstext[i] = text3.addTextInstance(statsSquadName[i],0,0,0.8f,0);
			}
			else
			{
				statstext[i] = text3.addTextInstance(statsSquadName[i],0,0,0.7f,0);
			}
			statstext[i].parentUIObject = dummysprite;
			statstext[i].positionFromTopLeft(-0.5f,0.01f);
			statstext[i].color = GlobalScript.creamColor;
			
			if(SceneLoader.DEVICEFACTOR == "_iphone4")
			{
				statsdigit[i] = text3.addTextInstance("0",0,0,0.9f,0);
			}
			else if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				statsdigit[i] = text3.addTextInstance("0",0,0,0.8f,0);
			}
			else
			{
				statsdigit[i] = text3.addTextInstance("0",0,0,0.7f,0);
			}
			statsdigit[i].parentUIObject = dummysprite;
			statsdigit[i].positionFromTopRight(-0.5f,-0.0f);
			statsdigit[i].color = GlobalScript.creamColor;
			
			UISprite statsbar = commonToolkit.addSprite("UI_Bar_BG.png",0,0);		
			statsbar.setSize(statsbar.width*0.98f*0.724f, statsbar.height*barScaleFactor);
			statsbar.parentUIObject = dummysprite;
			statsbar.positionFromBottomLeft(0.05f,0);
			
			// setOriginalWidth together with resizeTextureOnChange makes the bar's value scale its
			// drawn width against the full bar width. It starts at 0 until moveInDirection sets
			// real values.
			UIProgressBar progress = UIProgressBar.create(commonToolkit,"Health.png",0,0);	
			progress.setSize(statsbar.width, statsbar.height*0.9f);
			progress.setOriginalWidth(statsbar.width);
			progress.parentUIObject = dummysprite;		
			progress.positionFromBottomLeft(0.11f*barPosFactorX,barPosFactorY);
			progress.resizeTextureOnChange = true;
			progress.value = 0.0f;
			// Kept in the inherited array so moveInDirection can update bar i by stat index.
			gunstats[i] = progress;
			// Only rows 0 and 1 join the layout and so get placed inside the window. The other
			// rows are still created so every stat index has text and bar entries for
			// moveInDirection to write.
			if (i <= 1) {
				statslayout.addChild(dummysprite);
			}
		}		
		// The layout must be sized to its children before it is parented and positioned; otherwise
		// positionFromTop would work from an empty size.
		statslayout.matchSizeToContentSize ();
		statslayout.parentUIObject = window;
        statslayout.positionFromTop(0.195f, -0.075f);

        UISprite glow = commonToolkit.addSprite("Bar_glow.png", 0, 0);
		// The glow is slightly wider than the window, less a margin scaled to screen width.
		// Example: window 400 and screen 2048 give 403.2 − 24 = 379.2 pixels.
		glow.setSize(window.width*1.008f-12* Screen.width/1024f, glow.height);
		
		glow.parentUIObject = window;
		glow.positionFromTop(0.01f ,-0.0046f);
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			// The placeholder text is replaced by the real item name in moveInDirection.
			gunnametext = text3.addTextInstance("Gun Name\nSomething",0,0,1.2f,0);
		}
		else
		{
			gunnametext = text3.addTextInstance("Gun Name\nSomething",0,0,1f,0);
		}
		gunnametext.parentUIObject = window;
		gunnametext.positionFromTop(0.035f);
		gunnametext.color = GlobalScript.orangeColor;
        // Phone builds get a larger hint font. The "_tizen1.6" sub-device on "_iphone5" gets a
        // slightly smaller scale, and the remaining devices get an unscaled variant with different
        // line breaks.
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || (SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR != "_tizen1.6") || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            UITextInstance frameHealth = text1.addTextInstance(" Upgrade your Squad to \ninflict maximum damage.", 0, 0, 1.15f);
            frameHealth.color = GlobalScript.creamColor;
            frameHealth.parentUIObject = window;
            frameHealth.positionFromBottom(0.35f);
        }
        else if(SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
        {
            UITextInstance frameHealth = text1.addTextInstance(" Upgrade your Squad to \ninflict maximum damage.", 0, 0, 1.10f);
            frameHealth.color = GlobalScript.creamColor;
            frameHealth.parentUIObject = window;
            frameHealth.positionFromBottom(0.35f);
        }
        else
        {
            UITextInstance frameHealth = text1.addTextInstance("    Upgrade your Squad \nto inflict maximum damage.", 0, 0);
            frameHealth.color = GlobalScript.creamColor;
            frameHealth.parentUIObject = window;
            frameHealth.positionFromBottom(0.35f);
        }

        // Captures the laid-out position first, then snaps the window one screen width to the
        // right and eases it back over one second, so the screen slides in from the right edge.
        windowPos = window.position;
        window.positionFromTo(1.0f, windowPos + Vector3.right * Screen.width, windowPos, Easing.Exponential.easeOut);

        // Assigned per device type here, but nothing later in this class reads it.
        float imagePosX = 0.16f;
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			imagePosX = 0.23f;
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			imagePosX = 0.19f;
			break;
		}


		upgradebutton = UIButton.create(buttonToolkit,"Upgrade button.png","Upgrade button.png",0,0,-1);
		upgradebutton.showScaleAnim = true;
		upgradebutton.parentUIObject = window;
		upgradebutton.positionFromBottom(0.03f);
		upgradebutton.touchDownSound = sound;
		upgradePos = upgradebutton.position;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            UITextInstance upgradetext = text3.addTextInstance("UPGRADE", 0, 0, 1.2f, 0);
            // The text is parented to the button only long enough for positionCenter to center it
            // there. It is then reattached to the window and stays a child of the window.
            upgradebutton.label = upgradetext;
            upgradetext.parentUIObject = upgradebutton;
            upgradetext.positionCenter();
            upgradetext.parentUIObject = window;
            upgradetext.color = GlobalScript.creamColor;
        }
        else
        {
            UITextInstance upgradetext = text3.addTextInstance("UPGRADE", 0, 0, 1.0f, 0);
            upgradebutton.label = upgradetext;
            upgradetext.parentUIObject = upgradebutton;
            upgradetext.positionCenter();
            upgradetext.parentUIObject = window;
            upgradetext.color = GlobalScript.creamColor;
        }
        // Routes this button to case 1 ("Upgrade") in buttonPressed.
        upgradebutton.userData = 1;
        upgradebutton.onTouchUpInside += buttonPressed;

        // Must run before the hideGameObject(true) call at the end of Start, because
        // hideGameObject deactivates glowType, which createButtons creates.
        createButtons();
		
		// Weapon and armour tabs are built and wired but hidden, so WeaponArmourButtonClicked runs
		// only if something unhides them.
		UIButton weaponButton = UIButton.create(buttonToolkit,"Weapon button.png","Weapon button.png",0,0);
		weaponButton.positionFromTopLeft(0.09f ,0.195f);
		weaponButton.Name = "Weapon";
		weaponButton.touchDownSound = sound;
		weaponButton.onTouchUpInside += WeaponArmourButtonClicked;
        // The weapon tab starts as the active tab: disabled so it ignores taps, and highlighted to
        // show it is selected.
        weaponButtonSelected = weaponButton;
        firstButton = weaponButton;
        weaponButtonSelected.disabled = true;
        weaponButtonSelected.highlighted = true;
        UITextInstance gunText = text1.addTextInstance(string.Empty, 0, 0, 1);
        gunText.parentUIObject = weaponButton;
        gunText.positionCenter();
        gunText.color = GlobalScript.creamColor;
        weaponButton.hidden = true;
		
		UIButton armourButton = UIButton.create(buttonToolkit,"Armour button.png","Armour button.png",0,0);
		armourButton.positionFromTopLeft(0.09f ,0.345f);
		armourButton.Name = "Armour";
		armourButton.touchDownSound = sound;
        armourButton.onTouchUpInside += WeaponArmourButtonClicked;
        UITextInstance armourText = text1.addTextInstance(string.Empty, 0, 0, 1);
        armourText.parentUIObject = armourButton;
        armourText.positionCenter();
        armourText.color = GlobalScript.creamColor;
        armourButton.hidden = true;
		
		UISprite sideBarGlow = commonToolkit.addSprite("Bar_effect_blue_edge.png",0,0,-1);
		sideBarGlow.setSize(sideBarGlow.width,sideBarGlow.height*0.7f);
		sideBarGlow.positionFromCenter(-0.355f,-0.15f);
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			UITextInstance sidebarText = text3.addTextInstance("Your Squad",0,0,1.2f, -2);
			sidebarText.color = GlobalScript.creamColor;
        	sidebarText.parentUIObject = sideBarGlow;
			sidebarText.positionFromCenter(0,0);
		}
		else
		{
			UITextInstance sidebarText = text3.addTextInstance("Your Squad",0,0,1f, -2);
			sidebarText.color = GlobalScript.creamColor;
        	sidebarText.parentUIObject = sideBarGlow;
			sidebarText.positionFromCenter(0,0);
		}
		// Wide phone types override the earlier side-bar position with one nearer the centre.
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			sideBarGlow.positionFromCenter(-0.335f,-0.13f);
			break;
		}
		// Restores the category last recorded by buttonPressed with a relative move. Example:
		// currentItem 4 and startShowItem 1 give moveInDirection(-3), which lands on 1.
		if(StoreItemProperties.currentItem > 2)
		{
            moveInDirection(startShowItem - StoreItemProperties.currentItem);
		}
        // The screen starts hidden; another menu shows it by calling hideGameObject(false).
        hideGameObject(true);
    }

	/// <summary>
	/// Builds the three-button single-player bottom row over a full-width background, the square
	/// profile, leaderboard, Facebook and chat side buttons, and the glow object placed on the
	/// third bottom button.
	/// </summary>
	public void createButtons()
	{
        UISprite dummysprite = buttonToolkit.addSprite("profile button.png", 0, 0);
        dummysprite.hidden = true;
        dummysprite.setSize(dummysprite.width * 1.0f, dummysprite.height);

        // The background strip spans the whole screen width and is 10% taller than a bottom
        // button.
        bgSingle = commonToolkit.createBackground("White.png", Screen.width, dummysprite.height * 1.1f, GlobalScript.buttonBgColor, 2);
        bgSingle.positionFromBottom(0.0f);
        bgSinglePos = bgSingle.position;

        int stepper = (int)(dummysprite.width * 0.02f);
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
                stepper = (int)(dummysprite.width * 0.02f);
                break;
            case DeviceResolutionType.Iphone:
                stepper = (int)(dummysprite.width * 0.02f);
                break;
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                stepper = (int)(dummysprite.width * 0.2f);
                dummysprite.setSize(dummysprite.width * 1.1f, dummysprite.height);
                break;

        }
        // Replaces the stepper from the switch with an even gap: four gaps around three buttons.
        // Example: screen 1024, button 200 gives (1024 − 600) / 4 = 106 pixels. The switch still
        // matters on wide phone types because it widened the measuring sprite by 10%.
        stepper = (int)(Screen.width - dummysprite.width * 3) / 4;
        UIHorizontalLayout lowerpanel = new UIHorizontalLayout(stepper);
						
		for(int i=0;i<3;i++)
		{						
			UIButton buttondummy;
			// The third button (Next) uses the profile-button artwork; the first two use the brown
			// artwork.
			if (i != 2)
			{
				buttondummy = UIButton.create(buttonToolkit,"brown button.png","brown button.png",0,0);
			} else {
				buttondummy = UIButton.create(buttonToolkit,"profile button.png","profile button.png",0,0);
			}
			buttondummy.setSize(dummysprite.width,buttondummy.height);
			buttondummy.onTouchUpInside += lowerpanelButtonPressed;
			buttondummy.showScaleAnim = true;							
			// The action enum stored here is what AnimateButtons casts userData back to when
			// choosing a case.
			buttondummy.userData = buttonactionS[i];												
			
			UISprite icondummy;
			UITextInstance textdummy;
			string imagedummy = buttonnamesSIcon[i];
			icondummy = commonToolkit.addSprite(imagedummy ,0,0,-3);
			icondummy.parentUIObject = buttondummy;
			icondummy.setSize(icondummy.width*0.9f ,icondummy.height*0.9f);
			icondummy.positionFromBottom(0.14f);
			icondummy.color = GlobalScript.creamColor;								
			
			textdummy = text3.addTextInstance(buttonnamesS[i],0,0,1.0f,0);
			textdummy.color = GlobalScript.creamColor;
			textdummy.parentUIObject = buttondummy;
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
            {
                textdummy.scale = new Vector3(1.2f, 1.2f, 1.2f);
                textdummy.positionFromTop(0.2f, -0.11f);
            }
            textdummy.positionFromTop(0.2f);					

			lowerpanel.addChild(buttondummy);
			
			// The glow prefab is attached under a fresh holder object. showGlowEffect activates or
			// deactivates the holder as a whole.
			if(i==2)
			{
				glowType = new GameObject();
				glowType.transform.parent = base.gameObject.transform;
				
				GameObject templowerbutton2 = Instantiate(Resources.Load("GlowButtons/GlowButton1"), glowPosition.position, glowPosition.rotation) as GameObject;				
				templowerbutton2.transform.parent = glowType.transform;
				// The negative X scale mirrors the prefab horizontally, and the rotation turns it
				// 90 degrees about Y.
				templowerbutton2.transform.localPosition = new Vector3(4.96f,1.458f,25);				
				templowerbutton2.transform.localScale = new Vector3(-0.5f,0.5f,0.5f);
                templowerbutton2.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
                // Moves the prefab and all its children to the "menu3" layer, so it is rendered
                // with that layer's camera settings.
                setLayer(templowerbutton2, LayerMask.NameToLayer("menu3"));
                // Kept inactive until showGlowEffect turns it on after the screen is shown.
                glowType.SetActive(false);

				switch(SceneLoader.Device_Type)
				{
				case DeviceResolutionType.Iphone:
					templowerbutton2.transform.localPosition = new Vector3(4.96f,1.462f,25);				
					templowerbutton2.transform.localScale = new Vector3(-0.58f,0.6f,0.5f);
					break;
				case DeviceResolutionType.IphoneWide:	
					templowerbutton2.transform.localPosition = new Vector3(4.96f,1.465f,25);				
					templowerbutton2.transform.localScale = new Vector3(-0.68f,0.66f,0.5f);
					if(SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
					{
						templowerbutton2.transform.localPosition = new Vector3(4.96f,1.464f,25);				
						templowerbutton2.transform.localScale = new Vector3(-0.64f,0.62f,0.5f);
					}
					break;
				case DeviceResolutionType.Iphone6:
				case DeviceResolutionType.Iphone6p:
					templowerbutton2.transform.localPosition = new Vector3(4.96f,1.465f,25);				
					templowerbutton2.transform.localScale = new Vector3(-0.68f,0.66f,0.5f);
					break;
				}
				// Checked after the device switch, so a 1024×600 screen always gets these values
				// whatever its device type.
				if(Screen.width == 1024 && Screen.height == 600)
				{
					templowerbutton2.transform.localPosition = new Vector3(4.96f,1.464f,25);				
					templowerbutton2.transform.localScale = new Vector3(-0.65f,0.65f,0.5f);
				}

			}

			if(i == 2)
			{
				nextbutton = buttondummy;			
			}
			
			// Stores references by row index for later access to each bottom button and its parts.
			butn[i] = buttondummy;
			ButnIcons[i] = icondummy;
			butnLables[i] = textdummy;
		}	

		lowerpanel.matchSizeToContentSize();
		lowerpanel.parentUIObject = bgSingle;
		lowerpanel.positionCenter();

        UIButton profile_button = UIButton.create(buttonToolkit, "square_button.png", "square_button.png", 0, 0);
        profile_button.setSize(profile_button.width * 0.85f, profile_button.height * 0.85f);
        // Side buttons share lowerpanelButtonPressed with the bottom row. Their userData enum
        // picks the Profile or Leaderboard case.
        profile_button.onTouchUpInside += lowerpanelButtonPressed;
        profile_button.showScaleAnim = true;
        profile_button.userData = EquippedGunsModes.Profile;
        profile_button.positionFromTopLeft(0.1f, 0.015f);

        UISprite profile_icon = commonToolkit.addSprite("Profile.png", 0, 0);
        profile_icon.parentUIObject = profile_button;
        profile_icon.setSize(profile_icon.width * 0.85f, profile_icon.height * 0.85f);
        profile_icon.positionCenter();
        profile_icon.color = GlobalScript.creamColor;

        UIButton leaderboard_button = UIButton.create(buttonToolkit, "square_button.png", "square_button.png", 0, 0);
        leaderboard_button.setSize(leaderboard_button.width * 0.85f, leaderboard_button.height * 0.85f);
        leaderboard_button.onTouchUpInside += lowerpanelButtonPressed;
        leaderboard_button.showScaleAnim = true;
        leaderboard_button.userData = EquippedGunsModes.Leaderboard;
        leaderboard_button.positionFromTopLeft(0.25f, 0.015f);

        UIButton fb_button = UIButton.create(buttonToolkit, "square_button.png", "square_button.png", 0, 0);
		fb_button.setSize(fb_button.width * 0.85f, fb_button.height * 0.85f);
		// This button goes to BIOMenu's handler instead, so BIOMenu.instance must already exist
		// when createButtons runs. The int userData 5 is read by that handler.
		fb_button.onTouchUpInside += BIOMenu.instance.lowerpanelButtonPressed;
		fb_button.showScaleAnim = true;
		fb_button.userData = 5;
        fb_button.positionFromBottomLeft(0.35f, 0.015f);

        fb_icon = UIButton.create(commonToolkit, "facebook icon.png", "facebook icon.png", 0, 0, -2);
        fb_icon.userData = 5;
        fb_icon.color = GlobalScript.creamColor;
		fb_icon.setSize(fb_icon.width, fb_icon.height);
        fb_icon.parentUIObject = fb_button;		
		fb_icon.positionCenter();

        // Unread-message badge on the Facebook icon. It and its count text start hidden, and
        // nothing in this class unhides them.
        alert_buttonBg = commonToolkit.addSprite("Message alert icon.png", 0, 0);		
		alert_buttonBg.setSize(alert_buttonBg.width *0.8f, alert_buttonBg.height*0.8f);
        alert_buttonBg.parentUIObject = fb_icon;		
		alert_buttonBg.positionFromTopRight(-0.15f,-0.35f);
		alert_buttonBg.hidden = true;
		
		alert_buttonText = text2.addTextInstance(string.Empty, 0,0,0.8f);
		alert_buttonText.color = GlobalScript.creamColor;
        alert_buttonText.parentUIObject = alert_buttonBg;		
		alert_buttonText.positionFromCenter(-0.02f,-0.043f);
		alert_buttonText.hidden = true;
		
		fb_icon.showScaleAnim = true;

        UIButton chat_button = UIButton.create(buttonToolkit, "square_button.png", "square_button.png", 0, 0, 3);
        chat_button.showScaleAnim = true;
        chat_button.setSize(chat_button.width * 0.85f, chat_button.height * 0.85f);
        chat_button.positionFromBottomLeft(0.195f ,0.015f);
		// The chat button gets only a name here and no tap handler in this class.
		chat_button.setName("chat");

		UISprite chat_icon = commonToolkit.addSprite("chat.png",0,0);
		chat_icon.setSize(chat_icon.width * 0.85f, chat_icon.height * 0.85f); 
		chat_icon.parentUIObject = chat_button;
		chat_icon.positionCenter();
		chat_icon.color = GlobalScript.creamColor;

		//=========================for iphone move to row1==========================
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			profile_button.positionFromTopLeft(0.18f ,0.015f);
			leaderboard_button.positionFromTopLeft(0.34f ,0.015f);
			fb_button.positionFromBottomLeft(0.39f ,0.015f);
			chat_button.positionFromBottomLeft(0.22f ,0.015f);
			break;
		}

		UISprite leaderboard_icon = commonToolkit.addSprite("Leaderboard.png",0,0);
		leaderboard_icon.parentUIObject = leaderboard_button;
		leaderboard_icon.setSize(leaderboard_icon.width * 0.85f, leaderboard_icon.height * 0.85f); 
		leaderboard_icon.positionCenter();
		leaderboard_icon.color = GlobalScript.creamColor;
	}
	
	//============================================================
	// Separating Multiplayer BG and Buttons
	//============================================================
	IEnumerator showGlowEffect()
	{
		Debug.Log("squad shine effect********");
		yield return new WaitForSeconds(1.5f);
		glowType.SetActive(true);
	}

    /// <summary>
    /// Multiplayer variant: five bottom buttons using buttonnamesM, buttonnamesMIcon and
    /// buttonactionM. It overwrites fb_icon, alert_buttonBg, alert_buttonText, nextbutton and the
    /// butn arrays written by createButtons.
    /// </summary>
    public void createButtonsMultiPlayer()
    {
        UISprite dummysprite = buttonToolkit.addSprite("profile button.png", 0, 0);
        dummysprite.setSize(dummysprite.width * 0.8f, dummysprite.height);
        dummysprite.hidden = true;

        bgMulti = commonToolkit.createBackground("White.png", Screen.width, dummysprite.height * 1.1f, GlobalScript.buttonBgColor, 1);
        bgMulti.positionFromBottom(0.0f);
        bgMultiPos = bgMulti.position;

        int stepper = (int)(dummysprite.width * 0.02f);

        UIButton profile_button = UIButton.create(buttonToolkit, "square_button.png", "square_button.png", 0, 0);
        profile_button.setSize(profile_button.width * 0.85f, profile_button.height * 0.85f);
        profile_button.showScaleAnim = true;
        // In this variant the profile button gets no userData or tap handler. The Facebook icon is
        // placed at the same spot and carries the tap routing to BIOMenu.
        profile_button.positionFromBottomLeft(0.3f, 0.015f);

        fb_icon = UIButton.create(commonToolkit, "facebook icon.png", "facebook icon.png", 0, 0, -2);
        fb_icon.userData = 5;
        fb_icon.color = GlobalScript.creamColor;
        fb_icon.setSize(fb_icon.width, fb_icon.height);
        fb_icon.positionFromBottomLeft(0.3f, 0.015f);
        fb_icon.onTouchUpInside += BIOMenu.instance.lowerpanelButtonPressed;

        alert_buttonBg = commonToolkit.addSprite("Message alert icon.png", 0, 0);
        alert_buttonBg.setSize(alert_buttonBg.width * 0.8f, alert_buttonBg.height * 0.8f);
        alert_buttonBg.parentUIObject = fb_icon;
        alert_buttonBg.positionFromTopRight(-0.15f, -0.35f);
        alert_buttonBg.hidden = true;

        alert_buttonText = text2.addTextInstance(string.Empty, 0, 0, 0.8f);
        alert_buttonText.color = GlobalScript.creamColor;
        alert_buttonText.parentUIObject = alert_buttonBg;
        alert_buttonText.positionFromCenter(-0.02f, -0.043f);
        alert_buttonText.hidden = true;

        fb_icon.showScaleAnim = true;

        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
                stepper = (int)(dummysprite.width * 0.02f);
                break;
            case DeviceResolutionType.Iphone:
                stepper = (int)(dummysprite.width * 0.02f);
                profile_button.positionFromBottomLeft(0.3f, 0.015f);
                break;

            case DeviceResolutionType.IphoneWide:
                stepper = (int)(dummysprite.width * 0.2f);
                profile_button.positionFromBottomLeft(0.3f, 0.015f);
                break;
            case DeviceResolutionType.Iphone6:
                stepper = (int)(dummysprite.width * 0.2f);
                profile_button.positionFromBottomLeft(0.3f, 0.015f);
                break;
            case DeviceResolutionType.Iphone6p:
                stepper = (int)(dummysprite.width * 0.2f);
                profile_button.positionFromBottomLeft(0.3f, 0.015f);
                break;
        }
        // Even spacing for five buttons with six gaps. Example: screen 1024, button 160 gives
        // (1024 − 800) / 6 = 37 pixels after integer division. This replaces every stepper value
        // chosen in the switch above.
        stepper = (int)(Screen.width - dummysprite.width * 5) / 6;
        UIHorizontalLayout lowerpanel = new UIHorizontalLayout(stepper);

        for (int i = 0; i < 5; i++)
        {
            UIButton buttondummy;
            if (i != 4)
            {
                buttondummy = UIButton.create(buttonToolkit, "brown button.png", "brown button.png", 0, 0);
            }
            else
            {
                buttondummy = UIButton.create(buttonToolkit, "profile button.png", "profile button.png", 0, 0);
            }
            buttondummy.setSize(buttondummy.width * 0.8f, buttondummy.height);
            buttondummy.onTouchUpInside += lowerpanelButtonPressed;
            buttondummy.showScaleAnim = true;
            buttondummy.userData = buttonactionM[i];

            UISprite icondummy;
            UITextInstance textdummy;
            // Icon names in buttonnamesMIcon lack the extension, so ".png" is appended here.
            icondummy = commonToolkit.addSprite(buttonnamesMIcon[i] + ".png", 0, 0);
            icondummy.parentUIObject = buttondummy;
            icondummy.setSize(icondummy.width * 0.9f, icondummy.height * 0.9f);
            icondummy.positionFromBottom(0.14f);
            icondummy.color = GlobalScript.creamColor;

            textdummy = text3.addTextInstance(buttonnamesM[i], 0, 0, 1.0f, 0);
            textdummy.color = GlobalScript.creamColor;
            textdummy.parentUIObject = buttondummy;
            textdummy.positionFromTop(0.2f);

            lowerpanel.addChild(buttondummy);

            if (i == 4)
            {
                nextbutton = buttondummy;
            }

            butn[i] = buttondummy;
            ButnIcons[i] = icondummy;
            butnLables[i] = textdummy;
        }

        lowerpanel.matchSizeToContentSize();
        lowerpanel.parentUIObject = bgMulti;
        lowerpanel.positionCenter();
    }
    #endregion
    
    #region Input-Handling.
    
    /// <summary>
    /// Single show/hide switch for the screen. Hiding sets the toolkits' outside-touch flag and
    /// deactivates the object. Showing also reopens chat, marks this screen in the header flow,
    /// refreshes the counts and starts the entrance animation.
    /// </summary>
    public void hideGameObject(bool hide)
    {
        buttonToolkit.useOutsideTouchControl = hide;
        commonToolkit.useOutsideTouchControl = hide;
		// On show, the object is activated before StartCoroutine runs below, because Unity refuses
		// to start a coroutine on an inactive GameObject.
		gameObject.SetActive(!hide);
		// The glow is always turned off here; on show, it comes back only after showGlowEffect's
		// 1.5-second delay.
		glowType.SetActive(false);
        if(!hide)
        {
			StartCoroutine(showGlowEffect());
            if (Load_chat.instance != null)
            {
                Load_chat.instance.gameObject.SetActive(true);
                Load_chat.forceClose = false;
                Load_chat.show_chatButton = true;
            }

            UpperHeader.prevMenuFlowScreen = MenuFlowScreens.SquadSelector;
            UpperHeader.menuFlowScreen = MenuFlowScreens.SquadSelector;

            // Snaps the window off-screen right so the slide in AnimateAll starts from outside the
            // screen.
            window.position = windowPos + Vector3.right * Screen.width;
	        // Reloads the counts from the current grid selections each time the screen opens.
	        // Index 4 keeps its earlier value of 1, or the value Start set.
	        itemcount[0] = GlobalScript.selectionGridBowInt	+1;
	        itemcount[1] = GlobalScript.selectionGridArmorInt	+1;
	        itemcount[2] = GlobalScript.selectionGridSpearInt	+1;
	        itemcount[3] = GlobalScript.selectionGridCatapultInt	+1;
	        itemcount[5] = GlobalScript.selectionGridSquadInt	+1;

            StartCoroutine(AnimateAll());
		
		}
        else
        {
			glowType.SetActive(false);
		}
	}

	/// <summary>
	/// Waits one frame before touching the store, then forces category 5, refreshes its showcase
	/// and stats, and slides the window in.
	/// </summary>
	IEnumerator AnimateAll()
	{
        yield return 0;
        StoreItemProperties.currentItem = 5;
		UpdateStorePosition.instance.MoveObjectTo(5);
        StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].UpdateSquadPos();
		// A zero step passes the 0..5 range check, so this only refreshes category 5's showcase
		// index, stats, name and window slide without moving.
		moveInDirection(0);
		window.positionFromTo(1.0f, windowPos + Vector3.right * Screen.width, windowPos, Easing.Exponential.easeOut);
    }

    /// <summary>
    /// Radio-button behaviour: the previous tab is re-enabled and unhighlighted, and the tapped tab
    /// is locked. Routing relies on the Name strings assigned in Start.
    /// </summary>
    void WeaponArmourButtonClicked(UIButton sender)
    {
        weaponButtonSelected.highlighted = false;
        weaponButtonSelected.disabled = false;
        weaponButtonSelected = sender;
        weaponButtonSelected.disabled = true;
        weaponButtonSelected.highlighted = true;

        if (sender.Name == "Weapon")
        {
            // A relative step: the category changes only if currentItem ± 1 stays within 0..5,
            // while the store object moves to a fixed slot.
            moveInDirection(-1);
            UpdateStorePosition.instance.MoveObjectTo(5);
        }
        else if (sender.Name == "Armour")
        {
            moveInDirection(1);
            UpdateStorePosition.instance.MoveObjectTo(1);
        }
    }

    void refreshWhiteDots()
	{
    }
	
	void refreshGreyDot()
	{
    }

    /// <summary>
    /// Ignores taps while Load_chat.once is set; otherwise the work runs in a coroutine.
    /// </summary>
    void lowerpanelButtonPressed(UIButton sender)
	{
        if (Load_chat.once) return;
        StartCoroutine(AnimateButtons(sender));
    }
	
	IEnumerator AnimateButtons(UIButton sender)
	{
		// A zero-second wait still yields, so the branch below runs on a later frame. That is why
		// Load_chat.once is checked again after it.
		yield return new WaitForSeconds(0.0f);
        EquippedGunsModes selected = (EquippedGunsModes)sender.userData;

        if (Load_chat.once) yield break;

        // Set before branching so the bottom buttons stop taking input while the screen hands over
        // to the next menu.
        buttonToolkit.useOutsideTouchControl = true;
        switch (selected)
        {
            case EquippedGunsModes.Profile:
                Load_chat.forceClose = true;
                Instantiate(Resources.Load("ShowProfile"));
                hideGameObject(true);
                break;
            case EquippedGunsModes.Leaderboard:
                Load_chat.forceClose = true;
                Instantiate(Resources.Load("ShowLeaderBoard"));
                hideGameObject(true);
                break;
            case EquippedGunsModes.Armoury:
                Load_chat.forceClose = true;
                // The target menu is shown before this one is hidden. Both steps run in the same
                // frame, so no frame shows neither.
                StoreItemsLanlerio.instance.hideGameObject(false);
                hideGameObject(true);
                // The same click is logged to both the Facebook and Firebase analytics wrappers,
                // under differently spelled event names.
                FacebookManager.instance.LogEvent("Shop Clicked");
                PBFireBaseAnalytics.Instance.LogEvent("ShopClicked");
                break;

            case EquippedGunsModes.Next:
                // Single player goes to map selection. Multiplayer closes chat, hides the header's
                // Facebook icons and goes to arena selection.
                if (BIOMenu.gameType == GameType.SinglePlayer)
                {
                    BIOMenu.instance.ToggleBowVisibility(false,0);
                    MapSelectionLanlerio.instance.hideGameObject(false);
                    hideGameObject(true);
                }
                else
                {
                    Load_chat.forceClose = true;
                    BIOMenu.instance.ToggleBowVisibility(false, 0);
                    UpperHeader.instance.ToggleFbIcons(false);
                    MultiArenaSelectionScript.instance.hideGameObject(false);
                    hideGameObject(true);
                }
                gameObject.SetActive(false);
                break;

            case EquippedGunsModes.SwitchWeapon:
                Load_chat.forceClose = true;
                // Unlike Armoury, this case first points the current category's showcase at the
                // highest item purchased for it, then opens the same store screen.
                int max = SceneLoader.Instance.GetMaximumItemPurchased(StoreItemProperties.currentItem);
                StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem = max;
                StoreItemsLanlerio.instance.hideGameObject(false);
                hideGameObject(true);
                Load_chat.forceClose = true;
                FacebookManager.instance.LogEvent("Shop Clicked");
                PBFireBaseAnalytics.Instance.LogEvent("ShopClicked");
                break;
        }
	}

    /// <summary>
    /// Handles buttons whose userData is an int rather than an enum. In this class only the upgrade
    /// button (1) is wired to it.
    /// </summary>
    void buttonPressed(UIButton sender)
    {
        int data = (int)sender.userData;
        if (Load_chat.once) return;
        switch (data)
        {
            case 0: //Close Button
                StoreItemsLanlerio.instance.hideGameObject(false);
                hideGameObject(true);
                Load_chat.forceClose = true;
			break;
            case 1: //Upgrade Button
                // Opens the upgrade screen, sets the global reward flag, and asks that screen to
                // show its reward video.
                UpgradeItems.instance.hideGameObject(false);
                hideGameObject(true);
                Load_chat.forceClose = true;
                GlobalScript.rewardactivate = true;
                UpgradeItems.instance.showrewardvideo();
			break;
            case 2: //Back shift
                moveInDirection(-1);
			break;
            case 3: //Forward Shift
                moveInDirection(1);
            break;
        }
        // Records the category after every press, including ones Load_chat.once does not block, so
        // Start can restore it through startShowItem.
        startShowItem = StoreItemProperties.currentItem;
    }
	
	/// <summary>
	/// Moves the current category by dir, then rebuilds everything shown for it: the showcase
	/// index, stat names, values and bars, the two-line item name, and the window slide-in.
	/// </summary>
	void moveInDirection(int dir)
	{
        // Rejects any step that would leave 0..5 and leaves everything unchanged, with no refresh
        // and no slide. Example: at 5, a step of +1 gives 6 and returns.
        if (StoreItemProperties.currentItem + dir < 0 || StoreItemProperties.currentItem + dir > 5)
        {
            return;
        }

        StoreItemProperties.currentItem += dir;
        // itemcount holds index + 1, so subtracting one gives the showcase's selected item index.
        StoreItemsReferences.instance.itemShowCases[StoreItemProperties.currentItem].currentItem = itemcount[StoreItemProperties.currentItem] - 1;

        for (int i=0;i<totalItems;i++)
        {
            statstext[i].text = getItemName(i);
        }

        // The loop below reads itemPropertiesList, itemUpgradeLevelsSelected and itemname, which
        // are inherited and read right after this call. itemPropertiesList must have no more
        // entries than totalItems, because statsdigit and gunstats have totalItems slots.
        loadGunInfo(StoreItemProperties.currentItem);
        float[] gunstatfloat = new float[totalItems];

        for (int arr_i = 0; arr_i < itemPropertiesList.Length; arr_i++)
        {
            // Each stat entry is indexed by the selected upgrade level, and its "value" field is
            // parsed as a float.
            float tempvalue = float.Parse(((Hashtable)itemPropertiesList[arr_i][itemUpgradeLevelsSelected[arr_i]])["value"].ToString());
            statsdigit[arr_i].text = "" + tempvalue;
            // The bar fraction is the value divided by the category's maximum for that stat.
            // Example: 30 / 120 = 0.25.
            gunstatfloat[arr_i] = tempvalue / StoreItemProperties.itemPropertiesMaxValues[StoreItemProperties.currentItem, arr_i];
            // Raises any fraction below 0.01 to 0.01, so a stat of 0 still draws a sliver of bar.
            gunstatfloat[arr_i] = gunstatfloat[arr_i] < 0.01f ? 0.01f : gunstatfloat[arr_i];
            gunstats[arr_i].value = gunstatfloat[arr_i];
        }

        // Only the first space becomes a line break, splitting the name over two lines: "Long Bow
        // X" becomes "Long", then "Bow X" on the next line.
        char[] tempname = itemname.ToCharArray();
        for (int i = 0; i < tempname.Length; i++)
        {
            if (tempname[i] == ' ')
            {
                tempname[i] = '\n';
                break;
            }
        }
        gunnametext.text = new string(tempname);

        window.positionFromTo(1.0f, windowPos + Vector3.right * Screen.width, windowPos, Easing.Exponential.easeOut);
    }

	void refreshLeftRightButton()
	{
    }
    #endregion
    /// <summary>
    /// Depth-first recursion sets the layer on the object and every descendant, because Unity's
    /// layer property applies to a single GameObject only.
    /// </summary>
    void setLayer(GameObject obj, int layer)
    {
        obj.layer = layer;
        var n = obj.transform.childCount;
        for (var i = 0; i < n; ++i)
        {
            setLayer(obj.transform.GetChild(i).gameObject, layer);
        }
    }


	#region Bow Selected in Single Player
	/// <summary>
	/// Passing true activates only store item 5. Passing false deactivates every store item, so
	/// storeItems must have at least six entries.
	/// </summary>
	public void ToggleBowVisibility(bool val)
	{
        if (val)
        {
            UpdateStorePosition.instance.storeItems[5].SetActive(val);
        }
        else
        {
            for (int i = 0; i < UpdateStorePosition.instance.storeItems.Length; i++)
            {
                UpdateStorePosition.instance.storeItems[i].SetActive(val);
            }
        }
    }
    #endregion

}
