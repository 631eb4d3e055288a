/*
 * Shows a modal purchase window for one consumable item, and a successful purchase deducts its
 * price from GlobalScript.Coin and adds two units of that item. A caller must invoke start with a
 * Resources folder and an item key; start fills the price and label tables, pauses time and audio,
 * and saves each UIToolkit's useOutsideTouchControl flag. It then builds the panel and a 3D
 * preview model. Both buttons route to buttonPressed, which restores the saved flags, spawns the
 * PauseLanlerio prefab and destroys this object. When funds are short, a Notification confirm
 * popup is shown instead, and its OK action opens the coin store through clickOkInsuff.
 */
using System.Collections.Generic; 
public class InGamePurchase : UnityEngine.MonoBehaviour {
    public UIToolkit ButtonToolkit;
    public UIToolkit TextToolkit;
    public UIToolkit ButtonAtlas;
    public UnityEngine.AudioClip sound;
    UIText text1;
    UIText text3;
	
	/// <summary>
	/// Price per item key, compared against GlobalScript.Coin. itemnames shares the same four keys,
	/// so an item outside them throws KeyNotFoundException in start and buttonPressed.
	/// </summary>
	Dictionary <string, int> items;
	Dictionary <string,string> itemnames;
    string item;
	
	/// <summary>
	/// kitstouch[i] holds the original useOutsideTouchControl of toolkits[i]; the two arrays are
	/// parallel, filled in start and read back when the window closes.
	/// </summary>
	bool[] kitstouch;
	UnityEngine.Object[] toolkits;

    public UnityEngine.Camera camera3d;
    public UnityEngine.Transform centerpoint;
	
