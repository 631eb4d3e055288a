/*
 * Shows a full-screen picker of 36 platoon symbols and reports the chosen one to CreatePlatoon
 * through its static fields. Start first records every UIToolkit's outside-touch flag and switches
 * them all on, then turns it off for this picker's own three kits. It then builds the background,
 * grid lines, symbol buttons and a back button. Either kind of button puts the saved flags back
 * and destroys this object, and OnGUI draws the title over the background each frame.
 */
using UnityEngine;

public class BrowseAllSymbols : MonoBehaviour
{
	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	public UIToolkit platoonSymbolkit;
	public UIToolkit commonToolkit;
	
	float score_factor = 1f;
	string[] platooSymbols = new string[36] 
	{"Bear.png", "Chimpanzee.png", "Eagle.png", "Elephant.png", "Frog.png", "Goat.png",
		"Gorilla.png", "Griffon.png",  "Hipo.png", "Lemur.png", "Leopard.png", "Owl.png",
		"Panthar.png", "Parrot.png", "Rino.png", "Tiger.png", "White_tiger.png", "Wolf.png",
		"Zebra.png", "bat.png", "crocodile.png", "dragon.png", "dyna soar.png", "fox.png", 
		"horse.png", "hyena.png", "kangaroo.png", "kingfisher.png", "little dragon.png", 
		"lizard.png", "lizard_upgrade.png", "panda.png", "scorpian.png", "snake.png",
		"spider.png", "wildebeest.png"};
	
	UISprite leaderBoardBackground;
	UISprite tab2;
	UISprite img;
	UISprite search_Tab;
	
	public GUISkin mySkin;
	UIText text1;
	
	int selected;
	int device_factor = 1;
	public AudioClip buttonSound;
	
	int vert;
	int hori;
	
	float scaleFactor = 1f;
	float posFactor = 1f;
	
	bool[] kitstouch;
	Object[] toolkits;
	int depth;
	

	// Use this for initialization
	void Start()
	{
		disableToolkitTouches();
		buttonToolkit.useOutsideTouchControl = false;
		textToolkit.useOutsideTouchControl = false;
		platoonSymbolkit.useOutsideTouchControl = false;
		// Reused in OnGUI as GUI.depth so the title is layered with this UI.
		depth = gameObject.GetComponent<UI>().drawDepth;
		gameObject.transform.position -= Vector3.forward * 5f;

		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");

		// iPhone variants shrink the back button through score_factor; only _iphone6p enlarges the
		// symbols by 1.15 and pulls their first row up by 0.9.
		if(SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			leaderBoardBackground = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0);
			leaderBoardBackground.setSize(Screen.width, Screen.height * .864f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
		{
			score_factor = .8f;
			leaderBoardBackground = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0);
			leaderBoardBackground.setSize(Screen.width, Screen.height * .835f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			score_factor = .8f;
			leaderBoardBackground = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0);
			leaderBoardBackground.setSize(Screen.width, Screen.height * .835f);
		}
		else if(SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			score_factor = .8f;
			leaderBoardBackground = commonToolkit.addSprite("shop_icon_bg.jpg", 0, 0);
			leaderBoardBackground.setSize(Screen.width, Screen.height * .835f);
			scaleFactor = 1.15f;
			posFactor = 0.9f;
		}
		
		// When no branch matches, mySkin keeps whatever skin was assigned in the Inspector.
		if(SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			mySkin = (GUISkin)Resources.Load("NewGuiSkin_ipad3") as GUISkin;
		}
		else if(SceneLoader.skinDeviceFactor == "_ipad3")
		{
			mySkin = (GUISkin)Resources.Load("NewGuiSkin_ipad3") as GUISkin;
		}
		else if(Screen.width == 800) 		// Small phone
		{
			mySkin = (GUISkin)Resources.Load("NewGuiSkin_android small") as GUISkin;
		}
		
		leaderBoardBackground.positionFromTopLeft(0, 0);
		UISprite tabGlow = commonToolkit.addSprite("Bar_glow.png", 0, 0, -2);
		tabGlow.setSize(Screen.width, Screen.height * .1f);
		tabGlow.parentUIObject = leaderBoardBackground;
		tabGlow.positionFromTop(0.002f);
		
		img = commonToolkit.addSprite("Green bar 2.png", 0, 0);
		img.setSize(leaderBoardBackground.width - 25, img.height);
		img.parentUIObject = leaderBoardBackground;
		// The left offset is a fraction of the background width that centres the bar; e.g. 1024
		// wide with a 999 bar gives 12.5 / 1024 ≈ 0.012.
		img.positionFromTopLeft(.109f, (leaderBoardBackground.width - img.width)/2
				/ leaderBoardBackground.width);
		// The bar is hidden but still serves as the parent that places the top line and the back
		// button.
		img.hidden = true;
		
		UISprite line = commonToolkit.createBackground("Line.png", img.width + (8f), 2f, 1);
		line.parentUIObject = img;
		line.positionFromBottom(1.009f);
		// Draws three horizontal dividers at top fractions .34, .56 and .78, which fall between
		// the four symbol rows.
		for(int i = 0; i < 3; i++)
		{
			UISprite line1 = commonToolkit.createBackground
				("Vertical line for bar.png", img.width + (8 * device_factor), 
				 line.height, 1);
			line1.scale = new Vector2(1f, .04f);
			line1.color = new Color(.6431373f, .6392157f, .38039216f);
			line1.parentUIObject = leaderBoardBackground;
			line1.positionFromTop(.22f * (i+1) + .12f);
		}
		
		// Draws nine vertical dividers at left fractions .111 through .999, one per symbol column.
		for(int i = 0; i < 9; i++)
		{
			UISprite line2 = commonToolkit.createBackground("Vertical line for bar.png",
				2 * device_factor, leaderBoardBackground.height * .865f, 1);
			line2.parentUIObject = leaderBoardBackground;
			line2.positionFromTopLeft(.12f, (i + 1) * .111f);
		}
		
		for(int i = 0; i < 36; i++)
		{
			UIButton symbolSelect = UIButton.create(platoonSymbolkit, platooSymbols[i], 
				platooSymbols[i], 0, 0, 0);
			symbolSelect.showScaleAnim = true;
			symbolSelect.setSize(symbolSelect.width * .7f * scaleFactor, 
				symbolSelect.height * .7f * scaleFactor);
			symbolSelect.parentUIObject = leaderBoardBackground;
			// vert and hori start at 0; each row holds nine symbols, and the row moves down .22
			// after indices 8, 17 and 26. For example, i = 10 lands in row 1, column 1, at top .39
			// and left .134 when posFactor is 1.
			symbolSelect.positionFromTopLeft(.17f * posFactor + (.22f * vert), 
				.023f + (hori * .111f));
			// The index stored here becomes CreatePlatoon.pltoonSymbolSelected when the button is
			// released.
			symbolSelect.userData = i;
			symbolSelect.onTouchUpInside += buttonAction;
			if(i == 8 || i == 17 || i == 26)
			{
				hori = 0;
				vert++;
			}
			else
			{
				hori++;
			}
			
		}
		
		UIButton backButton = UIButton.create(buttonToolkit, "Back button.png", "Back button.png", 0, 0, -4);
		backButton.showScaleAnim = true;
		backButton.setSize(backButton.width * 1f * score_factor, 
			backButton.height * 1.1f * score_factor);
		backButton.parentUIObject = img;
		backButton.positionFromBottomLeft(1.01f, 0f);
		backButton.setName("back");
		backButton.onTouchUpInside += buttonAction;
		backButton.touchDownSound = buttonSound;
	}
	
