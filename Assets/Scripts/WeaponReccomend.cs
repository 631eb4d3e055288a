/*
 * Shows a full-screen "recommended weapon" popup. It offers the player the bow, spear or catapult
 * they are about to use, with a 3D model, a price and one action button. Start builds every sprite
 * and button once and then hides the popup. Each later hideGameObject(false) calls
 * UpdateWeponDetails, which fills in the text, cost and button mode and spawns a model.
 * buttonPressed picks its action from the button's Name, which those two methods rewrite, so the
 * same button buys, equips or upgrades. Purchases and equips write into GlobalScript's shared
 * arrays and hand control back to EquippedGuns.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class WeaponReccomend : MonoBehaviour
{
	/// <summary>
	/// Counts how many times Start has run on any instance; it is never reset here.
	/// </summary>
	public static int startCount;
	private float buttonScale=1;
	private float posFactorY=1;
	/// <summary>
	/// Set in Start and cleared in OnDestroy, so it is null both before the popup is built and
	/// after it is destroyed.
	/// </summary>
	public static WeaponReccomend instance = null;
	public UIToolkit Toolkit1;
	public UIToolkit textToolkit;
	public UIToolkit Toolkit2;
	private UISprite horizontalLine;
	private UISprite horizontalLine1, horizontalLine2;
	UISprite leaderBoardBackground;
	UISprite leaderBoardBackgroundNew;
	public UIButton cancel;
	public UIButton continued;
	public UIButton continueyellow;
	public UIButton buy;
	private UIText text1,text3;
	private string tempString;
	private int costOfGun;
	private string gunName;
	/// <summary>
	/// Indexed 0–2 for the category label in UpdateWeponDetails. These indices differ from the
	/// currtWeapon codes, where 0 is bow, 1 armour, 2 spear and 3 catapult.
	/// </summary>
	private string[] itemtypes = {"BOW","SPEAR","CATAPULT","ARMOUR"};
	public Camera camera3d;
	public Transform centerpoint;
	private Hashtable props;
	int itemType;
	int itemNo;
	string[] itemfields;
	string[] featureText;
	public AudioClip sound;
	private bool[] kitstouch;
	private UnityEngine.Object[] toolkits;
	GameObject menuEffect;
	/// <summary>
	/// Item category code for StoreItemProperties and makeItemEquipped: 0 bow, 1 armour, 2 spear, 3
	/// catapult; -1 until UpdateWeponDetails first runs.
	/// </summary>
	int currtWeapon=-1;
	LoadingSound loadingSoundRef;
	UITextInstance screenName;
	public Light pointLight;                    // Effect light
	UITextInstance costOfGunText;
	UITextInstance gunNameText, string1, string2,buyName,guncounttext,guntext;
	UISprite cashIcon;
	
	UISprite backgroundimage;
	/// <summary>
	/// Wrapper object for the 3D model spawned by AddWeapon; destroyed whenever the popup is
	/// hidden, so each show starts with no model.
	/// </summary>
	GameObject guns;
	bool continuePressed;
	/// <summary>
	/// Records every UIToolkit's useOutsideTouchControl in kitstouch, then sets it to true. The
	/// arrays keep the two methods index-aligned so enableToolkitTouches can restore each toolkit's
	/// own value.
	/// </summary>
	private void disableToolkitTouches() {
		toolkits = UnityEngine.Object.FindObjectsOfType(typeof(UIToolkit));
		kitstouch = new bool[toolkits.Length];
		
		for(int i = 0; i < toolkits.Length; i++) {
			kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
			((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
		}
	}
	
	/// <summary>
	/// Needs disableToolkitTouches to have run first, since kitstouch is null until then. Toolkits
	/// destroyed in between compare equal to null under Unity's overloaded operator and are
	/// skipped.
	/// </summary>
	private void enableToolkitTouches() {
		for(int i = 0; i < kitstouch.Length; i++) {
			if(toolkits[i] != null) {
				((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
			}
		}
	}
	void Start()
	{
		instance = this;
		startCount++;
		// Stops the equip screen's glow while this popup covers it; OnDestroy and the cancel
		// branch turn the glow back on.
		if (EquippedGuns.instance != null) {
			StopCoroutine (EquippedGuns.instance.showGlowEffect ());
			EquippedGuns.instance.glowType.gameObject.SetActive (false);
		}
		backgroundimage = Toolkit2.addSprite ("WindowEquip.png", 0, 0, 3);
		backgroundimage.setSize (Screen.width * 2, Screen.height * 2);
		backgroundimage.color = new Color (0, 0, 0, 0.9f);
		/////check choose hero from hero selection-
		int x = AppPrefsNew.GetInt (GlobalScript.playerId + "A", 0);
		int y = AppPrefsNew.GetInt (GlobalScript.playerId + "S", 0);
		int z = AppPrefsNew.GetInt (GlobalScript.playerId + "R", 0);
		
		
		int selectCounter=1;
		int attackCounter = 1;
		int defenseCounter = 1;
		int healthCounter = 1;
		
		
		// With selectCounter 1, this asks for item type 1/6 = 0 and item 1%6 = 1, the bow at index
		// 1. UpdateWeponDetails replaces these defaults on every show.
		props = StoreItemProperties.getItemProperties(selectCounter/6, selectCounter%6);
		itemType = selectCounter/6;
		itemNo = selectCounter%6;
		itemfields = StoreItemProperties.statsSjson;
		featureText = StoreItemProperties.statsM;
		
		gunName = props["name"].ToString();
		costOfGun = int.Parse(props["price"].ToString());
		
		GameObject mPopUp = GameObject.Find("SoundAnima");
		loadingSoundRef = mPopUp.GetComponent<LoadingSound>();
		
		
		string[] messages = {"This mission will be a challenge","without "+props["name"].ToString()+"."};
		
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
		
		float width = Screen.width*0.8f;
		float height = Screen.height*0.93f;
		
		// Devices not listed keep the defaults of 80% width and 93% height with unscaled buttons.
		// On iPhones posFactorY 1.66 widens the bottom-corner button offset from 0.06 to about
		// 0.0996.
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			width = Screen.width * .8f;
			height = Screen.height * .9f;
			buttonScale=1;
			posFactorY=1;
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			width = Screen.width*0.8f;
			height = Screen.height*0.88f;
			buttonScale=.85f;
			posFactorY=1.66f;
			break;
		}
		// Draws a larger and a smaller copy of the same texture, centred, at depths 1 and -1,
		// giving a layered frame. Later elements are parented to the larger one.
		UISprite leaderBoardBackground = Toolkit2.addSprite("shop_icon_bg.jpg",0,0,1);
		leaderBoardBackground.setSize(width*.95f, height*0.888f);
		leaderBoardBackground.positionCenter();
		
		leaderBoardBackgroundNew = Toolkit2.addSprite("shop_icon_bg.jpg", 0, 0, -1);
		leaderBoardBackgroundNew.setSize(width *.94f, (height )*.87f);
		leaderBoardBackgroundNew.positionCenter();
		
		UISprite glowBar = Toolkit2.addSprite("Bar_glow.png",0,0,-1);
		glowBar.setSize((width *.95f), height* .125f);
		glowBar.parentUIObject = leaderBoardBackground;
		glowBar.positionFromTop (0f);
		
		UISprite normal = Toolkit2.createBackground ("WindowEquip.png", width * .96f, height * .9f, 1);
		normal.parentUIObject = leaderBoardBackground;
		normal.positionFromCenter (0f, -0.002f);
		// Only the iPhone family gets the 0.02 vertical nudge; iPads keep the centred position set
		// above.
		switch (SceneLoader.Device_Type) {
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			normal.positionFromCenter(0.02f,-0.002f);
			leaderBoardBackground.positionFromCenter(0.02f,-0.002f);
			leaderBoardBackgroundNew.positionFromCenter(0.02f,-0.002f);
			break;
		}
		screenName = text3.addTextInstance("RECOMMENDED  WEAPON",0f,0f,1.3f,0);
		screenName.color = GlobalScript.creamColor;
		screenName.parentUIObject = leaderBoardBackground;
		screenName.positionFromTop (.042f);
		
		tempString = costOfGun.ToString();
		costOfGunText = text3.addTextInstance(tempString,0f,0f,1f,0);
		costOfGunText.parentUIObject = leaderBoardBackground;
		costOfGunText.color = GlobalScript.creamColor;
		costOfGunText.positionFromTopRight(.22f,.085f);
		
		cashIcon = Toolkit2.addSprite("Coins icon.png",0,0,-1);
		cashIcon.setSize (cashIcon.width*.35f, cashIcon.height * .35f);
		// The icon is positioned against the cost text so it sits just to its left. It is then
		// shifted left by another tenth of its own width.
		cashIcon.parentUIObject = costOfGunText;
		cashIcon.positionFromRight(1f);
		cashIcon.localPosition -= Vector3.right*cashIcon.width*0.1f;
		
		UISprite gunNameWindow = Toolkit2.createBackground("WindowEquip.png", Screen.width * .2f, Screen.height * .12f, -1);
		gunNameWindow.parentUIObject = leaderBoardBackground;
		gunNameWindow.positionFromTopLeft (.17f, .02f);
		
		gunNameText = text3.addTextInstance(gunName,0f,0f,1f,0);
		gunNameText.parentUIObject = gunNameWindow;
		gunNameText.color = GlobalScript.creamColor;
		gunNameText.positionFromTopLeft (.15f, 0.08f);
		
		UISprite imgTypebarr = (UISprite)Toolkit2.addSprite ("Gun category bar.png", 0, 0, -1);
		imgTypebarr.setSize (imgTypebarr.width*0.9f,imgTypebarr.height*0.9f);
		imgTypebarr.parentUIObject = gunNameWindow;
		imgTypebarr.positionFromBottomLeft(0.1f,0.08f);
		
		// Positioned against the category bar, then its parent is switched to the name window.
		// guncounttext below follows the same two steps.
		guntext = text1.addTextInstance("ASSAULT RIFLE",0,0,0.8f,0,GlobalScript.creamColor);
		guntext.parentUIObject = imgTypebarr;
		guntext.positionFromLeft (0.03f, 0.04f);
		guntext.parentUIObject = gunNameWindow;
		
		
		guncounttext = text1.addTextInstance ("1", 0, 0, 1, 0, GlobalScript.creamColor);
		guncounttext.parentUIObject = imgTypebarr;
		guncounttext.positionFromCenter (0,0.385f);
		guncounttext.alignMode = UITextAlignMode.Center;
		guncounttext.parentUIObject = gunNameWindow;
		
		string1 = text3.addTextInstance(messages[0],0f,0f,1f,0);
		string1.color = GlobalScript.creamColor;
		string1.parentUIObject = leaderBoardBackground;
		// Chooses the offset from the DEVICEFACTOR string, not from Device_Type. Only these three
		// iPhone suffixes get the higher 0.175 position.
		if(SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			string1.positionFromCenter(0.175f,0f);
		}
		else
		{
			string1.positionFromCenter(0.225f,0f);
		}
		
		// The dark band is placed relative to string1 and then detached. It is sized from the
		// popup width for both dimensions: width*0.84 by width*0.15.
		UISprite black = Toolkit2.addSprite("White.png",0,0,-1);
		black.color = new Color(0,0,0,0.6f);
		black.setSize(width*0.84f,width*0.15f);
		black.parentUIObject = string1;
		black.positionFromCenter(0.5f,0f);
		black.parentUIObject = null;

		
		string2 = text3.addTextInstance(messages[1],0f,0f,1f,0);
		string2.color = GlobalScript.creamColor;
		string2.parentUIObject = string1;
		string2.positionFromCenter(1.5f,0f);
		
		// The cancel and buy buttons both route through buttonPressed, which tells them apart only
		// by the Name string.
		cancel = UIButton.create(Toolkit1, "Swap button.png", "Swap button.png",0 , 0, -1);
		cancel.setSize(cancel.width*buttonScale, cancel.height*buttonScale);
		cancel.parentUIObject = leaderBoardBackground;
		cancel.Name = "cancel";
		cancel.showScaleAnim = true;
		cancel.onTouchUpInside +=buttonPressed;
		cancel.positionFromBottomLeft(0.04f, 0.06f*posFactorY);
		cancel.touchDownSound = sound;
		
		UITextInstance cancelName = text3.addTextInstance("CANCEL", 0f, 0f, 1f, -1);
		cancelName.parentUIObject = cancel;
		cancelName.positionCenter();
		cancelName.color = GlobalScript.creamColor;
		
		
		
		continued = UIButton.create(Toolkit1, "Speed up button.png", "Speed up button.png",0 , 0, -1);
		continued.setSize(continued.width*buttonScale, continued.height*buttonScale);
		continued.parentUIObject = leaderBoardBackground;
		continued.Name = "continued";
		continued.showScaleAnim = true;
		continued.onTouchUpInside +=continueButtonPressed;
		continued.positionFromBottomLeft(0.04f, 0.36f);
		continued.touchDownSound = sound;
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
			continued.positionFromBottomLeft(0.04f, 0.38f);
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			continued.positionFromBottomLeft(0.04f, 0.4f);
			break;

		}
		// Second continue button, created centred over the first and then reparented to the frame.
		// It starts hidden and is swapped in for the normal one once the item is equipped. Both
		// call continueButtonPressed.
		continueyellow = UIButton.create(Toolkit1, "Speed up button.png", "Speed up button.png",0 , 0, -1);
		continueyellow.setSize(continueyellow.width*buttonScale, continueyellow.height*buttonScale);
		continueyellow.parentUIObject =  continued;
		continueyellow.positionCenter ();
		
		continueyellow.parentUIObject = leaderBoardBackground;
		continueyellow.Name = "continued";
		continueyellow.onTouchUpInside +=continueButtonPressed;
		continueyellow.touchDownSound = sound;
		
		UITextInstance continueName = text3.addTextInstance("CONTINUE", 0f, 0f, 1f, -1);
		continueName.parentUIObject = continued;
		continueName.positionCenter();
		continueName.color = GlobalScript.creamColor;
		
		
		
		buy = UIButton.create(Toolkit1, "Upgrade icon.png", "Upgrade icon.png",0 , 0, -1);
		buy.showScaleAnim = true;
		buy.setSize(buy.width*buttonScale, buy.height*buttonScale);
		buy.parentUIObject = leaderBoardBackground;
		buy.Name = "buy";
		buy.onTouchUpInside +=buttonPressed;
		buy.positionFromBottomRight(0.04f, 0.06f*posFactorY);
		buy.touchDownSound = sound;
		
		buyName = text3.addTextInstance("BUY", 0f, 0f, 1f, -1);
		buyName.parentUIObject = buy;
		buyName.positionCenter();
		buyName.color = GlobalScript.creamColor;
		// buttonPressed writes the label through buy.textName, so this link must exist before any
		// press.
		buy.textName = buyName;
		
		
		continueyellow.hidden = true;
		
		// Runs only when the item's property table holds boolean true under "p". The button then
		// shows EQUIPPED (disabled) or EQUIP, with the price hidden in the EQUIP case.
		if (props ["p"].Equals (true)) {
			if (isCurrentItemEquipped () == true) {
				buy.Name = "equipped";
				buy.disable = true;
				buy.highlighted = true;
				buyName.text = "EQUIPPED";

				continued.hidden = true;
				continueyellow.hidden = false;
			} else {
				buy.Name = "equip";
				buyName.text = "EQUIP";

				costOfGunText.hidden = true;
				cashIcon.hidden = true;
				
			}



		}

		// The popup is fully built but stays inactive until some caller invokes
		// hideGameObject(false). guns is still null here, so nothing is destroyed.
		hideGameObject (true);
	}
	/// <summary>
	/// Hiding deactivates the object and destroys the spawned model. Showing re-blocks every
	/// toolkit but re-enables Toolkit1 and Toolkit2 so only the popup takes touches. It also clears
	/// the continue guard and rebuilds the details and model.
	/// </summary>
	public void hideGameObject(bool hide, bool firstTime = false)
	{
		gameObject.SetActive(!hide);
		
		if(!hide)
		{
			if (EquippedGuns.instance != null) {
				StopCoroutine (EquippedGuns.instance.showGlowEffect ());
				EquippedGuns.instance.glowType.gameObject.SetActive (false);
			}
			disableToolkitTouches();
			Toolkit1.useOutsideTouchControl = false;
			Toolkit2.useOutsideTouchControl = false;
			continuePressed = false;
			UpdateWeponDetails();
		}
		else
		{
			if(guns!=null) {
				Destroy(guns);
			}
		}
	}
	private static Action ahb;
	private static Action ahc;
	/// <summary>
	/// Flips one digit per level in the stored "RecomWStatus" string and returns the old digit. For
	/// level 3 with "0" at index 2, retValue is 0. Insert places "1" at index 2, and Remove at
	/// index 3 drops the old "0", so the length stays the same. GlobalScript.level must be at least
	/// 1 and the character there must be a digit, or Substring or int.Parse throws.
	/// </summary>
	private int GetWeaponOrArmour()
	{
		string myStatus = AppPrefsNew.GetString("RecomWStatus", "00000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000");
		Debug.Log ("Recc 111 " + myStatus);
		int retValue = int.Parse (myStatus.Substring (GlobalScript.level - 1, 1));
		myStatus = myStatus.Insert (GlobalScript.level - 1, "" + Mathf.Abs (retValue - 1));
		Debug.Log ("inserted: " + Mathf.Abs (retValue - 1));
		Debug.Log ("Recc 333 " + myStatus);
		myStatus = myStatus.Remove (GlobalScript.level , 1);
		AppPrefsNew.SetString ("RecomWStatus", myStatus);
		Debug.Log ("Recc 222 " + myStatus + "    " + retValue);
		return retValue;
	}
	/// <summary>
	/// Builds the popup for the weapon type currently in play. num is 1-based for resource names,
	/// while itemNo is 0-based for store lookups. For example, weaponNum 2 gives num 3: the model
	/// "Bow3" is loaded and store item index 2 is used. Any weapon that is neither bow nor spear
	/// falls through to the catapult branch.
	/// </summary>
	void UpdateWeponDetails(){

		int num = 0;
		// Read only for the debug log below.
		int recmArmourNum = ArmourSystem.weaponDetails.weaponNum;
		Debug.Log ("recmArmourNum: " + recmArmourNum);
		RecomType popupType;

		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Bow) {
			num = BowSystem.weaponDetails.weaponNum + 1;
			popupType = BowSystem.weaponDetails.popUpType;
			currtWeapon=0;
			guntext.text = itemtypes [0];
			guncounttext.text = num.ToString ();
		}else if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear) {
			num = SpearSystem.weaponDetails.weaponNum + 1;
			popupType = SpearSystem.weaponDetails.popUpType;
			currtWeapon=2;
			guntext.text = itemtypes [1];
			guncounttext.text = num.ToString ();
		}else{
			num = CatapultSystem.weaponDetails.weaponNum + 1;
			popupType = CatapultSystem.weaponDetails.popUpType;
			currtWeapon=3;
			guntext.text = itemtypes [2];
			guncounttext.text = num.ToString ();
		}

		Debug.Log ("upgrade wepon details"+num+"   "+currtWeapon+"    "+recmArmourNum);
		itemNo = num - 1;
		// Spawns the model before the store lookup. If the resource is missing, Instantiate fails
		// before any text changes.
		AddWeapon(currtWeapon,num);
		
		props = StoreItemProperties.getItemProperties(currtWeapon, num-1);
		gunName = props["name"].ToString();

		string[] messages = {"This mission will be a challenge","without "+props["name"].ToString()+"."};

		gunNameText.text =  gunName;
		// Undoes a disabled EQUIPPED state left by an earlier show, so each show starts with an
		// active button.
		if(buy.disable){
			buy.setSpriteImage("Upgrade icon.png");
			buy.disable = false;
		}

		costOfGunText.hidden = false;
		cashIcon.hidden = false;
		
		// The three popup types set buy.Name to "upgrade", "equip" or "buy", which selects the
		// branch in buttonPressed. Only the "buy" type keeps the price and currency icon visible.
		if(popupType == RecomType.Upgrade)
		{
			buy.Name = "upgrade";
			buyName.text = "UPGRADE";

			// Column 5 of the level's configuration row is used for weapons and column 6 for
			// armour. The value fills the "to ..." line of the message.
			int UpgrIndex = 5; 
			if (currtWeapon == 1) {
				screenName.text = "RECOMMENDED  ARMOUR";
				UpgrIndex = 6;
				messages[0] = "Upgrade the Health of your armour";

			} else {
				screenName.text = "RECOMMENDED  WEAPON";
				messages[0] = "Upgrade the FirePower of your weapon";

			}
			// Replaces the title set in either branch above, so every upgrade popup reads
			// RECOMMENDED UPGRADE.
			screenName.text = "RECOMMENDED  UPGRADE";
			messages[1] = "to " + Constant.CSVConfigurationLoading[GlobalScript.level][0][UpgrIndex] + ".";
			costOfGun = StoreItemProperties.getUpgradeCostOfRecm(currtWeapon, num-1);
			costOfGunText.hidden = true;
			cashIcon.hidden = true;
		}
		else if(popupType == RecomType.Switch)
		{
			buy.Name = "equip";
			buyName.text = "EQUIP";
			if (currtWeapon != 1) {
				screenName.text = "RECOMMENDED  WEAPON";
			} else {
				screenName.text = "RECOMMENDED  ARMOUR";
			}

			costOfGunText.hidden = true;
			cashIcon.hidden = true;
			
		}
		else
		{
			buy.Name = "buy";
			buyName.text = "BUY";
			costOfGun = int.Parse(props["price"].ToString());
			costOfGunText.hidden = false;
			cashIcon.hidden = false;
			if (currtWeapon != 1) {
				screenName.text = "RECOMMENDED  WEAPON";
			} else {
				screenName.text = "RECOMMENDED  ARMOUR";
			}
		}
		string1.text = messages[0];
		string2.text = messages[1];
		// N0 formatting adds group separators and drops decimals, so 12500 shows as "12,500" under
		// a comma-grouping culture.
		costOfGunText.text = string.Format("{0:N0}", costOfGun);
		// Gem-priced items show the gem icon at its full texture frame size. Anything else shows
		// coins scaled to 35%, matching the size set in Start.
		if(props["type"].ToString().Equals("gems"))
		{
			cashIcon.setSpriteImage("Gem icon.png");
			cashIcon.setSize(Toolkit2.textureDetails["Gem icon.png"].frame.width,Toolkit2.textureDetails["Gem icon.png"].frame.height);
		}
		else
		{
			cashIcon.setSpriteImage("Coins icon.png");
			cashIcon.setSize(Toolkit2.textureDetails["Coins icon.png"].frame.width * 0.35f,Toolkit2.textureDetails["Coins icon.png"].frame.height * 0.35f);
		}
	}
	
	
	/// <summary>
	/// Wraps the prefab in a new empty parent under this object, moves the wrapper and prefab to
	/// the "menu3" layer, and stores the wrapper in guns. Each branch sets its own offsets, scale
	/// and light intensity. Code 1 (armour) and any unknown code take the default armour branch.
	/// </summary>
	private void AddWeapon(int itemType,int recmNumber)
	{
		pointLight.intensity = 2f;
		switch (itemType)
		{
		case 0:
			GameObject obj2 = new GameObject ();
			obj2.transform.parent = gameObject.transform;
			obj2.transform.localScale = Vector3.one*100;
			obj2.transform.localPosition = new Vector3(0,0.14f,0);
			// Only the bow is spawned at centerpoint's position and rotation; the other prefabs
			// use their own, then get reparented.
			GameObject bow = Instantiate(Resources.Load("finalguns/Bow"+recmNumber),centerpoint.position, centerpoint.rotation) as GameObject;
			bow.transform.parent = obj2.transform;
			bow.transform.localPosition = new Vector3(0, 0.16f, 2);
			bow.transform.localScale = Vector3.one*1.5f;
			bow.transform.localRotation = Quaternion.Euler(new Vector3(-80f,180,0));
			obj2.transform.parent = transform;
			guns = obj2;
			setLayer(obj2,LayerMask.NameToLayer("menu3"));
			break;
		case 3:
			Debug.Log("Creating Catapult!!");
			GameObject obj4 = new GameObject ();
			obj4.transform.parent = gameObject.transform;
			obj4.transform.localPosition = new Vector3(0,0.14f,0);
			GameObject catapult = Instantiate(Resources.Load("finaldrones/Catapult"+recmNumber)) as GameObject;
			catapult.transform.parent = obj4.transform;
			catapult.transform.localPosition = new Vector3(.01f, -.19f, 2);
			// Catapult model 1 is scaled to 1.5 and model 3 to 0.00082. Every other number shrinks
			// the prefab's own scale by 0.02 per axis.
			if (recmNumber == 1) {
				catapult.transform.localScale = Vector3.one*1.5f;
			} else if (recmNumber == 3) {
				catapult.transform.localScale = Vector3.one*0.00082f;
			} else {
				catapult.transform.localScale -= new Vector3(0.02f,0.02f,0.02f);
			}
			obj4.transform.parent = transform;
			setLayer(obj4,LayerMask.NameToLayer("menu3"));
			guns = obj4;
			break;
		case 2:
			pointLight.intensity = 1.5f;
			GameObject obj3 = new GameObject ();
			obj3.transform.parent = gameObject.transform;
			obj3.transform.localPosition = new Vector3(0,0.14f,0);
			GameObject spear = Instantiate(Resources.Load("finalguns/Spear"+recmNumber)) as GameObject;
			spear.transform.parent = obj3.transform;
			spear.transform.localPosition = new Vector3(0, 0f, 2);
			spear.transform.localScale = Vector3.one*4.2f;
			obj3.transform.parent = transform;
			
			setLayer(obj3,LayerMask.NameToLayer("menu3"));
			guns = obj3;
			break;
		default:
			pointLight.intensity = 1.1f;
			GameObject obj5 = new GameObject ();
			obj5.transform.parent = gameObject.transform;
			obj5.transform.localScale = Vector3.one*10;
			obj5.transform.localPosition = new Vector3(0, -8.31f, 71f);
			GameObject armor = Instantiate(Resources.Load("finalguns/Armour"+recmNumber)) as GameObject;
			armor.transform.parent = obj5.transform;
			armor.transform.localPosition = new Vector3(0, 1.06f, 2);
			armor.transform.localScale = Vector3.one*1.3f;
			armor.transform.localRotation = Quaternion.Euler (new Vector3(0f,0f,0));
			obj5.transform.parent = transform;
			setLayer(obj5,LayerMask.NameToLayer("menu3"));
			guns = obj5;
			break;
		}
		
	}
	
	
	
	/// <summary>
	/// Unity does not pass layers on to children. This recursion moves the whole hierarchy so the
	/// camera that renders "menu3" shows every part of the model.
	/// </summary>
	private void setLayer(GameObject obj,int layer)
	{
		obj.layer = layer;
		
		int childCount = obj.transform.childCount;
		for(int i=0; i<childCount; i++)
		{
			setLayer(obj.transform.GetChild(i).gameObject,layer);
		}
	}
	/// <summary>
	/// continuePressed blocks repeat taps until the next show resets it. Taps are also cut to
	/// Toolkit1, the UI camera is raised to depth 92, and the flow returns to EquippedGuns.
	/// </summary>
	public void continueButtonPressed(UIButton sender)
	{ 
		if(continuePressed == true){return;}

		

		continuePressed = true;

 		Toolkit1.useOutsideTouchControl = true;

		UpperHeader.instance.uiCam.depth = 92;
		EquippedGuns.instance.afterRecommended ();
	}
	
	/// <summary>
	/// Dispatches on sender.Name, which Start and UpdateWeponDetails set to "buy", "equip",
	/// "upgrade" or "equipped". A name matching no branch, such as "equipped", does nothing.
	/// </summary>
	public void buttonPressed(UIButton sender)
	{
		Debug.Log(">> BTN : "+sender.Name);
		if(sender.Name == "cancel")
		{
			if (UpperHeader.instance != null) {
				UpperHeader.instance.gameObject.SetActive (true);
			}
			enableToolkitTouches();
			if(buy.disable){
				buy.setSpriteImage("Upgrade icon.png");
				buy.disable = false;
			}
			EquippedGuns.instance.buttonToolkit.useOutsideTouchControl = false;
			EquippedGuns.instance.glowType.SetActive (true);
		
			hideGameObject(true);
		}
		else if(sender.Name == "buy")
		{
			// Coin-priced items draw from GlobalScript.Cash and all others from GlobalScript.Coin,
			// which the message calls gems. When funds are short, a prompt opens the matching
			// in-app store and the method returns with nothing spent or saved.
			if(props["type"].ToString().Equals("coins"))
			{
				if(GlobalScript.Cash >= costOfGun)
				{
					GlobalScript.Cash -= costOfGun;
				}
				else
				{
					GameObject obj = Instantiate(Resources.Load("Notification") )as GameObject;
					obj.GetComponent<NotificationScreenScript>().confirmPopup("INSUFFICIENT FUNDS", "Not Enough Coins.\nWould you like to purchase?", () =>{
						InAppPurchases.inapptype = InAppPurchaseType.CASH;
						InAppPurchases.instance.hideGameObject(false);
					});
					return;
				}
			}
			else
			{
				if(GlobalScript.Coin >= costOfGun)
				{
					GlobalScript.Coin -= costOfGun;
				}
				else
				{
					GameObject obj = Instantiate(Resources.Load("Notification") )as GameObject;
					obj.GetComponent<NotificationScreenScript>().confirmPopup("INSUFFICIENT FUNDS", "Not Enough Gems.\nWould you like to purchase?", () =>{
						InAppPurchases.inapptype = InAppPurchaseType.COIN;
						InAppPurchases.instance.hideGameObject(false);
					});
					return;
				}
			}
			
			// The purchase is recorded before equipping, so makeItemEquipped copies stats for an
			// item already marked as owned.
			StoreItemProperties.setItemPurchased(props["filename"].ToString(), true,currtWeapon,itemNo);
			
			makeItemEquipped();
			sender.textName.text = "EQUIPPED";
			continueyellow.hidden = false;
			continued.hidden = true;
			
			
			
			
			
			enableToolkitTouches();
			// After a purchase the popup hands back to the equip screen and hides itself. An
			// "equip" press instead keeps the popup open with the button disabled.
			EquippedGuns.instance.hideGameObject(false, false);
			EquippedGuns.instance.buttonToolkit.useOutsideTouchControl = false;
			hideGameObject(true);
		}
		else if(sender.Name == "equip")
		{
			makeItemEquipped();
			EquippedGuns.instance.hideGameObject(false, false);
			sender.Name = "equipped";
			sender.setSpriteImage("disable_button.png");
			sender.textName.text = "EQUIPPED";
			sender.disable = true;
			continueyellow.hidden = false;
			continued.hidden = true;
		}
		else if(sender.Name == "upgrade")
		{
			// Armour upgrades set StoreItemProperties.currentItem to 1 before ForceUpgrade. Other
			// types leave it unchanged.
			if (currtWeapon == 1) {
				StoreItemProperties.currentItem = 1;
			}
			enableToolkitTouches();
			EquippedGuns.instance.ForceUpgrade();
			hideGameObject(true);
		}
	}
	
	/// <summary>
	/// Restores the equip screen's glow that Start and hideGameObject turned off, then clears the
	/// static handle.
	/// </summary>
	void OnDestroy()
	{
		if(EquippedGuns.instance!=null)
		{
		  EquippedGuns.instance.glowType.gameObject.SetActive (true);
		}
		instance = null;
	}
	
	
	/// <summary>
	/// Marks the previous selection with 1 and the new one with 2, then copies the first five stat
	/// values of the chosen item into the equipped row. The old index must be demoted before the
	/// selection index changes; reversing the order would demote the new item. The result is saved
	/// and the gun configuration reapplied.
	/// </summary>
	private void makeItemEquipped()
	{
		switch (currtWeapon)
		{
		case 0:
			GlobalScript.purchasedWeaponValues[0][GlobalScript.selectionGridBowInt] = 1;
			GlobalScript.selectionGridBowInt = itemNo;
			GlobalScript.purchasedWeaponValues[0][GlobalScript.selectionGridBowInt] = 2;
			for(int i=0; i<5; i++)
				GlobalScript.equippedWeaponValues[0, i] = GlobalScript.purchasedBowValues[GlobalScript.selectionGridBowInt][i];
			break;
		case 1:
			GlobalScript.purchasedWeaponValues[1][GlobalScript.selectionGridArmorInt] = 1;
			GlobalScript.selectionGridArmorInt = itemNo;
			GlobalScript.purchasedWeaponValues[1][GlobalScript.selectionGridArmorInt] = 2;
			for(int i=0; i<5; i++)
				GlobalScript.equippedWeaponValues[1, i] = GlobalScript.purchasedArmorValues[GlobalScript.selectionGridArmorInt][i];
			break;
		case 2:
			GlobalScript.purchasedWeaponValues[2][GlobalScript.selectionGridSpearInt] = 1;
			GlobalScript.selectionGridSpearInt = itemNo;
			GlobalScript.purchasedWeaponValues[2][GlobalScript.selectionGridSpearInt] = 2;
			for(int i=0; i<5; i++)
				GlobalScript.equippedWeaponValues[2, i] = GlobalScript.purchasedSpearValues[GlobalScript.selectionGridSpearInt][i];
			break;
		case 3:
			GlobalScript.purchasedWeaponValues[3][GlobalScript.selectionGridCatapultInt] = 1;
			GlobalScript.selectionGridCatapultInt = itemNo;
			GlobalScript.purchasedWeaponValues[3][GlobalScript.selectionGridCatapultInt] = 2;
			for(int i=0; i<5; i++)
				GlobalScript.equippedWeaponValues[3, i] = GlobalScript.purchasedCatValues[GlobalScript.selectionGridCatapultInt][i];
			break;
		}
		
		
		GlobalScript.savedata(false);
		GlobalScript.instance.SetGunConfig();
	}
	
	/// <summary>
	/// Compares the stored selection index for the category in itemType with itemNo. Unknown
	/// categories count as not equipped.
	/// </summary>
	private bool isCurrentItemEquipped()
	{
		switch(itemType) {
		case 0:
			return GlobalScript.selectionGridBowInt == itemNo;
		case 1:
			return GlobalScript.selectionGridArmorInt == itemNo;
		case 2:
			return GlobalScript.selectionGridSpearInt == itemNo;
		case 3:
			return GlobalScript.selectionGridCatapultInt == itemNo;
		default: return false;
		}
	}
}