	void Start () {
        
	}
	/// <summary>
	/// Preconditions: item must be a key of items, foldername + "/" + item must load a GameObject
	/// prefab, and centerpoint and camera3d must be assigned.
	/// </summary>
	public void start (string foldername, string item) {

		this.item = item;
		items = new Dictionary<string,int>(0);
		items.Add ("ammo0",10);
		items.Add ("ammo2",10);
		items.Add ("drone0",10);
		items.Add ("armor3",8);
		
		itemnames = new Dictionary<string,string>(0);
		itemnames.Add ("ammo0","2 ELIXIR");
		itemnames.Add ("ammo2","2 DIVINE STRIKE");
		itemnames.Add ("drone0","MI 24\n2 AIR SUPPORT");
		itemnames.Add ("armor3","M4\n2 MEDICAL PACK");
		
		UnityEngine.Time.timeScale = 0f;        
        FirstAnimatorScript.Game_Pause = true;
        FirstAnimatorScript.mute_Audio = true;
		
		// With sound enabled, any running sound effects are stopped while the window is open.
		if (SettingsLanlerio.isSound){
			SoundController r = UnityEngine.Object.FindObjectOfType(typeof(SoundController)) as SoundController;
			if (r != null) {
				r.StopSound ();
			}
		}
		
        // With music enabled, game music is stopped and the SoundAnima audio source is unmuted and
        // started if idle.
        if (SettingsLanlerio.isMusic) {
            SoundController r = UnityEngine.Object.FindObjectOfType(typeof(SoundController)) as SoundController;
			if(r!=null)
            r.StopMusic();
            UnityEngine.GameObject a = UnityEngine.GameObject.Find("SoundAnima");
			if(a!=null)
            {
                UnityEngine.AudioSource b = a.GetComponent<UnityEngine.AudioSource>();
                b.mute = false;
                if (!b.isPlaying) b.Play();
            }
        }

        // The original flags are captured before they are overwritten so that buttonPressed can
        // put them back; ButtonAtlas, which hosts the two buttons, is left unchanged.
        toolkits = UnityEngine.Object.FindObjectsOfType(typeof(UIToolkit));
		kitstouch = new bool[toolkits.Length];
		
		for(int i =0;i<toolkits.Length;i++)
		{
			kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
			if((UIToolkit)toolkits[i]!= ButtonAtlas)
			   ((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
		}

        UnityEngine.GameObject m = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("gunkit")) as UnityEngine.GameObject;
        m.layer = gameObject.layer;
		
		
        // Full-screen dimmer at 80% black; sizing it to four times the screen keeps it covering
        // the view around its centered position.
        UISprite background = ButtonToolkit.addSprite("WindowChat.png", 0, 0, 3);
        background.setSize(4 * UnityEngine.Screen.width, 4 * UnityEngine.Screen.height);
        background.positionCenter();
        background.color = new UnityEngine.Color(0, 0, 0, 0.8f);

        text1 = new UIText(TextToolkit, "Go_24", "Go_24.png");
        text3 = new UIText(TextToolkit, "Go_32", "Go_32.png");

        // Panel size defaults to 80% of the screen, and device types not listed in the switch keep
        // that default. For example, Iphone6 with a screen height of 720 gives 960x630, and with
        // any other height gives 960x720.
        float betwidth = UnityEngine.Screen.width * 0.8f;
        float betheight = UnityEngine.Screen.height * 0.8f;
		
		 switch (SceneLoader.Device_Type) {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina: 
                betwidth = UnityEngine.Screen.width * 0.8f;
                betheight = UnityEngine.Screen.height * 0.8f;
                break;

            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
                betwidth = 819.2f;
                betheight = 614.4f;
                break;

            case DeviceResolutionType.Iphone6:
                betwidth = 960;
                if (UnityEngine.Screen.height == 720)
                    betheight = 630;
                else
                    betheight = 720;
                break;
            case DeviceResolutionType.Iphone6p:
                betwidth = 1382.4f;
                betheight = 1036.8f;
                break;
        }
		
        UISprite bg = ButtonToolkit.addSprite("shop_icon_bg.jpg", 0, 0);
        bg.setSize(betwidth, betheight);
        bg.positionCenter();
		
		UISprite buymessage = ButtonToolkit.addSprite("Bar_glow.png", 0, 0);
        // The title bar is 1.007 times the panel width and 12.9% of its height, anchored to the
        // panel's top left.
        buymessage.setSize(betwidth * 1.007f, betheight * 0.129f);
        buymessage.parentUIObject = bg;
        buymessage.positionFromTopLeft(0f, -0.004f);
		
		UISprite border = ButtonToolkit.createBackground("WindowEquip.png", betwidth * 1.02f, betheight * 1.02f, 2);
        border.parentUIObject = bg;
        border.positionFromCenter(0f, -0.002f);
		
        UITextInstance Gold3 = text3.addTextInstance("PURCHASE", 0, 0, 1.3f);
        Gold3.color = GlobalScript.creamColor;
        Gold3.parentUIObject = buymessage;
        Gold3.positionCenter();
		
        UITextInstance itemname = text3.addTextInstance(itemnames[item]+"", 0, 0, 1f);
        itemname.alignMode = UITextAlignMode.Center;
        itemname.parentUIObject = bg;
        itemname.positionFromTopRight(0.16f,0.085f);
		
		UISprite coinpic = ButtonToolkit.addSprite("Coins icon.png", 0, 0, 1);
        coinpic.parentUIObject = bg;
        coinpic.positionFromTopLeft(0.15f,0.025f);
		coinpic.hidden = true;
		
		UISprite diamondpic = ButtonToolkit.addSprite("Gem icon.png", 0, 0, 1);
        diamondpic.parentUIObject = bg;
        diamondpic.positionFromTopLeft(0.15f,0.025f);
		
		// The price text is a child of the gem icon, placed just to its right.
		UITextInstance diamondval = text3.addTextInstance(items[item]+"", 0, 0, 1);
        diamondval.parentUIObject = diamondpic;
        diamondval.positionFromLeft(1.1f);
        diamondval.alignMode = UITextAlignMode.Left;

        UIButton leftbutton = UIButton.create(ButtonAtlas,"Swap button.png","Swap button.png");
        leftbutton.parentUIObject = bg;
        leftbutton.positionFromBottomLeft (0.026f, 0.08f);
		leftbutton.touchDownSound = sound;
		// Both buttons share buttonPressed and are told apart only by Name, so these strings must
		// match the ones compared there.
		leftbutton.onTouchUpInside += this.buttonPressed;
		leftbutton.Name = "cancel";
        UITextInstance retrytxt = text3.addTextInstance("CANCEL", 0, 0, 1,UITextAlignMode.Center,GlobalScript.creamColor);
        retrytxt.parentUIObject = leftbutton;
        retrytxt.positionFromCenter (-0f, -0f);

        UIButton nxt = UIButton.create(ButtonAtlas, "Speed up button.png", "Speed up button.png");
        nxt.parentUIObject = bg;
        nxt.positionFromBottomRight(0.026f, 0.08f);
		nxt.touchDownSound = sound;
		nxt.onTouchUpInside += buttonPressed;
		nxt.Name = "buy";
        UITextInstance nxttxt = text3.addTextInstance("BUY", 0, 0, 1,UITextAlignMode.Center,GlobalScript.creamColor);
        nxttxt.parentUIObject = nxt;
        nxttxt.positionFromCenter(-0f, 0f);

	
	
	
    
         // The preview model is parented to this object so it is destroyed with the window, then
         // shown at half scale with every descendant moved to the menu3 layer.
         UnityEngine.GameObject ob = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(foldername+"/"+item), centerpoint.position, centerpoint.rotation) as UnityEngine.GameObject;
         ob.transform.parent= transform;
         ob.transform.localScale = UnityEngine.Vector3.one*0.5f;
        setLayer(ob, UnityEngine.LayerMask.NameToLayer("menu3"));
		
		// Only these two items set a 45-degree field of view; the others keep the camera's
		// existing value.
		if(item.Equals("drone0") || item.Equals("armor3")){
			camera3d.fieldOfView = 45f;
		}
	}
	
