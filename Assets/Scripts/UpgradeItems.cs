/*
 * Runs the store screen that upgrades the stats of the item selected in StoreItemProperties. Start
 * builds everything once: stat rows with stacked progress bars, a bottom row of item buttons, and
 * one main button that switches between upgrade, speed-up, equip and max-reached. Start then
 * deactivates the object until hideGameObject(false) shows it. Pressing a bottom button sets
 * currentItem and currentSelection, rebuilds the visible rows and reloads item data, and
 * refreshItemUpgradeData then picks the main button's state. A purchase charges cash and starts a
 * TimerManager timer whose id Update polls each frame to draw the countdown.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Inherits totalItems, the per-stat property tables, stat names, itemname, itemprice and the
/// load/save helpers from StoreItemProperties. Every per-stat array here is sized by totalItems,
/// but the bottom-button loop always fills indices 0 to 4, so totalItems must be at least 5.
/// </summary>
public class UpgradeItems : StoreItemProperties
{
	/// <summary>
	/// Set in Start and cleared in OnDestroy, so it is non-null only while this screen exists.
	/// </summary>
	public	static UpgradeItems		instance;
			public	UIToolkit				buttonToolkit;
			public	UIToolkit				textToolkit;
			public	UIToolkit				commonToolkit;
				
			UIText					text1;
			UIText					text2;
			UIText					text3;
				
			public	UISprite				glow;
			public	UISprite				cashcoinicon;
			public	UISprite				timeicon;
			public	UISprite				frame;
			
					/// <summary>
					/// Index of the stat row being upgraded; it indexes itemPropertiesList, the
					/// level arrays and the row arrays. lowerPanelButtonPressed may force it to 4.
					/// </summary>
					int						currentSelection;	
			public	UIButton				leftarrow;
			public	UIButton				rightarrow;
			public 	UIButton				cashbutton;
	UISprite            [] stars;
	UISprite				[] framebars;
	UISprite				[] bars;
			UIProgressBar			[] currentLevelBars;
			UIProgressBar			[] negativeChangebars;
			UITextInstance			[] changedValues;
			public	UITextInstance			cashtext;
			public  UITextInstance			gunname;
			public	UITextInstance			upgradetext;
			public	UITextInstance			timetext;
			public 	UITextInstance			deliverytext;
	UITextInstance			guncounttext;
	UITextInstance			guntext;
	/// <summary>
	/// Local rest position of the time icon, taken after device placement; refreshItemUpgradeData
	/// slides the icon between here and 2000 units to the left.
	/// </summary>
	Vector3							timeiconPos;
			public 	AudioClip				sound;
		
			UISprite				[] barIcon;
			UISprite			    hstatsBg;
			/// <summary>
			/// Rest position of the stats background; each slide-in animation starts one screen
			/// width to the right of it and ends here.
			/// </summary>
			Vector3					hstatsBgPos;
			/// <summary>
			/// Rest position of the main button, used the same way as hstatsBgPos.
			/// </summary>
			Vector3					upgradeButtonPos;
			UIHorizontalLayout		hScrollButton;
			UIButton				[] lowerButtons;
			UITextInstance			[] lowerButtonText;
			UISprite				[] lowerButtonIcon;
			/// <summary>
			/// Width of the last bottom button created, times 1.035, and 10% more on wide phones;
			/// RefreshLowerbuttons sizes and spaces the buttons from it.
			/// </summary>
			float					buttonWidth;
			float					barPosFactorY;
			/// <summary>
			/// 1.14 on the four iPhone device factors and 1 elsewhere; it widens the progress bars
			/// and the glow.
			/// </summary>
			float					incfactor;
 
			/// <summary>
			/// Per stat, the level the main button acts on: owned level + 1, or the selected level
			/// once the owned level reaches 5.
			/// </summary>
			int						[] currentItemUpgradeLevels = new int[5];
	/// <summary>
	/// -1 when the current stat has no running timer; otherwise the TimerManager id that Update
	/// polls.
	/// </summary>
	int						currentItemUpgradeID = -1;
			UIVerticalLayout		hStats;

			string					[] itemtypes = new string[]{
		"ASSAULT RIFLE",
		"SNIPER RIFLE",
		"ROCKET LAUNCHER",
		"TANK"
	};

    /// <summary>
    /// activatereward offers the coin video only when the cash shortfall is below this value.
    /// </summary>
    int maxlimit = 6000;
    /// <summary>
    /// First row or button index drawn. RefreshLowerbuttons and RefreshProgressBars both overwrite
    /// it, so its value at any point depends on which of them ran last.
    /// </summary>
    int numberTostart = 0;
		
	float					barScaleFactor = 1.0f;
	float					barPosFactorX = 1.0f;
	/// <summary>
	/// Row count drawn by RefreshProgressBars, starting at numberTostart.
	/// </summary>
	int						numberOfBarsToDraw = 5;
	/// <summary>
	/// Button count drawn by RefreshLowerbuttons; hideGameObject and lowerPanelButtonPressed use it
	/// to find the last drawn button.
	/// </summary>
	int						numberOfButtonsToDraw = 5;
			/// <summary>
			/// The item whose buttons fill the bottom row. It equals currentItem, except when
			/// currentItem is 1, where the game type decides it.
			/// </summary>
			int						equipCurrentItem;
			/// <summary>
			/// The one bottom button kept disabled and highlighted so it can't be pressed again.
			/// </summary>
			UIButton				selectedButton;
			/// <summary>
			/// Filled only by DrawLines; hideLines needs DrawLines to have run first.
			/// </summary>
			UISprite				[] lines = new UISprite[3];
			UISprite				icon;
	
			void Start ()
	{
		// totalItems, statsS and statsSName used below are inherited members.
		base.Start();
		instance				= this;
		// Moves the text toolkit 3 units along -z, apart from the sprite toolkits.
		textToolkit.transform.position -= Vector3.forward *3;
		barIcon 				= new UISprite[totalItems];
		text1 					= new UIText (textToolkit, "Go_24", "Go_24.png");
		text2 					= new UIText (textToolkit, "Tall_24", "Tall_24.png");
		text3 					= new UIText (textToolkit, "Go_32", "Go_32.png");
		text2.letterGapControl	= 1.2f; 
		// The same four-string DEVICEFACTOR test recurs throughout the file and picks larger text
		// scales and offsets for those device factors.
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6"){
			text3.letterGapControl	= 1.07f; 
			text1.letterGapControl	= 1.07f; 
		}

		// Hidden template used only for measuring. barbg is 0.9*0.724 of the asset width and
		// becomes the background width times 1.6 or 1.4; for a 400 px asset that gives 260.64,
		// then 417 or 365.
		UISprite	barTemplate			= commonToolkit.addSprite ("UI_Bar_BG.png", 0, 0);
		float barbg = barTemplate.width * 0.9f*0.724f;
		barTemplate.setSize(barTemplate.width * 0.98f,barTemplate.height*1.5f);
		barTemplate.hidden			= true;
		// The background takes 78% of screen height by default; some phone types lower this below.
		float hBgHeight = Screen.height*0.78f;
		// Sets the bar height scale and the bar offsets per device type; unlisted types keep scale
		// 1, X factor 1 and Y offset 0.
		switch(SceneLoader.Device_Type)
		{
			case DeviceResolutionType.Ipad:
				barScaleFactor			= 0.93f;
				barPosFactorX			= 1.0f;
				barPosFactorY			= 0.005f;
				break;
				
			case DeviceResolutionType.IpadRetina:
				barScaleFactor			= 0.9f;
				barPosFactorX			= 0.7f;
				barPosFactorY			= 0.005f;
				break;
				
			case DeviceResolutionType.Iphone:
				hBgHeight = Screen.height*0.74f;
				barScaleFactor			= 0.9f;
				barPosFactorX			= 0.65f;
				barPosFactorY			= 0.008f;
				break;
				
			case DeviceResolutionType.IphoneWide:
				hBgHeight = Screen.height*0.72f;
				if (SceneLoader.androidLowerDevice) {
					hBgHeight = Screen.height * 0.74f;	
				}
				barScaleFactor			= 0.9f;
				barPosFactorX			= 0.65f;
				barPosFactorY			= 0.009f;
				break;
				
			case DeviceResolutionType.Iphone6:
			case DeviceResolutionType.Iphone6p:
				hBgHeight = Screen.height*0.72f;
				barScaleFactor			= 0.9f;
				barPosFactorX			= 0.6f;
				barPosFactorY			= 0.009f;
				break;
		}
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			hstatsBg				= commonToolkit.createBackground ("WindowEquip.png", barbg*1.6f, hBgHeight, 1);
			incfactor = 1.14f;
		} else {
			hstatsBg				= commonToolkit.createBackground ("WindowEquip.png", barbg*1.4f, hBgHeight, 1);
			incfactor = 1;
		}
		// Measured after the template was resized to 0.98 width. The switch below replaces it, and
		// the result is the vertical gap between stat rows.
		int	bar_x_spacing			= (int)(barTemplate.width * 0.1f);
		hstatsBg.positionFromTopRight (0.12f, 0);
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			bar_x_spacing = (int)(barTemplate.width * 0.23f);
			hstatsBg.positionFromTopRight (0.08f, 2.0f / Screen.width);
			break;

		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			bar_x_spacing = (int)(barTemplate.width * 0.13f);
			hstatsBg.positionFromTopRight (0.11f, 2.0f / Screen.width);
			break;
		}
		
		hStats					= new UIVerticalLayout (bar_x_spacing);
		
		// Parallel per-stat arrays. gunstats, statstext and statsdigit are inherited fields filled
		// here.
		gunstats				= new UIProgressBar[totalItems];
		currentLevelBars		= new UIProgressBar[totalItems];
		negativeChangebars		= new UIProgressBar[totalItems];
		statstext				= new UITextInstance[totalItems];
		statsdigit				= new UITextInstance[totalItems];
		changedValues			= new UITextInstance[totalItems];

		// Highlight drawn over the selected row; lowerPanelButtonPressed destroys and rebuilds it
		// on every press.
		glow 					= commonToolkit.addSprite ("Bar Selection.png",0,0);
		glow.setSize (hstatsBg.width*0.96f, glow.height * 1.1f);

		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			glow.scale = new Vector3 (incfactor, 1, 1);
		}


		framebars				= new UISprite[totalItems];
		bars					= new UISprite[totalItems];
		
		// Each row is an invisible frame holding an icon, a stat name, a value, a change label and
		// three overlapping bars: green gunstats for the previewed value, Health.png for the
		// selected level, and red for a loss.
		for (int index = 0; index < totalItems; index++) 
		{
			barTemplate		= commonToolkit.addSprite ("UI_Bar_BG.png", 0, 0);
			
			// Row frame is 0.98*0.724 of the asset width and 1.5 times its height; alpha 0 keeps
			// the frame invisible while its children still draw.
			barTemplate.setSize (barTemplate.width * 0.98f * 0.724f, barTemplate.height * 1.5f);
			barTemplate.color = new Color(0,0,0,0);
			
			barIcon[index]	= commonToolkit.addSprite (statsS[index] + ".png",0,0);
			barIcon[index].setSize (barIcon[index].width*0.7f,barIcon[index].height*0.7f);
			barIcon[index].parentUIObject			= barTemplate;
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				barIcon[index].positionFromLeft	(1.2f);
			} else {
				barIcon[index].positionFromLeft	(1.05f);
			}
			barIcon[index].color			= GlobalScript.creamColor;
			// Icons for stats 1 and 2 are rotated 45 degrees; the bottom buttons do the same.
			if (index == 1 || index == 2) {
				barIcon[index].eulerAngles = new Vector3 (0, 0, 45);
			}
			
			if(SceneLoader.DEVICEFACTOR == "_iphone4") {
				statstext[index]						= text3.addTextInstance (statsSName[index], 0, 0, 0.9f, 0, new Color (253f/255f, 252f/255f, 163f/255f));
			}else if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				statstext[index]						= text3.addTextInstance (statsSName[index], 0, 0, 0.8f, 0, new Color (253f/255f, 252f/255f, 163f/255f));
			}else{
				statstext[index]						= text3.addTextInstance (statsSName[index], 0, 0, 0.7f, 0, new Color (253f/255f, 252f/255f, 163f/255f));
			}
			statstext[index].parentUIObject			= barTemplate;
			statstext[index].positionFromTopLeft		(-0.5f, 0.01f);
			statstext[index].color					= GlobalScript.creamColor;
			
			if(SceneLoader.DEVICEFACTOR == "_iphone4") {
				statsdigit[index]						= text3.addTextInstance ("0", 0, 0, 0.9f, 0, new Color (253f/255f, 252f/255f, 163f/255f));
			}else if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				statsdigit[index]						= text3.addTextInstance ("0", 0, 0, 0.8f, 0, new Color (253f/255f, 252f/255f, 163f/255f));
			}else{
				statsdigit[index]						= text3.addTextInstance ("0", 0, 0, 0.7f, 0, new Color (253f/255f, 252f/255f, 163f/255f));
			}
			statsdigit[index].parentUIObject		= barTemplate;
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				statsdigit[index].positionFromTopRight	(-0.5f, -0.12f);
			} else {
				statsdigit[index].positionFromTopRight	(-0.5f, 0f);
			}
			statsdigit[index].color					= GlobalScript.creamColor;
			
			if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				changedValues[index]					= text3.addTextInstance ("0", 0, 0, 0.75f,0,new  Color (	253f/255f, 252f/255f, 163f));
			}else{
				changedValues[index]					= text2.addTextInstance ("0", 0, 0, 0.8f,0,new Color (	253f/255f, 252f/255f, 163f));
			}
			changedValues[index].parentUIObject		= barTemplate;
			if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
				changedValues[index].positionFromTopRight	(-0.5f, 0.14f);
			} else {
				changedValues[index].positionFromTopRight	(-0.5f, 0.26f);
			}
			
			// Visible bar background. Stored in bars[index], whose width turns bar fractions into
			// the red bar's x offset.
			UISprite	progressBarTemplate			= commonToolkit.addSprite ("UI_Bar_BG.png", 0, 0);
			progressBarTemplate.setSize (progressBarTemplate.width * 0.98f * 0.724f * incfactor, progressBarTemplate.height * 0.9f);
			progressBarTemplate.parentUIObject		= barTemplate;
			progressBarTemplate.positionFromBottomLeft (0.05f, 0f);
			UIProgressBar	progressBar				= UIProgressBar.create (commonToolkit, "HealthGreen.png", 0, 0);
			progressBar.setSize						(progressBarTemplate.width, progressBarTemplate.height * barScaleFactor);
			progressBar.setOriginalWidth			(progressBarTemplate.width);
			progressBar.parentUIObject				= barTemplate;
			progressBar.positionFromBottomLeft		(0.11f * barPosFactorX, barPosFactorY);
			progressBar.resizeTextureOnChange		= true;
			progressBar.value						= 0;				
			gunstats[index] 						= progressBar;
			
			currentLevelBars[index] 				= UIProgressBar.create (commonToolkit, "Health.png", 0, 0);
			currentLevelBars[index].setSize			(progressBarTemplate.width, progressBarTemplate.height * barScaleFactor);
			currentLevelBars[index].setOriginalWidth(progressBarTemplate.width);
			currentLevelBars[index].parentUIObject	= barTemplate;
			currentLevelBars[index].positionFromBottomLeft		(0.11f * barPosFactorX, barPosFactorY);
			currentLevelBars[index].resizeTextureOnChange		= true;
			currentLevelBars[index].value			= 0;
			
			negativeChangebars[index] 				= UIProgressBar.create (commonToolkit, "HealthRed.png", 0, 0);
			negativeChangebars[index].setSize		(progressBarTemplate.width, progressBarTemplate.height * barScaleFactor);
			negativeChangebars[index].setOriginalWidth(progressBarTemplate.width);
			
			// Narrows the red bar's texture frame: the left edge moves right by a third of the
			// width and the width is halved. For UV x 0 to 0.3, the frame becomes 0.1 to 0.25.
			UIUVRect temp							= negativeChangebars[index].uvFrame;
			temp.lowerLeftUV.x += temp.uvDimensions.x / 3;
			temp.uvDimensions.x /= 2;
			negativeChangebars[index].uvFrame		= temp;
			
			negativeChangebars[index].parentUIObject= barTemplate;
			negativeChangebars[index].positionFromBottomLeft		(0.11f*barPosFactorX, barPosFactorY);
			negativeChangebars[index].resizeTextureOnChange		= false;
			// Placeholder only; refreshItemUpgradeData sets the real value.
			negativeChangebars[index].value			= 0.1f;
			
			framebars[index] = barTemplate;
			bars[index] = progressBarTemplate;
			
			hStats.addChild (barTemplate);
			
			// The glow is positioned relative to the first bar, then reparented to the row frame
			// so it moves with that row.
			if(index == 0) 
			{
				glow.parentUIObject = progressBarTemplate;
				glow.positionFromBottomLeft		(-0.5f, -0.025f);
				glow.parentUIObject = barTemplate;
			}
			
		}
		// Sizes the layout to its rows and centres it in the background; RefreshProgressBars
		// repositions it later.
		hStats.matchSizeToContentSize ();
		hStats.parentUIObject			= hstatsBg;
		hStats.positionFromCenter (-0.03f, -0.075f);
		
		UISprite lowerbar				= commonToolkit.addSprite ("Bar_glow.png", 0, 0);
		// 100.8% of the background width minus 12 px scaled to a 1024-wide screen; on a 2048 px
		// screen, 24 px are taken off.
		lowerbar.setSize (hstatsBg.width*1.008f-12f*Screen.width/1024f, lowerbar.height);
		
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			lowerbar.setSize (lowerbar.width, lowerbar.height*0.95f);
			break;
		}
		lowerbar.parentUIObject			= hstatsBg;
		lowerbar.positionFromTop		(0.01f, -0.0046f);
		// Saves the rest position, then slides the background in from one screen width to the
		// right over 1 second.
		hstatsBgPos						= hstatsBg.position;
		hstatsBg.positionFromTo(1f, hstatsBgPos + Vector3.right * Screen.width, hstatsBgPos, Easing.Exponential.easeOut);
		
		gunname				= text3.addTextInstance ("Gun Name\nSomething", 0, 0, 1);
		gunname.parentUIObject = hstatsBg;
		gunname.positionFromTop (0.035f);
		gunname.color		= GlobalScript.orangeColor;

		float	outerRightEdge	= 0.16f;
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			outerRightEdge	= 0.16f;
			break;
		
			case DeviceResolutionType.Iphone:
			case DeviceResolutionType.IphoneWide:
			case DeviceResolutionType.Iphone6:
			case DeviceResolutionType.Iphone6p:
				outerRightEdge	= 0.19f;
				break;
		}
		// userData holds a ButtonPurchaseStatus; upgradeButtonPressed branches on it and
		// refreshItemUpgradeData sets it.
		cashbutton			= UIButton.create (buttonToolkit, "Upgrade button.png", "Upgrade button.png", 0,0, -1);
		cashbutton.showScaleAnim= true;

		cashbutton.setSize (cashbutton.width, cashbutton.height * 1.1f);
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			cashbutton.positionFromBottomRight (outerRightEdge, 0.045f);
		} else {
			cashbutton.positionFromBottomRight (outerRightEdge, 0.01f);
		}

		cashbutton.onTouchUpInside += upgradeButtonPressed;
		cashbutton.userData = ButtonPurchaseStatus.Purchase;
		cashbutton.touchDownSound = sound;
		cashcoinicon		= commonToolkit.addSprite ("Coins icon.png", 0, 0, -2);
		cashcoinicon.setSize(cashcoinicon.width*0.35f, cashcoinicon.height*0.35f);
		cashcoinicon.parentUIObject = cashbutton;
		cashcoinicon.positionFromLeft			(0.06f, 0.15f);
		upgradeButtonPos						= cashbutton.position;
		cashbutton.positionFromTo(1f, upgradeButtonPos + Vector3.right * Screen.width, upgradeButtonPos, Easing.Exponential.easeOut);

		if(SceneLoader.DEVICEFACTOR == "_iphone4") {
			upgradetext			= text3.addTextInstance ("UPGRADE", 0, 0, 1.2f, 0, Color.white);
		}else if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			upgradetext			= text3.addTextInstance ("UPGRADE", 0, 0, 1.15f, 0, Color.white);
		}else{
			upgradetext			= text3.addTextInstance ("UPGRADE", 0, 0, 1.0f, 0, Color.white);
		}


		upgradetext.parentUIObject = cashbutton;
		upgradetext.positionFromTop (0.2f,0.1f);

		upgradetext.color	= GlobalScript.creamColor;
		if(SceneLoader.DEVICEFACTOR == "_iphone4") {
			cashtext			= text3.addTextInstance ("234", 0, 0, 1.2f, 0, Color.white);
		}else if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			cashtext			= text3.addTextInstance ("234", 0, 0, 1.15f, 0, Color.white);
		}else{
			cashtext			= text3.addTextInstance ("234", 0, 0, 1.0f, 0, Color.white);
		}

		cashtext.parentUIObject = cashbutton;
		cashtext.positionFromBottom (0.2f,0.05f);
		cashtext.color		= GlobalScript.creamColor;
		// The button and its labels stay hidden until refreshItemUpgradeData chooses a state.
		cashbutton.hidden			= true;
		cashcoinicon.hidden			= true;
		upgradetext.hidden			= true;
		cashtext.hidden				= true;
		
		timeicon					= commonToolkit.addSprite ("Time icon.png", 0, 0);
		timeicon.color				= GlobalScript.creamColor;
		timeicon.positionFromBottomLeft		(0.15f, 0.01f);
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			timetext					= text3.addTextInstance ("00:00:00", 0, 0, 1.1f, -1);
		}else{
			timetext					= text3.addTextInstance ("00:00:00", 0, 0, 1f, -1);
		}
		timetext.parentUIObject		= timeicon;
		timetext.positionFromCenter 			(0.075f, 0.12f);
		timetext.color					= Color.black;
		if (upgradetext._Shadow != null)
			timetext._Shadow.textScale = 0;

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			deliverytext				= text1.addTextInstance ("DELIVERY TIME", 0, 0, 1.12f);
		}else{
			deliverytext				= text1.addTextInstance ("DELIVERY TIME", 0, 0, 1f);
		}
		deliverytext.parentUIObject		= timeicon;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			deliverytext.positionFromCenter 	(-0.24f, 0.2f);
		} else {
			deliverytext.positionFromCenter 	(-0.24f, 0.15f);
		}
			deliverytext.color				= GlobalScript.creamColor;
		
		// Hidden template used only to measure the bottom button size.
		UISprite	smallbuttontemplate			= buttonToolkit.addSprite ("profile button small press.png", 0, 0);
		smallbuttontemplate.setSize (smallbuttontemplate.width * 0.8f * 0.87f, smallbuttontemplate.height);
		smallbuttontemplate.hidden				= true;
		
		// Full-width strip along the bottom, 1.1 times the button height, behind the item buttons.
		UISprite	bottomBg					= commonToolkit.createBackground ("White.png", Screen.width, smallbuttontemplate.height * 1.1f, GlobalScript.buttonBgColor, 2);
		bottomBg.positionFromBottom				(0f);
		
		int lowerbuttonspacing					= (int)(smallbuttontemplate.width * 0.02f);
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			lowerbuttonspacing					= (int)(smallbuttontemplate.width * 0.02f);
			break;
			
		case DeviceResolutionType.Iphone:
			lowerbuttonspacing					= (int)(smallbuttontemplate.width * 0.02f);
			timeicon.positionFromBottomLeft		(0.17f, 0.01f);
			break;
			
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			lowerbuttonspacing					= (int)(smallbuttontemplate.width * 0.2f);
			timeicon.positionFromBottomLeft		(0.17f, 0.01f);
			break;
		}
		
		timeiconPos								= timeicon.localPosition;
		
		// Replaces the spacing the device switch chose, though that switch's time icon moves still
		// apply. Five buttons with six equal gaps: screen 1024 and width 150 give (1024-750)/6 =
		// 45.
		lowerbuttonspacing						= (int)(Screen.width-smallbuttontemplate.width*5)/6;

        hScrollButton							= new UIHorizontalLayout(lowerbuttonspacing);

        lowerButtons							= new UIButton[totalItems];
		lowerButtonText							= new UITextInstance[totalItems];
		lowerButtonIcon							= new UISprite[totalItems];
		
		// userData stores the button index, which lowerPanelButtonPressed reads as the item
		// number.
		for(int index = 0; index < 5;index++) 
		{
			lowerButtons[index] 				= UIButton.create (buttonToolkit, "profile button small.png", "profile button small press.png", 0, 0);
			buttonWidth							= lowerButtons[index].width * 1.035f;
			lowerButtons[index].setSize			(buttonWidth, lowerButtons[index].height);
			lowerButtons[index].userData		= index;
			lowerButtons[index].onTouchUpInside += lowerPanelButtonPressed;
			lowerButtons[index].touchDownSound 	= sound;
			
			lowerButtonText[index] 				= text3.addTextInstance (statsSName[index], 0, 0, 1.0f);
			lowerButtonText[index].color		= GlobalScript.creamColor;
			
			lowerButtonIcon[index] 				= commonToolkit.addSprite (statsS[index] + ".png", 0, 0, -3);
			lowerButtonIcon[index].color		= GlobalScript.creamColor;
			lowerButtonIcon[index].parentUIObject = lowerButtons[index];
			if (index == 0) {
				lowerButtonIcon[index].setSize(lowerButtonIcon[index].width*0.8f, lowerButtonIcon[index].height*0.8f);
			}
			if (index == 1 || index == 2) {
				lowerButtonIcon[index].eulerAngles = new Vector3 (0, 0, 45);
				lowerButtonIcon[index].positionFromBottom (0.03f, -0.055f);
			} else {
				lowerButtonIcon[index].positionFromBottom			(0.18f);
			}
			lowerButtonText[index].parentUIObject = lowerButtons[index];
			lowerButtonText[index].positionFromTop (0.2f);
			// Button 0 starts selected, disabled and highlighted.
			if (index == 0) {
				selectedButton						= lowerButtons[index];
				selectedButton.disable				= true;
				selectedButton.highlighted			= true;
			}
			hScrollButton.addChild					(lowerButtons[index]);
		}
		hScrollButton.matchSizeToContentSize 	();
		hScrollButton.parentUIObject			= bottomBg;
		hScrollButton.positionCenter 			();

		// Wide phone types widen buttonWidth by 10% for later RefreshLowerbuttons sizing; the
		// Iphone case keeps it as is.
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Iphone:
			buttonWidth = buttonWidth;
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			buttonWidth = buttonWidth * 1.1f;
			break;
		}

		// Parks the background 2000 units to the right, off screen; hideGameObject places it again
		// before showing.
		hstatsBg.localPosition += Vector3.right * 2000;

		hideGameObject(true);
	}
	
	
	/// <summary>
	/// Showing the screen runs a full refresh. It sets the header flow and rebuilds the bottom
	/// buttons, which sets numberOfButtonsToDraw. It then presses the last drawn button for item 1
	/// or the first button otherwise, places both panels and starts the slide-in.
	/// </summary>
	public void hideGameObject(bool hide)
	{
		gameObject.SetActive(!hide);
		if(!hide)
		{
			UpperHeader.menuFlowScreen = MenuFlowScreens.Upgrade;
			RefreshLowerbuttons ();
			if(StoreItemProperties.currentItem == 1)
			{
				// Uses the numberOfButtonsToDraw that RefreshLowerbuttons just set.
				lowerPanelButtonPressed (lowerButtons[numberOfButtonsToDraw - 1]);
			}	
			else
			{
                lowerPanelButtonPressed(lowerButtons[0]);
            }
               
			// These placements override the tweens lowerPanelButtonPressed just started;
			// AnimateAll restarts the tweens a frame later.
			hstatsBg.position = hstatsBgPos + Vector3.right * Screen.width;
			cashbutton.position = upgradeButtonPos + Vector3.left * Screen.width;
			StartCoroutine (AnimateAll ());
		}
	}

	IEnumerator AnimateAll()
	{
		// Waits one frame before starting the tweens.
		yield return 0;
		hstatsBg.positionFromTo(1f, hstatsBgPos + Vector3.right * Screen.width, hstatsBgPos, Easing.Exponential.easeOut);
		cashbutton.positionFromTo(1f, upgradeButtonPos + Vector3.right * Screen.width, upgradeButtonPos, Easing.Exponential.easeOut);
	}
	/// <summary>
	/// Hides every row by scaling it to zero and removing it from the layout, then re-adds the
	/// range for currentItem. Item 0 shows rows 0-3, item 1 only row 4, items 2, 3 and 5 rows 0-1,
	/// and item 4 none. Any other item keeps the previous range.
	/// </summary>
	void RefreshProgressBars()
	{
		// The parent is captured and assigned again after resizing, so the layout is re-placed
		// inside the stats background.
		UIObject parent = hStats.parentUIObject;

		for(int index = 0; index < totalItems; index++) 
		{
			statstext[index].text 				= "";
			statsdigit[index].text 				= "";
			framebars[index].scale				= Vector3.zero;
			hStats.removeChild (framebars[index], false);
		}
		
		switch(StoreItemProperties.currentItem)
		{
		case 0:
			numberOfBarsToDraw		= 4;
			numberTostart			= 0;
			break;
			
		case 1:
			numberOfBarsToDraw		= 1;
			numberTostart			= 4;
			break;
			
		case 2:
			numberOfBarsToDraw		= 2;
			numberTostart			= 0;
			break;
			
		case 3:
			numberOfBarsToDraw		= 2;
			numberTostart			= 0;
			break;

		case 4:
			numberOfBarsToDraw		= 0;
			numberTostart			= 0;
			break;

		case 5:
			numberOfBarsToDraw		= 2;
			numberTostart			= 0;
			break;

		}
		
		for(int index = numberTostart; index < numberTostart + numberOfBarsToDraw; index++) 
		{
			framebars[index].localScale	= Vector3.one;
			hStats.addChild (framebars[index]);
			
		}
		hStats.matchSizeToContentSize ();
		hStats.parentUIObject			= parent;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			hStats.positionFromTop (0.195f, -0.12f);
		} else {
			hStats.positionFromTop (0.195f, -0.075f);
		}
	}
	
	/// <summary>
	/// Rebuilds the bottom row the same way for equipCurrentItem. Item 0 shows buttons 0-4, item 1
	/// only button 3, items 2 and 3 buttons 0-2, item 4 none, and item 5 buttons 0-1 on a 30%-alpha
	/// strip.
	/// </summary>
	void RefreshLowerbuttons()
	{
		UIObject parent = hScrollButton.parentUIObject;

		for(int index = 0; index < totalItems; index++) 
		{
			lowerButtonText[index].text		 	= "";
			lowerButtons[index].scale			= Vector3.zero;
			hScrollButton.removeChild (lowerButtons[index], false);
		}
		// Item 1 is replaced by the game type's weapon or multiplayer type, so the row reflects
		// the category being played.
		equipCurrentItem				= StoreItemProperties.currentItem != 1 ? StoreItemProperties.currentItem : BIOMenu.gameType == GameType.SinglePlayer ? (int)PlayGameType.singlePlayWeapon : (int)PlayGameType.multiPlayType;
		parent.color					= new Color(0,0,0,1);
		// Default spacing for five buttons at 0.81 width; items 2, 3 and 5 replace it below.
		hScrollButton.spacing			= (int)(Screen.width - buttonWidth*0.81f * 5) / 6;
		
		switch(equipCurrentItem)
		{
		case 0:
			numberOfButtonsToDraw		= 5;
			numberTostart				= 0;
			break;
			
		case 1:
			numberOfButtonsToDraw		= 1;
			numberTostart				= 3;
			break;
			
		case 2:
			numberOfButtonsToDraw		= 3;
			numberTostart				= 0;
			hScrollButton.spacing		= (int)(Screen.width - buttonWidth*numberOfButtonsToDraw) / 5;	
			break;
			
		case 3:
			numberOfButtonsToDraw		= 3;
			numberTostart				= 0;
			hScrollButton.spacing		= (int)(Screen.width - buttonWidth*numberOfButtonsToDraw) / 5;	
			break;

		case 4:
			numberOfButtonsToDraw		= 0;
			numberTostart				= 0;
			break;

		case 5:
			numberOfButtonsToDraw		= 2;
			numberTostart				= 0;
			parent.color				= new Color(0,0,0,0.3f);
			hScrollButton.spacing		= (int)(Screen.width - lowerButtons[0].width*5) / 6;	
			break;
		}
		
		for(int index = numberTostart; index < numberTostart + numberOfButtonsToDraw; index++) 
		{
			lowerButtons[index].localScale	= Vector3.one;
			// Width is chosen by the end index numberTostart + count. An end of 2 gives 1.38x, 3
			// gives 1.05x, below 5 gives 1x (item 1 ends at 4), and 5 gives 0.81x.
			if(numberTostart + numberOfButtonsToDraw == 2)
				lowerButtons[index].setSize (buttonWidth * 1.38f, lowerButtons[index].height);
			else if(numberTostart + numberOfButtonsToDraw == 3)
				lowerButtons[index].setSize (buttonWidth * 1.05f, lowerButtons[index].height);
			else if(numberTostart + numberOfButtonsToDraw < 5)
				lowerButtons[index].setSize (buttonWidth, lowerButtons[index].height);
			else
				lowerButtons[index].setSize (buttonWidth * 0.81f, lowerButtons[index].height);


			if (index == 1 || index == 2) {
				lowerButtonIcon[index].positionFromBottom (0.03f, -0.055f);
			} else {
				lowerButtonIcon[index].positionFromBottom			(0.18f);
			}
			lowerButtonText[index].depth = -1;
			lowerButtonText[index].text				= getItemName(index);
			hScrollButton.addChild (lowerButtons[index]);
		}

		// With three or more buttons, the last drawn one is relabelled with item 4's name.
		// Pressing it maps to item 1 and row 4 in lowerPanelButtonPressed.
		if(numberOfButtonsToDraw >= 3)
		{
			lowerButtonText[numberOfButtonsToDraw - 1].text = getItemName(4);
		}
		
		hScrollButton.matchSizeToContentSize 	();
		hScrollButton.parentUIObject			= parent;
		hScrollButton.positionCenter 			();
	}

	/// <summary>
	/// Builds three rotated side-line sprites under the given parent and leaves them hidden.
	/// </summary>
	void DrawLines(UIObject parent)
	{
		lines[0]				= buttonToolkit.addSprite ("Button side line.png", 0, 0);
		lines[0].eulerAnglesTo	(0.1f, new Vector3 (0, 0, 90), Easing.Exponential.easeOut);
		lines[0].parentUIObject	= parent;

		if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			lines[0].positionFromBottomLeft (0, 0.07f);
		} else {
			lines[0].positionFromBottomLeft (0, 0.074f);
		}

		lines[1]				= buttonToolkit.addSprite ("Button side line.png", 0, 0);
		lines[1].eulerAnglesTo	(0.1f, new Vector3 (0, 0, 90), Easing.Exponential.easeOut);
		lines[1].parentUIObject	= parent;
		lines[1].positionFromBottom (0, 0.05f);

		lines[2]				= buttonToolkit.addSprite ("Button side line.png", 0, 0);
		lines[2].eulerAnglesTo	(0.1f, new Vector3 (0, 0, 90), Easing.Exponential.easeOut);
		lines[2].parentUIObject	= parent;
		if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			lines[2].positionFromBottomLeft (0, 0.07f);
		} else {
			lines[2].positionFromBottomLeft (0, 0.926f);
		}
		
		hideLines(true);
	}
	void hideLines(bool hide)
	{
		for(int num = 0; num < 3; num++)
		{
			lines[num].hidden		= hide;
		}
	}
	/// <summary>
	/// Purchase with no timer for this stat enforces one upgrade at a time, charges cash, starts a
	/// timer and switches the label to SPEED UP. Every Purchase press then hands name, stat, timer
	/// id and gem cost to SpeedUp. Equip stores the target level as selected and refreshes.
	/// </summary>
	void upgradeButtonPressed(UIButton sender)
	{	
		if(sender.userData.Equals (ButtonPurchaseStatus.Purchase))
		{
			
			if (currentItemUpgradeID < 0)
			{
				int totalTimers = TimerManager.instance.getRunningTimersCount();
				// 1 when the player's EF pref holds an index, else 0. The energy timer is
				// subtracted so it never blocks an upgrade; with 2 timers running and EF set, one
				// upgrade still counts and the popup appears.
				int energyTimer = AppPrefsNew.GetInt(GlobalScript.playerId + "EF", -1) > -1 ? 1 : 0;
				Debug.Log ("=-=>> energytimer: " + energyTimer + " <<=-=");
				totalTimers = totalTimers - energyTimer;
				Debug.Log ("2_totaltimers" + totalTimers);
				if (totalTimers > 0)
				{
					GameObject notification = (GameObject)Instantiate (Resources.Load ("Notification"));
					notification.GetComponent<NotificationScreenScript>().confirmPopup ("UPGRADE IN PROCESS", "One upgrade is already in process.\nDo you want to speed up?", 
					delegate() 
					{
						// speed up option
						int currentTimerIndex = TimerManager.instance.getSingleRunningTimerIndex(AppPrefsNew.GetInt(GlobalScript.playerId + "EF", -1));
						Debug.Log ("=-=>> currenttimer: " + currentTimerIndex + " <<=-=");
						if (currentTimerIndex > -1) {
							TimerInfo currentTimer = TimerManager.instance.getTimer (currentTimerIndex);
							Debug.Log ("=-=>> info for upgrading item ds: " + currentTimer.datastring + " <<=-=");
							if (currentTimer != null) {
								Hashtable ht = StoreItemProperties.getItemInfoFromDataString (currentTimer.datastring, currentTimer.value);
								if (!ht.Contains ("Error")) {
									string title = ht ["name"].ToString ();
									string message = ht ["upgradetext"].ToString ();
									int changedvalue = (int)float.Parse (ht ["gems"].ToString ());
									if (SpeedUp.instance != null) {
										SpeedUp.instance.UpdateData (title, message, currentTimerIndex, changedvalue);
									}
								}
							}
						}
					});
					// Returns without charging or starting a second timer.
					return;
				}
				// Cash is deducted and saved before the timer is created.
				if (GlobalScript.Cash >= (itemprice))
				{
					GlobalScript.Cash = GlobalScript.Cash - (itemprice);
					GlobalScript.savedata (false);
				}
				else
				{
					GameObject notification = (GameObject)Instantiate (Resources.Load ("Notification"));
					notification.GetComponent<NotificationScreenScript>().confirmPopup("INSUFFICIENT FUNDS", "Not Enough Cash.\nWould you like to purchase?",
						delegate()
						{	
							InAppPurchases.inapptype = InAppPurchaseType.CASH;
							InAppPurchases.instance.hideGameObject(false);
						});
					// Nothing is charged; confirming the popup opens the cash purchase screen.
					return;
				}
                FacebookManager.instance.LogEvent("Upgrade Clicked");
                PBFireBaseAnalytics.Instance.LogEvent("UpgradeClicked");
                // Duration comes from the target level's "time" entry, parsed as a float and
                // truncated to whole seconds.
                int timeinseconds 		= (int)float.Parse (((Hashtable) itemPropertiesList[currentSelection][currentItemUpgradeLevels[currentSelection]])["time"].ToString ());
				string baseupgradeString	= getPropertyString(StoreItemProperties.currentItem, currentSelection);
				string upgradeString	= "U"+ currentItemUpgradeLevels[currentSelection];
				// The timer carries the property string, "U" plus the target level, the level, the
				// item and the stat, so refreshItemUpgradeData can find it again through
				// getUpgradeId.
				currentItemUpgradeID			= TimerManager.instance.createNewTimer(timeinseconds,baseupgradeString, upgradeString, currentItemUpgradeLevels[currentSelection], StoreItemProperties.currentItem , currentSelection);
				// The timer id is stored under player id + property string + "U" + level.
				AppPrefsNew.SetInt(GlobalScript.playerId + baseupgradeString + upgradeString,currentItemUpgradeID);
				saveGunUpgradeInfo(StoreItemProperties.currentItem, currentSelection);
				
				if (upgradetext._Shadow != null)
					upgradetext._Shadow.text	= "";
				
				upgradetext.text = "SPEED UP";
				upgradetext.positionFromCenter (0, 0);
				cashcoinicon.hidden = true;
				cashtext.hidden		= true;
			}
			// Gem cost for speeding up comes from the same level entry's "gems" value.
			int	gemcount			= (int)float.Parse (((Hashtable) itemPropertiesList[currentSelection][currentItemUpgradeLevels[currentSelection]])["gems"].ToString ());
			string statname				= statsSName[currentSelection];
			if (SpeedUp.instance != null) {
				SpeedUp.instance.UpdateData (itemname, statname, currentItemUpgradeID, gemcount);
			}		
			return;
		}
		else if(sender.userData.Equals (ButtonPurchaseStatus.Equip))
		{
			// Equip makes the target level the selected one and saves it.
			itemUpgradeLevelsSelected[currentSelection]	= currentItemUpgradeLevels[currentSelection];
			saveGunUpgradeSelectedInfo(StoreItemProperties.currentItem, currentSelection);
		}
		refreshLeftRightButtons 			();
	}

	/// <summary>
	/// Restarts the slide-ins and moves the highlight to the pressed button. It picks the item,
	/// rebuilds rows and data, sets the selected row and the glow, then refreshes the main button.
	/// </summary>
	void lowerPanelButtonPressed (UIButton sender)
	{
		hstatsBg.positionFromTo(1f, hstatsBgPos + Vector3.right * Screen.width, hstatsBgPos, Easing.Exponential.easeOut);
		cashbutton.positionFromTo(1f, upgradeButtonPos + Vector3.right * Screen.width, upgradeButtonPos, Easing.Exponential.easeOut);

		int	itemNo				= (int)sender.userData;
		
		selectedButton.highlighted= false;
		selectedButton.disable	= false;
		selectedButton			= sender;
		selectedButton.disable	= true;
		selectedButton.highlighted= true;

            
            // The last drawn button means item 1 unless exactly two buttons are drawn.
            // numberTostart here is whatever RefreshLowerbuttons or RefreshProgressBars wrote
            // last. From hideGameObject with item 0 (five buttons, start 0), button 4 selects item
            // 1 and button 2 selects item 0.
            if (itemNo == (numberOfButtonsToDraw + numberTostart)-1 && numberOfButtonsToDraw != 2)
                {

                    StoreItemProperties.currentItem = 1;
				    UpdateStorePosition.instance.MoveObjectTo(1);
                }
		else
                {
				    StoreItemProperties.currentItem	= equipCurrentItem;
				    UpdateStorePosition.instance.MoveObjectTo(StoreItemProperties.currentItem);
                }

		// currentItem must be set first, because both refreshes read it to choose rows and load
		// data.
		RefreshProgressBars ();
		refreshCurrentItemData ();
        currentSelection = itemNo;
		int tempCurrentSelection = currentSelection;
        
        
            // The glow is destroyed and recreated on every press, then placed on the chosen row.
            glow.destroy();
            glow = commonToolkit.addSprite ("Bar Selection.png",0,0);
            glow.setSize (hstatsBg.width*0.96f, glow.height * 1.1f);
         
            // Item 1 shows only row 4, so its selection is row 4.
            if(StoreItemProperties.currentItem == 1)
            {
                tempCurrentSelection                 = currentSelection = 4;
            }
		    glow.parentUIObject 					= bars[tempCurrentSelection];
		    glow.positionFromBottomLeft				(-0.5f, -0.025f);
		    glow.parentUIObject = framebars[tempCurrentSelection];
        refreshLeftRightButtons();

		
	}

	void leftrightButtonPressed (UIButton sender)
	{
	}

	
	//REFRESHING INFO OF ITEM IN SIDE BAR STATS LIST, ITEM IS CHANGED BY CLICKING ITS BUTTON IN THE BOTTOM PANEL.
	void refreshCurrentItemData ()
	{
		// Refreshes stat names and loads the current item's data, then sets each stat's target
		// level. Owned below 5 targets owned + 1, so owned 2 targets 3. Owned 5 with selected 3
		// targets 3, which equals selected and shows max limit.
		for(int index = 0; index < totalItems; index++) 
		{
			statstext[index].text = getItemName(index);		//bar text for STATS(damage, speed, range...)
		}

		loadGunInfo (StoreItemProperties.currentItem);
		gunname.text= itemname;

		for (int i = 0; i < itemUpgradeLevels.Length; i++) {
			if (itemUpgradeLevels[i] >= 5) {
				currentItemUpgradeLevels[i] = itemUpgradeLevelsSelected[i];

			} else {
				currentItemUpgradeLevels[i] = itemUpgradeLevels[i]+1;
			}
		}
	}

	/// <summary>
	/// Formats a change as a sign plus up to two decimals with trailing zeros dropped. 2.05 rounds
	/// to 205, giving 2, then 0, then 5 and "+2.05". 1.5 gives "+1.5", -3 gives "-3", and 0 would
	/// give "-0", but callers skip zero.
	/// </summary>
	string getFormattedString (float f)
	{
		string formattedString	= f > 0 ? "+" : "-";
		int		valueString		= Mathf.RoundToInt (Mathf.Abs (f) * 100);
		int		bits			= valueString / 100;
		valueString				%= 100;
		int		bits1			= valueString / 10;
		valueString				%= 10;
		
		formattedString			+= string.Empty + bits;
		if(valueString > 0)
		{
			formattedString			+= "." + bits1 + string.Empty + valueString;
		}
		else if(bits1 > 0)
		{
			formattedString			+= "." + bits1;
		}
		return formattedString;
	}
	/// <summary>
	/// For each drawn row it shows the selected level's bar, previews the target level on the
	/// selected row only, and labels the change. It then resolves the running timer and picks the
	/// main button's state.
	/// </summary>
	void refreshItemUpgradeData ()
	{
		loadGunInfo (StoreItemProperties.currentItem);
		loadGunUgradeInfo(StoreItemProperties.currentItem, currentSelection);
		float[] itemPropsValues = new float[totalItems];
		for(int index = numberTostart; index < numberTostart + numberOfBarsToDraw; index++) 
			
		{
			// propvalue is the target level's value and propvalueLevel the selected level's; bars
			// divide both by the item's per-stat maximum.
			float propvalue		= float.Parse (((Hashtable) itemPropertiesList[index][currentItemUpgradeLevels[index]])["value"].ToString ());
			float propvalueLevel= float.Parse (((Hashtable) itemPropertiesList[index][itemUpgradeLevelsSelected[index]])["value"].ToString ());
			
			currentLevelBars[index].value = propvalueLevel / StoreItemProperties.itemPropertiesMaxValues[StoreItemProperties.currentItem,index]; 
			if(index != currentSelection)
			{
				propvalue			= propvalueLevel;
			}
			itemPropsValues [index] = propvalue / StoreItemProperties.itemPropertiesMaxValues[StoreItemProperties.currentItem,index];
			statsdigit[index].text	= string.Empty + (propvalue);
			
			// Change is rounded to two decimals; zero hides the green bar and clears the label.
			float changedvalue		= Mathf.Round((propvalue - propvalueLevel) * 100) / 100;
			gunstats[index].hidden	= false;
			if(changedvalue == 0)
			{
				changedValues[index].text	= string.Empty;
				gunstats[index].hidden		= true;
			}	
			else
			{
				gunstats[index].value		= propvalue / StoreItemProperties.itemPropertiesMaxValues[StoreItemProperties.currentItem,index];
				changedValues[index].text	= string.Empty + getFormattedString(changedvalue);
				if (changedValues[index]._Shadow != null)
					changedValues[index]._Shadow.clear	();
				
				// Gains show in orange, losses in white.
				changedValues[index].color	=  changedvalue > 0 ? new Color (1.0f, 184 / 255f, 24 / 255f) : Color.white;
			}
			
			if(changedvalue < 0)
			{
				// The red bar's width is the lost fraction, and it starts where the new value
				// ends. With max 100, selected 60 and target 50, current is 0.6, red is 0.1 and x
				// is 0.5 times the bar width.
				negativeChangebars[index].value	= Mathf.Abs(changedvalue / StoreItemProperties.itemPropertiesMaxValues[StoreItemProperties.currentItem,index]);
				Vector3 tmp					= negativeChangebars[index].localPosition;
				
				tmp.x						= (currentLevelBars[index].value - negativeChangebars[index].value) * bars[index].width;
				negativeChangebars[index].localPosition		= tmp;
			}
			else
			{
				negativeChangebars[index].value	= 0;
			}
		}
		
			// Without an itemToUpgrade, the timer is looked up by the target level; otherwise by
			// that entry in timersUpgradeStrings.
			if(GlobalScript.itemToUpgrade == - 1)
			{
            currentItemUpgradeID = getUpgradeId(StoreItemProperties.currentItem, currentSelection, currentItemUpgradeLevels[currentSelection]);
		}
			else
			{
				currentItemUpgradeID = getUpgradeId(StoreItemProperties.currentItem, currentSelection, GlobalScript.timersUpgradeStrings[GlobalScript.itemToUpgrade]);
		}
        
		// An id with no live timer resets to -1, which also stops Update from polling.
		if (TimerManager.instance.getTimer (currentItemUpgradeID) == null) {
			currentItemUpgradeID = -1;
		}
			
		// Target equal to selected shows a disabled "Max limit reached" button marked Equipped,
		// slides the time icon away and reapplies the gun config.
		if(currentItemUpgradeLevels[currentSelection] == itemUpgradeLevelsSelected[currentSelection])
		{
			Debug.Log("thats y not showing icon!");
			cashcoinicon.hidden = true;
			cashtext.hidden		= true;
			
			upgradetext.hidden	= false;
			if (upgradetext._Shadow != null)
				upgradetext._Shadow.text	= "";
			
			upgradetext.positionFromCenter (0, 0);
			upgradetext.text	= "     Max\nlimit reached";
			cashbutton.hidden	= false;
			cashbutton.disable	= true;
			cashbutton.highlighted= true;
			cashbutton.setSpriteImage ("Upgrade button pressed.png");
			cashbutton.userData	= ButtonPurchaseStatus.Equipped;
			timeicon.positionFromTo (1, timeiconPos, timeiconPos + Vector3.left * 2000, Easing.Exponential.easeOut);
			deliverytext.hidden	= true;
			timetext.hidden		= true;
			
			GlobalScript.instance.SetGunConfig();
		}
		else if(currentItemUpgradeLevels[currentSelection] <= itemUpgradeLevels[currentSelection])
		{
			Debug.Log("that's y not showing icon!");
			cashcoinicon.hidden = true;
			cashtext.hidden		= true;
			
			upgradetext.hidden	= false;
			if (upgradetext._Shadow != null)
				upgradetext._Shadow.text	= "";
			
			upgradetext.text	= "EQUIP";
			upgradetext.color= GlobalScript.creamColor;
			upgradetext.positionFromCenter (0, 0);
			cashbutton.hidden	= false;
			cashbutton.disable	= false;
			cashbutton.highlighted= false;
			cashbutton.setSpriteImage ("Upgrade button.png");
			cashbutton.userData	= ButtonPurchaseStatus.Equip;
			timeicon.positionFromTo (1, timeiconPos, timeiconPos + Vector3.left * 2000, Easing.Exponential.easeOut);
			deliverytext.hidden	= true;
			timetext.hidden		= true;
		}
		else
		{
			cashcoinicon.hidden = false;
			cashtext.hidden		= false;
			
			// Otherwise the price comes from the target level's "price", written with group
			// separators, so 12500 may show as "12,500" depending on culture.
			itemprice			= (int)float.Parse (((Hashtable) itemPropertiesList[currentSelection][currentItemUpgradeLevels[currentSelection]])["price"].ToString ());
			cashtext.text		= string.Format ("{0:N0}", itemprice);
			
			upgradetext.hidden	= false;
			// A running timer turns the button into SPEED UP and hides the price.
			if(currentItemUpgradeID > -1)
			{
				if (upgradetext._Shadow != null)
					upgradetext._Shadow.text	= "";
				
				upgradetext.text	= "SPEED UP";
				upgradetext.positionFromCenter (0, 0);
				upgradetext.color= GlobalScript.creamColor;
				cashcoinicon.hidden = true;
				cashtext.hidden		= true;
			}
			else
			{
				if (upgradetext._Shadow != null)
					upgradetext._Shadow.text	= "";
				
				upgradetext.text	= "UPGRADE";
				upgradetext.color= GlobalScript.creamColor;
				
				upgradetext.positionFromTop (0.2f, 0.03f);
			}
			cashbutton.hidden	= false;
			cashbutton.disable	= false;
			cashbutton.highlighted= false;
			cashbutton.userData	= ButtonPurchaseStatus.Purchase;
			cashbutton.setSpriteImage ("Upgrade button.png");
			
			timeicon.positionFromTo (1, timeiconPos + Vector3.left * 2000, timeiconPos, Easing.Exponential.easeOut);
			deliverytext.hidden	= false;
			timetext.hidden		= false;
			// Shows the full delivery time; while a timer runs, Update overwrites it with the
			// remaining time.
			settimer();
		}
	}
	
	/// <summary>
	/// Turns the target level's "time" into HH:MM:SS: 3725 s gives 1 h, then 125 s gives 2 min and
	/// 5 s, shown as "01:02:05". Hours above 99 print more digits.
	/// </summary>
	void settimer()
	{
		int			timeinseconds 		= (int)float.Parse (((Hashtable) itemPropertiesList[currentSelection][currentItemUpgradeLevels[currentSelection]])["time"].ToString ());
		int			hours 				= timeinseconds / 3600;
		timeinseconds					= timeinseconds % 3600;
		int			mins				= timeinseconds / 60;
		int			secs				= timeinseconds % 60;
		timetext.text					= string.Empty + string.Format ("{0:00}:{1:00}:{2:00}", hours, mins, secs);
	}

	/// <summary>
	/// Same formatting for a given number of seconds, used for the live countdown.
	/// </summary>
	void settimer(int timeInSeconds)
	{
		int			hours 				= timeInSeconds / 3600;
		timeInSeconds					= timeInSeconds % 3600;
		int			mins				= timeInSeconds / 60;
		int			secs				= timeInSeconds % 60;
		timetext.text					= string.Empty + string.Format ("{0:00}:{1:00}:{2:00}", hours, mins, secs);
	}

	void refreshLeftRightButtons ()
	{
		refreshItemUpgradeData ();
	}

 
	/// <summary>
	/// Public refresh that reapplies the gun config, then rebuilds rows, data and button state in
	/// the same order as a button press.
	/// </summary>
	public void refreshAfterTimerComplete()
	{
		GlobalScript.instance.SetGunConfig();
		RefreshProgressBars ();
		refreshCurrentItemData ();
		refreshLeftRightButtons ();
	}
	void OnDestroy()
	{
		// Clears the static reference so callers don't reach a destroyed screen.
		instance					= null;
	}
	public void showrewardvideo()
	{
		StartCoroutine(activatereward());
	}
	/// <summary>
	/// After one second, offers a 500-coin video once, when the reward flags allow it, cash is
	/// short of itemprice by less than maxlimit, the server flag is "yes" and a video can show.
	/// With price 8000 and cash 3000 the shortfall is 5000 and the offer appears; with cash 1000 it
	/// does not.
	/// </summary>
	IEnumerator  activatereward()
	{
		yield return new WaitForSeconds(1);
		Debug.Log("VALUEEEEEE IS !!!! "+GlobalScript.rewardactivate);
		Debug.Log("Onee VALUEEEEEE IS !!!! "+GlobalScript.rewarddestroy);
		if(GlobalScript.rewardactivate == true && GlobalScript.rewarddestroy == false &&  GlobalScript.onceall == false)
		{
			if(GlobalScript.Cash<itemprice)
			{
				Debug.Log("VALUEEEEEEssssss IS !!!! "+GlobalScript.rewardactivate);
				if((itemprice - GlobalScript.Cash) < maxlimit)
				{
					Debug.Log("VALUEEEEEEssssss IS !!!! "+GlobalScript.rewardactivate);
					if(ServerDataParser.showvideo == "yes" && EvnoRenAds.Instance.CanShowRewardedVideo()) 
					{
						GameObject notification = (GameObject)Instantiate (Resources.Load ("Notification"));
						notification.GetComponent<NotificationScreenScript>().rewardingvideoPopup ("DON'T MISS OUT!",  "EARN THIS:", 500 , 1 ,false );
						GlobalScript.instance.videoRewardType = VideoRewardTypes.coins;
						// These flags stop the popup from appearing again.
						GlobalScript.rewarddestroy = true;
						GlobalScript.onceall = true;
                        FacebookManager.instance.LogEvent("Video PopUp Shown");
                        PBFireBaseAnalytics.Instance.LogEvent("VideoPopUpShown");
					}
				}
				
			}
			// Cleared whether or not the popup appeared, so each activation gets one check.
			GlobalScript.rewardactivate =false;
		}
		
	}

	/// <summary>
	/// While a timer id is set, redraws the remaining time every frame. At zero it refreshes, and
	/// that refresh resets the id to -1 once TimerManager no longer has the timer.
	/// </summary>
	void Update()
	{
		if(currentItemUpgradeID > -1)
		{
			settimer (TimerManager.instance.getTimer (currentItemUpgradeID).counter);
			if(TimerManager.instance.getTimer (currentItemUpgradeID).counter <= 0)
			{
				refreshLeftRightButtons();
			}
		}
	}
}
