/*
 * Shows a modal "speed up" window for one running upgrade timer and lets the player either wait or
 * pay gems to finish it at once. Start builds all sprites and texts once and then hides the
 * object, so UpdateData must be called to fill in an item, save and block other toolkits' touches,
 * and show it. While a timer ID is set, Update redraws the countdown and price each frame and
 * closes the window at zero. Every close path runs destroyNow, which hides the object rather than
 * destroying it, so the same instance is reused.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpeedUp : MonoBehaviour {
	
	public static SpeedUp instance;
	
	/// <summary>
	/// Timer ID of the upgrade being shown; -1 means none, and Update only polls TimerManager while
	/// it is above -1.
	/// </summary>
	private int currentItemUpgradeID=-1;
	
	public UIToolkit buttonToolkit;
	public UIToolkit buttonToolkit1;
	public UIToolkit textToolkit;
	
	private UIText text1;
	private UIText text2;
	private UIText text3;
	
	public UITextInstance itemname;
	public UITextInstance upgradename;
	public UITextInstance timetext;
	public UITextInstance speedupcoins;
	
	/// <summary>
	/// Gem cost checked against GlobalScript.Coin on purchase; first set by UpdateData, then
	/// rewritten each frame by settimer from the remaining time.
	/// </summary>
	public int itemprice;
	
	public AudioClip sound;
	
	public UISprite window;
	public UISprite windowNew;
	public UIButton speedupbutton;
	
	/// <summary>
	/// Saved useOutsideTouchControl flags, kept at the same index as the matching entry in toolkits
	/// so they can be restored pairwise.
	/// </summary>
	private bool[] kitstouch;
	private UnityEngine.Object[] toolkits;
	
	public bool destroyStarted = false;
	
	/// <summary>
	/// The window is built while active and then hidden straight away; it reappears only through
	/// UpdateData.
	/// </summary>
	void Start () {
		instance = this;

		start ();
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Records each scene toolkit's current flag and then sets it to true, which blocks their
	/// touches while the popup is open.
	/// </summary>
	private void disableToolkitTouches()
	{
		toolkits = FindObjectsOfType(typeof(UIToolkit)) ;
		kitstouch = new bool[toolkits.Length];
		for(int i=0;i<toolkits.Length;i++)
		{
			kitstouch[i]=((UIToolkit)toolkits[i]).useOutsideTouchControl;
			((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
		}
	}
	
	/// <summary>
	/// Needs disableToolkitTouches to have run first, because kitstouch and toolkits are only
	/// filled there. Toolkits destroyed in the meantime compare equal to null in Unity and are
	/// skipped.
	/// </summary>
	private void enableToolkitTouches()
	{
		for(int i=0;i<kitstouch.Length;i++)
		{
			if(toolkits[i]!=null)
			((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
		}
	}
	
	public void UpdateData(string itemName,string upgradeName,int timerid,int coins)
	{
		// Every toolkit is blocked first and buttonToolkit is then switched back to false, so only
		// this window's buttons stay live.
		disableToolkitTouches();
		UpperHeader.instance.gameObject.SetActive(false);
		buttonToolkit.useOutsideTouchControl = false;
		itemname.text = itemName;
		upgradename.text = upgradeName + " UPGRADE";
		currentItemUpgradeID = timerid;
		// Concatenating with an empty string turns the int into the label text.
		speedupcoins.text = string.Empty+coins;
		itemprice = coins;
		
		// Activating the object restarts Update, which begins polling the timer now that
		// currentItemUpgradeID is set.
		gameObject.SetActive(true);
		UpperHeader.instance.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Builds the window once. Children are placed with parentUIObject and then positioned relative
	/// to that parent, so the parent must be sized and placed before its children.
	/// </summary>
	public void start()
	{
		instance = this;
		text1 = new UIText(textToolkit, "Go_32", "Go_32.png");
		text2 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text3 = new UIText(textToolkit, "Tall_24", "Tall_24.png");
		
		UISprite bg = buttonToolkit1.addSprite("WindowEquip.png", 0, 0, 1);
		// A dark backdrop four times the screen size, so it covers the screen from its centred
		// position.
		bg.setSize(Screen.width * 4, Screen.height * 4);
		bg.positionCenter();
		bg.color = new Color(0, 0, 0, 0.8f);
		
		float width = Screen.width * 0.6f;
		float height = Screen.height * 0.6f;
		float scaleFactor = 1;
		
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			width = Screen.width * 0.6f;
			height = Screen.height * 0.6f;
			break;
			
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
			// Sizes scale from a 1024x768 layout by screen height. For example, a height of 640
			// gives 1024 * 1 * 0.6 = 614.4 wide and 460.8 high.
			width = 1024 * (Screen.height / 640.0f) * 0.6f;
			height = 768 * (Screen.height / 640.0f) * 0.6f;
			scaleFactor = 1.2f;
			break;
			
		case DeviceResolutionType.Iphone6:
			width = 720f;
			height = 540f;
			scaleFactor = 1.3f;
			break;
			
		case DeviceResolutionType.Iphone6p:
			// Scales each axis on its own. At 1920x1080 this gives 1728 * 0.6 = 1036.8 by 1296 *
			// 0.6 = 777.6.
			width = 1728 * (Screen.width / 1920f) * 0.6f;
			height = 1296 * (Screen.height / 1080f) * 0.6f;
			scaleFactor = 1.1f;
			break;
		}
		
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||
		    SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			if(this)
			{
				// On these device factors the body text wraps at 97% of the window width.
				text2.wrapMode = UITextLineWrapMode.MinimumLength;
				text2.lineWrapWidth = width * 0.97f;
			}
		}

		window = buttonToolkit1.createBackground("shop_icon_bg.jpg", width, height, 1);
		windowNew = buttonToolkit1.createBackground("shop_icon_bg.jpg", width * 0.98f, height * 0.98f, -2);
		window.positionCenter();
		
		UISprite shop = buttonToolkit1.createBackground("WindowEquip.png", width, height, -1);
		
		itemname = text1.addTextInstance(string.Empty, 0, 0, 1 * scaleFactor, 0);
		itemname.color = GlobalScript.creamColor;
		itemname.parentUIObject = window;
		itemname.positionFromTop(0.04f);
		
		UISprite glow = buttonToolkit1.addSprite("Bar_glow.png", 0, 0, -2);
		glow.setSize(width * 0.9858f, height * 0.2f);
		glow.parentUIObject = window;
		glow.positionFromTopLeft(0.01f, 0.008f);
		
		upgradename = text2.addTextInstance(string.Empty, 0, 0, 1 * scaleFactor, 0);
		upgradename.parentUIObject = window;
		upgradename.positionFromTop(0.12f);
		upgradename.color = GlobalScript.creamColor;
		
		UITextInstance text = text2.addTextInstance("Your order is in process.\nPlease use gems for instant delivery.", 0, 0, 1 * scaleFactor, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		text.parentUIObject = window;
		text.positionFromTop(0.27f);

		UISprite clock = buttonToolkit1.addSprite("Time icon.png", 0, 0, -3);
		clock.color = GlobalScript.creamColor;
		clock.parentUIObject = window;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||
		    SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			clock.positionFromTop(0.52f);
		}
		else
		{
			clock.positionFromTop(0.45f);
		}

		timetext = text1.addTextInstance("00:00:00", 0, 0, 1 * scaleFactor, 0, Color.black, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		// The time text is positioned relative to the clock and then re-parented to the window,
		// keeping the position it got from the clock.
		timetext.parentUIObject = clock;
		timetext.positionFromCenter(0.085f, 0.12f);
		timetext.parentUIObject = window;
        
		UITextInstance text4 = text2.addTextInstance("DELIVERY TIME", 0, 0, 1 * scaleFactor, 0, GlobalScript.creamColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		text4.parentUIObject = clock;

		// The tizen sub-factor on the _iphone5 factor gets a slightly smaller vertical offset;
		// every other device factor falls through to the last branch.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || (SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR != "_tizen1.6") ||
		    SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			text4.positionFromCenter(-0.28f, 0.25f);
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6")
		{
			text4.positionFromCenter(-0.28f, 0.22f);
		}
		else
		{
			text4.positionFromCenter(-0.24f, 0.15f);
		}
		text4.parentUIObject = window;
		
		UIButton cancel = UIButton.create (buttonToolkit, "Swap button.png", "Swap button.png", 0, 0, -3);
		cancel.setSize(cancel.width * 1.2f, cancel.height * 1.2f);
		cancel.parentUIObject = window;
		cancel.positionFromBottomLeft(0.05f, 0.06f);
		cancel.showScaleAnim = true;
		
		UITextInstance text5 = text1.addTextInstance("WAIT", 0, 0, 1, -1);
		text5.parentUIObject = cancel;
		text5.color = GlobalScript.creamColor;
		text5.positionCenter();
		text5.alignMode = UITextAlignMode.Center;
		
		speedupbutton = UIButton.create (buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -3);
		speedupbutton.setSize(speedupbutton.width * 1.2f, speedupbutton.height * 1.2f);
		speedupbutton.parentUIObject = window;
		speedupbutton.showScaleAnim = true;
		speedupbutton.positionFromBottomRight(0.05f, 0.05f);
		
		UISprite gem = buttonToolkit1.addSprite("Gems.png", 0, 0, -4);
		gem.setSize(gem.width * 0.42f, gem.height * 0.42f);
		gem.parentUIObject = speedupbutton;
		gem.positionFromRight(0.05f, 0.05f);

		UITextInstance speedUpLabel = text1.addTextInstance("SPEED UP", 0, 0, 1, -1);
		speedUpLabel.parentUIObject = speedupbutton;
		speedUpLabel.positionFromCenter(0.0f,-0.1f);
		speedUpLabel.color = GlobalScript.creamColor;
		speedUpLabel.alignMode = UITextAlignMode.Center;
		
		speedupcoins = text1.addTextInstance(string.Empty, 0, 0, 1, 0);
		speedupcoins.parentUIObject = speedupbutton;
		speedupcoins.positionFromRight(0.23f);
		speedupcoins.color = GlobalScript.creamColor;
		
		// userData tells buttonPressed which button fired: 0 for WAIT and 1 for SPEED UP.
		cancel.userData = 0;
		cancel.onTouchUpInside += buttonPressed;
		
		speedupbutton.userData = 1;
		speedupbutton.onTouchUpInside += buttonPressed;

		cancel.touchDownSound = sound;
		speedupbutton.touchDownSound = sound;
	}
	
	/// <summary>
	/// WAIT always closes. SPEED UP closes only after a successful gem payment; otherwise it opens
	/// a purchase prompt and leaves this window open.
	/// </summary>
	private void buttonPressed(UIButton sender)
	{
		int selected = (int)sender.userData;
		Debug.Log ("selected id*****" + selected);
		if (selected == 0) {
			enableToolkitTouches ();
			StartCoroutine (destroyNow ());
		} else {
			Debug.Log ("global coins****" + GlobalScript.Coin);
			Debug.Log ("itemprice****" + itemprice);
			if (GlobalScript.Coin >= itemprice) {
				Debug.Log ("coins are more*******");
				enableToolkitTouches ();
				// After restoring the saved flags, the header's toolkit is blocked again.
				UpperHeader.instance.buttonToolkit.useOutsideTouchControl = true;
				GlobalScript.Coin -= itemprice;
				
				// finish timer
				TimerManager.instance.getTimer (currentItemUpgradeID).duration = 0;
				TimerManager.instance.getTimer (currentItemUpgradeID).startTime = Time.realtimeSinceStartup;
				settimer (0);

				currentItemUpgradeID = -1;
			}
			else{

				Debug.Log("Not enough colors&&&&&&");
				// Keeps this window's buttons touchable behind the notification popup.
				buttonToolkit.useOutsideTouchControl=false;
				GameObject popup = Instantiate(Resources.Load("Notification")) as GameObject;
                NotificationScreenScript script = popup.GetComponent<NotificationScreenScript>();
                script.confirmPopup("INSUFFICIENT FUNDS", "Not Enough Gems.\nWould you like to purchase?", () =>
				{
					// The confirm callback opens the in-app purchase screen on its coin page; a
					// decline does nothing here.
					InAppPurchases.inapptype = InAppPurchaseType.COIN;
					InAppPurchases.instance.hideGameObject(false);
					return ;
				});
				
				return;
			}
			StartCoroutine (destroyNow ());
		}
	}
	
	/// <summary>
	/// Updates both the gem price and the clock from a seconds count. For example, 3725 gives 1
	/// hour, a remainder of 125, then 2 minutes and 5 seconds, shown as "01:02:05".
	/// </summary>
	private void settimer(int timeInSeconds)
	{
		int timeInGem = (int)SceneLoader.Instance.TimeToGemConversion (timeInSeconds);
		speedupcoins.text = string.Empty + timeInGem;
		itemprice = timeInGem;
		
		int hours = timeInSeconds / 3600;
		timeInSeconds %= 3600;
		int minutes = timeInSeconds/60 ;
		int seconds = timeInSeconds %60;
		timetext.text=string.Empty+string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
	}
	
	/// <summary>
	/// Hides the window instead of destroying it, which also stops Update. Clearing the ID means a
	/// later activation does not resume the old timer.
	/// </summary>
	IEnumerator destroyNow()
	{
		Debug.Log ("In coroutine destroy coroutine******");
		destroyStarted = true;
		currentItemUpgradeID = -1;
		gameObject.SetActive(false);
		yield return 0;
	}

	/// <summary>
	/// Closes the window the same way as WAIT.
	/// </summary>
	public void backButtonPressed()
	{
		enableToolkitTouches();
		StartCoroutine(destroyNow());
	}

	/// <summary>
	/// Clears the static reference so other scripts do not keep a stale instance.
	/// </summary>
	void OnDestroy () {
		instance = null;
	}
	
	/// <summary>
	/// Brings all three toolkits and the root to z = 0 and raises the child camera depth to 95.
	/// Depth-only clearing draws the popup over whatever lower cameras rendered.
	/// </summary>
	void setObjectPos()
	{
		//reset the camera and toolkit positions
		Camera cam = this.gameObject.GetComponentInChildren<Camera>();
		cam.clearFlags = CameraClearFlags.Depth;
		cam.depth = 95;
		buttonToolkit1.transform.position = new Vector3(0, 0, 0);
		buttonToolkit.transform.position = new Vector3(0, 0, 0);
		textToolkit.transform.position = new Vector3(0, 0, 0);
		this.gameObject.transform.position = new Vector3(0, 0, 0);
		
	}
	
	/// <summary>
	/// Pushes the toolkits back to z 6, 7 and 8 and the root to 10, and lowers the camera depth to
	/// 70.
	/// </summary>
	void resetObjectPos()
	{
		//reset the camera and toolkit positions
		Camera cam = this.gameObject.GetComponentInChildren<Camera>();
		cam.clearFlags = CameraClearFlags.Depth;
		cam.depth = 70;
		buttonToolkit1.transform.position = new Vector3(0, 0, 6);
		buttonToolkit.transform.position = new Vector3(0, 0, 7);
		textToolkit.transform.position = new Vector3(0, 0, 8);
		this.gameObject.transform.position = new Vector3(0, 0, 10);
		
	}
	
	/// <summary>
	/// Applies the layer to the object and then recurses depth-first into every child, so the whole
	/// hierarchy shares the layer.
	/// </summary>
	void setLayer(GameObject obj,int layer)
	{
		Debug.Log("HERE TO CHANGE LAYER^^^^^");
		obj.layer = layer;
		int totalChilds = obj.transform.childCount;
		for(int i=0;i<totalChilds;i++)
		{
			setLayer(obj.transform.GetChild(i).gameObject,layer);
		}
	}

	void Update(){
		// InAppPurchases raises these flags, and each one is cleared after handling so its
		// repositioning runs once per signal.
		if (InAppPurchases.instance && InAppPurchases.instance.inappCalled) {
			resetObjectPos();
			InAppPurchases.instance.inappCalled = false;
		}
        if (InAppPurchases.instance && InAppPurchases.instance.inappFalse)
        {
            setObjectPos();
            InAppPurchases.instance.inappFalse = false;
        }

		// The countdown is redrawn from the timer's counter every frame. When the counter reaches
		// zero or below, the window closes and the saved touch flags are restored, just as the
		// WAIT button does.
		if (currentItemUpgradeID > -1) {
			settimer (TimerManager.instance.getTimer (currentItemUpgradeID).counter);
			if (TimerManager.instance.getTimer (currentItemUpgradeID).counter <= 0) {
				StartCoroutine (destroyNow ());
				currentItemUpgradeID = -1;
				enableToolkitTouches ();
			}
		}
	}
}