	/// <summary>
	/// Recurses depth-first, so grandchildren and deeper descendants get the layer too.
	/// </summary>
	void setLayer(UnityEngine.GameObject obj, int layer) {
        obj.layer = layer;
        int ni = obj.transform.childCount;

        for (int i = 0; i < ni; i++)
            setLayer(obj.transform.GetChild(i).gameObject, layer);
    }
	
	void buttonPressed(UIButton sender){
		if (sender.Name.Equals ("cancel")) {
			
			// Restores the saved flags, skipping ButtonAtlas, which was never changed, and
			// toolkits destroyed since start, which compare equal to null.
			for(int i =0;i<kitstouch.Length;i++)
			{
					    if((UIToolkit)toolkits[i]!= ButtonAtlas &&toolkits[i]!=null)
				   		((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
			}
			
			UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("PauseLanlerio"));
			UnityEngine.Object.Destroy(gameObject);
		}
		else if (sender.Name.Equals ("buy")) {
			// For example, with Coin at 9, armor3 (price 8) goes through, but ammo0 (price 10)
			// opens the notification with nothing deducted and the window left open.
			if(GlobalScript.Coin<items[item])
			{
				UnityEngine.GameObject notificationScreen = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Notification")) as UnityEngine.GameObject;
				NotificationScreenScript script = notificationScreen.GetComponent<NotificationScreenScript>();
				script.confirmPopup("INSUFFICIENT FUNDS","Not Enough Gems.\nWould you like to purchase?",clickOkInsuff);
				return;
			}
		
			// Each item grants two units of its own counter, and only the two ammo items refresh a
			// HUD value.
			GlobalScript.Coin -= items[item];
			
			
			if(item.Equals ("ammo0"))
			{
				GlobalScript.rockets += 2;
				HUD.instance.UpdateElixirValue();
			}
			else if(item.Equals ("ammo2"))
			{
				GlobalScript.grenades += 2;
				HUD.instance.UpdateLightingValue();
			}
			else if(item.Equals ("drone0"))
			{
				GlobalScript.drones += 2;
			}
			else if(item.Equals ("armor3"))
			{
				GlobalScript.medikalkits += 2;
			}
			
			// Saves the new coin balance and item counts right after they change.
			GlobalScript.savedata(false);	
			
		
			
			for(int i =0;i<kitstouch.Length;i++)
			{
					    if((UIToolkit)toolkits[i]!= ButtonAtlas &&toolkits[i]!=null)
				   		((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
			}
	
			UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("PauseLanlerio"));
			UnityEngine.Object.Destroy(gameObject);
		
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	static System.Action vv;
	/// <summary>
	/// Sets the store to its COIN type before showing it.
	/// </summary>
	void clickOkInsuff (){
		InAppPurchases.inapptype = InAppPurchaseType.COIN;
		InAppPurchases.instance.hideGameObject(false);
	}
}