	void disableToolkitTouches()
	{
		// kitstouch holds each kit's previous flag at the same index as toolkits, so
		// enableToolkitTouches can undo the change kit by kit.
		toolkits = FindObjectsOfType(typeof(UIToolkit));
		kitstouch = new bool[toolkits.Length];
		for(int index = 0; index < toolkits.Length; index++)
		{
			kitstouch[index] = ((UIToolkit)toolkits[index]).useOutsideTouchControl;
			((UIToolkit)toolkits[index]).useOutsideTouchControl = true;
		}
	}
	
	void enableToolkitTouches()
	{
		for(int index = 0; index < kitstouch.Length; index++)
		{
			// Kits destroyed since Start compare equal to null in Unity and are skipped.
			if(toolkits[index] != null)
			{
				((UIToolkit)toolkits[index]).useOutsideTouchControl = kitstouch[index];
			}
		}
	}
	
	/// <summary>
	/// Both branches set display_info and restore the touch flags before Destroy; only a symbol
	/// button also records its index and sets browseSymbolUsed.
	/// </summary>
	public void buttonAction(UIButton sender)
	{
		if(sender.Name == "back")
		{
			CreatePlatoon.display_info = true;
			enableToolkitTouches();
			GameObject.Destroy(gameObject);
		}
		else
		{
			CreatePlatoon.pltoonSymbolSelected = (int)sender.userData;
			CreatePlatoon.browseSymbolUsed = true;
			CreatePlatoon.display_info = true;
			enableToolkitTouches();
			GameObject.Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	void OnGUI()
	{
		GUI.depth = depth;
		GUI.skin = mySkin;
		GUI.color = GlobalScript.creamColor;
		// The background's y is negated to give the label's top in GUI coordinates, and the text
		// uses the skin's custom style at index 3.
		GUI.Label(new Rect(leaderBoardBackground.position.x, -leaderBoardBackground.position.y + 
			leaderBoardBackground.height * .04f, leaderBoardBackground.width, 
			leaderBoardBackground.height * .94f), "SELECT PLATOON SYMBOL" , mySkin.customStyles[3]);
		GUI.color = new Color(255f, 255f, 255f);
	}
}
