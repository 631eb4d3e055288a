/*
 * Runs a slide-in chat panel with three tabs: legion chat, global chat and an inbox. Start builds
 * the toolkit sprites for the detected device factor and registers callbacks on the
 * LeaderBoardParsing component. Those callbacks turn server replies into scrollContent lists, and
 * OnGUI draws the tab that is currently selected with immediate-mode GUI on top of the sprites.
 * Update handles drag and fling scrolling, ticks every message's age once a second, closes the
 * panel on outside taps and polls the server every six seconds. The static flag once means the
 * panel is open, and unread counters are kept in AppPrefsNew between scenes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Load_chat : MonoBehaviour
{
	/// <summary>
	/// Saves the unread bookkeeping so the next Awake and Start can restore it. The legion message
	/// count is stored as the number already seen. The inbox value is the serial number of the last
	/// inbox entry, not a count. The last legion serial lets add_newChatMessage detect new traffic.
	/// Nothing is saved if Start never created dataForScroll.
	/// </summary>
	private void OnDestroy()
	{
		rank_image = null;
		platoon_image = null;
		redButton = null;
		yellowButton = null;
		guiSkin = null;
		// Clears the static singleton and the static global room id, so a later instance will
		// request the room again through getGlobalChat(0, "0").
		instance = null;
		chatroomId = 0;
		if (dataForScroll != null)
		{
			AppPrefsNew.SetInt("msgUnreadNo", dataForScroll.Count);
			if (parseData.inbox != null && parseData.inbox.Count >= 1)
			{
				// Saves a serial number, not a count. Parsing throws if serial_number is not an
				// integer string.
				AppPrefsNew.SetInt("inboxUnreadNo", int.Parse(parseData.inbox[parseData.inbox.Count - 1].serial_number));
				UnityEngine.Debug.Log(" >> On Destroy: " + int.Parse(parseData.inbox[parseData.inbox.Count - 1].serial_number));
			}
			AppPrefsNew.SetInt("platoon_last_serialno", platoon_last_serialno);
		}
	}

	/// <summary>
	/// Sets the singleton first and restores the persisted unread counters. Start reads the same
	/// keys again, so the values are in place whether another script reads them before or after
	/// Start.
	/// </summary>
	private void Awake()
	{
		instance = this;
		platoon_count = AppPrefsNew.GetInt("msgUnreadNo", 0);
		inbox_count = AppPrefsNew.GetInt("inboxUnreadNo", 0);
		platoon_last_serialno = AppPrefsNew.GetInt("platoon_last_serialno", 0);
	}

	/// <summary>
	/// Builds the whole chat UI once. The order is: device-specific scale factors and skins, then
	/// the panel backgrounds and close button for the device factor, then the three tabs and their
	/// labels, the input box and send button, the invisible hit-area buttons, the alert badge and
	/// the separator line. After that it sends the first local, global and inbox requests and
	/// records the closed-state positions that opening and closing animate between.
	/// </summary>
	private void Start()
	{
		// Text measuring and drawing for every message label goes through this component, so it
		// must exist before any callback from parseData arrives.
		OFT = base.gameObject.AddComponent<OSFontToTexture>();
		// Seeds the last-seen wall-clock second. Update advances message ages by one second
		// whenever DateTime.Now.Second differs from this value.
		mySecond = DateTime.Now.Second;
		depth = base.gameObject.GetComponent<UI>().drawDepth;
		// Moves these toolkits along the z axis, changing which layer of sprites is drawn over the
		// other.
		Toolkit1.transform.position -= Vector3.forward * 0.2f;
		ToolKitText.transform.position -= Vector3.forward * 2f;
		platoon_count = AppPrefsNew.GetInt("msgUnreadNo", 0);
		inbox_count = AppPrefsNew.GetInt("inboxUnreadNo", 0);
		platoon_last_serialno = AppPrefsNew.GetInt("platoon_last_serialno", 0);
		// With hideInput false, the native keyboard shows its own input line as well as the text
		// this class draws in OnGUI.
		TouchScreenKeyboard.hideInput = false;
		if (SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			adjustmentFactor = 0.9f;
		}
		if (SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			ipad_3 = 1f;
			device_int = 2.3f;
		}
		// The phone-style resolution types share these GUISkin choices and time-column scale
		// factors. The Iphone6 and Iphone6p types are refined again by the two blocks that follow,
		// so the last matching block decides the values.
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone || SceneLoader.Device_Type == DeviceResolutionType.IphoneWide || SceneLoader.Device_Type == DeviceResolutionType.Iphone6 || SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
		{
            if (SceneLoader.skinDeviceFactor == "_ipad3")
            {
                // Screen.height / 768 is integer division before it is stored as a float. A height
                // of 1536 gives 2, and a height of 1080 gives 1 rather than 1.41.
                device_int = (Screen.height / 768);
                guiSkin = (Resources.Load("NewGuiSkin_android big") as GUISkin);
            }
            if (SceneLoader.SUB_DEVICEFACTOR.Equals("_tizen1.6"))
            {
                guiSkin = (Resources.Load("NewGuiSkin_android small") as GUISkin);
            }
            if (SceneLoader.DEVICEFACTOR == "_iphone5")
            {
                if (Screen.width == 854)
                {
                    guiSkin = (Resources.Load("NewGuiSkin_android_1.779") as GUISkin);
                }
            }
			ipad_3 = 0.85f;
			adjustmentFactor = 0.902f;
			adjustmentFactor2 = 0.9985f;
		}
		// For this type, adjustmentFactor is assigned twice, and only the second value (0.834)
		// remains. device_int becomes 1.25 unless the skin factor asks for the large skin.
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6)
		{
            if (SceneLoader.skinDeviceFactor == "_ipad3")
            {
                device_int = (Screen.height / 768);
                guiSkin = (Resources.Load("NewGuiSkin_android big") as GUISkin);
            } else
            {
                device_int = 1.25f;
            }
            ipad_3 = 0.85f;
			adjustmentFactor = 0.882f;
			adjustmentFactor2 = 0.995f;
			adjustmentFactor = 0.834f;
			adjustmentFactor3 = 0.9f;
			_timeFactor = 0.985f;
		}
		// This block picks the large skin. The Iphone6p type forces a device_int of 2.08, and the
		// other path loads a dedicated skin by type.
		if (SceneLoader.DEVICEFACTOR == "_ipad3" || SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
		{
            if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
            {
                device_int = 2.08f;
                guiSkin = (Resources.Load("NewGuiSkin_android big") as GUISkin);
            }
            else
            {
                guiSkin = (Resources.Load("NewGuiSkin_ipad3", typeof(GUISkin)) as GUISkin);
            }
		 }
		// The yellow and red textures are the accept and reject button faces drawn with GUI.Button
		// in OnGUI. Their pixel sizes also feed the row-height arithmetic.
		redButton = (Resources.Load("Red Button") as Texture2D);
		yellowButton = (Resources.Load("yellow button") as Texture2D);
		// myDic is reused for every outgoing chat payload and is cleared before each use in the
		// send branch.
		myDic = new Dictionary<string, string>();
		dataForScroll = new List<scrollContent>();
		dataForScrollGlobal = new List<scrollContent>();
		// All tab captions, the SEND caption and the alert badge number come from this one text
		// font built on ToolKitText.
		text1 = new UIText(ToolKitText, "Go_24", "Go_24.png");
		// Each branch sizes the panel (chatBoxtab) and its header strip (chattabBackGround) as a
		// fraction of the screen and creates the close button. It also sets the layout tuning
		// values that OnGUI and the tab setup below depend on: adjustmentFactor,
		// adjustmentFactor2, adjustmentFactor3, buttonPos, platoonYpos and the _dFactor offsets. A
		// device factor that matches none of the branches leaves chatBoxtab unset, and the code
		// after the chain uses it.
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
            Debug.Log("Loading IPAD 2/3 !");
            // The panel is 40.5% of the screen width here. The same fraction is used by Update to
            // detect taps outside the panel.
            chattabBackGround = commonToolkit.createBackground("platoonOptionBg.png", Screen.width * 0.405f, Screen.height * 0.25f, 2);
			chattabBackGround.positionFromTopRight(-0.01f, 1.001f);
			chattabBackGround.hidden = true;
			chatBoxtab = commonToolkit.createBackground("WindowChat.png", Screen.width * 0.405f, Screen.height * 0.92f, 1);
			chatBoxtab.positionFromTopRight(0.08f, 1.001f);
			platoonYpos = 0.105f;
			widthFactorForMainWindow = (float)Screen.width * 0.405f;
			heightFactorForMainWindow = (float)Screen.height * 0.92f;
			if (SceneLoader.DEVICEFACTOR == "_ipad2")
			{
				// The tab width scale is derived from the panel width. With Screen.width 1024:
				// widthFactorForMainWindow is 414.72, so adjustmentFactor is 414.72 / 1024 × 2.3 ≈
				// 0.93. The next branch divides by 2048 instead, so a 2048-wide screen gives the
				// same ≈ 0.93.
				adjustmentFactor = widthFactorForMainWindow / 1024f * 2.3f;
				adjustmentFactor3 = 1f;
				buttonPos = 1f;
				adjustmentFactor2 = 0.98485f;
			}
			else
			{
				adjustmentFactor = widthFactorForMainWindow / 2048f * 2.3f;
				adjustmentFactor3 = 1f;
				buttonPos = 0.999f;
				adjustmentFactor2 = 0.9873f;
			}
			// The close button is named "backbutton" so that onTouchUpInsideButton can recognise
			// it. It is parented to the panel so it slides with it, and it starts hidden until the
			// chat button opens the panel.
			crossBtn = UIButton.create(Toolkit1, "Chat_close.png", "Chat_close.png", 0, 0, 0);
			crossBtn.parentUIObject = chatBoxtab;
			crossBtn.Name = "backbutton";
			crossBtn.onTouchUpInside += onTouchUpInsideButton;
			crossBtn.positionFromTopRight(0.4f, -0.068f);
			crossBtn.touchDownSound = buttonSound;
			crossBtn.hidden = true;
			// These offsets are added to the timestamp, separator and row-advance positions in
			// every list that OnGUI draws.
			_dFactor1 = 15f;
			_dFactor2 = 40f;
			_dFactor3 = 50f;
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone4")
		{
            Debug.Log("Loading IPHONE 4 !");
            platoonYpos = 0.0999f;
			// scrnWidth stays at its 960 default unless the screen is shorter than 640 pixels or
			// the device is flagged as a lower Android device. In the second case it becomes 90%
			// of the screen width.
			if (Screen.height < 640)
			{
				scrnWidth = Screen.width;
			}
			if (SceneLoader.androidLowerDevice)
			{
				scrnWidth = (int)((float)Screen.width * 0.9f);
			}
			// The panel here is 38% of scrnWidth. With the 960 default, that is 364.8 pixels wide.
			chattabBackGround = commonToolkit.createBackground("platoonOptionBg.png", (float)scrnWidth * 0.38f, (float)Screen.height * 0.25f, 1);
			chattabBackGround.positionFromTopRight(-0.01f, 1.003f);
			chattabBackGround.hidden = true;
			chatBoxtab = commonToolkit.createBackground("WindowChat.png", (float)scrnWidth * 0.38f, (float)Screen.height * 0.92f, 1);
			chatBoxtab.positionFromTopRight(0.08f, 1.003f);
			widthFactorForMainWindow = (float)scrnWidth * 0.38f;
			heightFactorForMainWindow = (float)Screen.height * 0.92f;
			// With scrnWidth 960, this gives 364.8 / 1024 × 2.3 ≈ 0.82 as the tab scale.
			adjustmentFactor = widthFactorForMainWindow / 1024f * 2.3f;
			adjustmentFactor3 = 0.9f;
			buttonPos = 1.002f;
			adjustmentFactor2 = 0.9845f;
			crossBtn = UIButton.create(Toolkit1, "Chat_close.png", "Chat_close.png", 0, 0, 1);
			crossBtn.parentUIObject = chatBoxtab;
			crossBtn.Name = "backbutton";
			crossBtn.onTouchUpInside += onTouchUpInsideButton;
			crossBtn.positionFromTopRight(0.4f, -0.0709f);
			crossBtn.touchDownSound = buttonSound;
			crossBtn.hidden = true;
			_dFactor1 = 15f;
			_dFactor2 = 40f;
			_dFactor3 = 50f;
			_dFactor4 = 8f;
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone5")
		{
            Debug.Log("Loading IPHONE 5 !");
            platoonYpos = 0.0999f;
            if (Screen.height < 640)
            {
                scrnWidth = Screen.width;
            }
            if (SceneLoader.androidLowerDevice)
            {
                scrnWidth = (int)((float)Screen.width * 0.9f);
            }
            chattabBackGround = commonToolkit.createBackground("platoonOptionBg.png", (float)scrnWidth * 0.38f, (float)Screen.height * 0.25f, 1);
			chattabBackGround.positionFromTopRight(-0.01f, 1.002f);
			chattabBackGround.hidden = true;
			chatBoxtab = commonToolkit.createBackground("WindowChat.png", (float)scrnWidth * 0.38f, (float)Screen.height * 0.92f, 1);
			chatBoxtab.positionFromTopRight(0.08f, 1.002f);
			widthFactorForMainWindow = (float)scrnWidth * 0.38f;
			heightFactorForMainWindow = (float)Screen.height * 0.92f;
			crossBtn = UIButton.create(Toolkit1, "Chat_close.png", "Chat_close.png", 0, 0, 1);
			crossBtn.parentUIObject = chatBoxtab;
			crossBtn.Name = "backbutton";
			crossBtn.onTouchUpInside += onTouchUpInsideButton;
			crossBtn.positionFromTopRight(0.4f, -0.078f);
			crossBtn.touchDownSound = buttonSound;
			crossBtn.hidden = true;
            // A sub-factor check comes before the exact screen-width checks. Only one of these
            // tunings applies, and each one also moves the close button to a different offset.
            if (SceneLoader.SUB_DEVICEFACTOR.Equals("_tizen1.6"))
            {
                adjustmentFactor = widthFactorForMainWindow / 800f * 2.6f;
                adjustmentFactor3 = 0.9f;
                buttonPos = 1f;
                adjustmentFactor2 = 0.9845f;
                crossBtn.positionFromTopRight(0.4f, -0.0765f);
                sixPfactor = 0.4f;
                platoonYpos = 0.11f;
            } else if (Screen.width == 854)
            {
                // At Screen.width 854 with the default scrnWidth of 960, the panel is 364.8 pixels
                // and the tab scale is 364.8 / 960 × 2.3 ≈ 0.87.
                adjustmentFactor = widthFactorForMainWindow / 960f * 2.3f;
                adjustmentFactor3 = 0.9f;
                buttonPos = 1f;
                adjustmentFactor2 = 0.9845f;
                crossBtn.positionFromTopRight(0.4f, -0.07f);
			}
			else if (Screen.width == 960 || Screen.width == 1024)
			{
				// adjustingFactorForNewRes shifts the x position of the input-text label in OnGUI
				// for these two screen widths only.
				adjustmentFactor = widthFactorForMainWindow / 960f * 2.3f;
				adjustmentFactor3 = 0.9f;
				buttonPos = 1f;
				adjustmentFactor2 = 0.9845f;
				crossBtn.positionFromTopRight(0.4f, -0.067f);
				adjustingFactorForNewRes = 2.5f;
			}
			else
			{
				adjustmentFactor = widthFactorForMainWindow / 1024f * 2.3f;
				adjustmentFactor3 = 0.9f;
				buttonPos = 1f;
				adjustmentFactor2 = 0.9845f;
			}
			_dFactor1 = 15f;
			_dFactor2 = 40f;
			_dFactor3 = 50f;
			_dFactor4 = 8f;
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone6")
		{
            Debug.Log("Loading IPHONE 6 !");
            // This branch uses fixed pixel widths rather than screen fractions. Update uses the
            // same 427.5 figure as the left edge of its outside-tap rectangle.
            chattabBackGround = commonToolkit.createBackground("platoonOptionBg.png", 427.5f, (float)Screen.height * 0.25f, 1);
			chattabBackGround.positionFromTopRight(-0.01f, 1.005f);
			chattabBackGround.hidden = true;
			chatBoxtab = commonToolkit.createBackground("WindowChat.png", 427.5f, (float)Screen.height * 0.92f, 1);
			chatBoxtab.positionFromTopRight(0.08f, 1.005f);
			platoonYpos = 0.0999f;
			widthFactorForMainWindow = 427.5f;
			heightFactorForMainWindow = (float)Screen.height * 0.92f;
			adjustmentFactor = 0.834f;
			adjustmentFactor3 = 0.9f;
			buttonPos = 1f;
			adjustmentFactor2 = 0.9845f;
			crossBtn = UIButton.create(Toolkit1, "Chat_close.png", "Chat_close.png", 0, 0, 1);
			crossBtn.parentUIObject = chatBoxtab;
			crossBtn.Name = "backbutton";
			crossBtn.onTouchUpInside += onTouchUpInsideButton;
			crossBtn.positionFromTopRight(0.4f, -0.076f);
			crossBtn.touchDownSound = buttonSound;
			crossBtn.hidden = true;
			_dFactor1 = 15f;
			_dFactor2 = 40f;
			_dFactor3 = 50f;
			_dFactor4 = 8f;
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			Debug.Log(">>>> Loading IPHONE 6P !" + 1620f * ((float)Screen.width / 1920f) * 0.38f);
			// The width scales a 1620-pixel reference by Screen.width / 1920 and takes 38% of it.
			// At a width of 1920, that equals the 615.6 hard-coded below and used by Update's
			// outside-tap test.
			chattabBackGround = commonToolkit.createBackground("platoonOptionBg.png", 1620f * ((float)Screen.width / 1920f) * 0.38f, (float)Screen.height * 0.25f, 1);
			chattabBackGround.positionFromTopRight(-0.01f, 1.002f);
			chattabBackGround.hidden = true;
			chatBoxtab = commonToolkit.createBackground("WindowChat.png", 1620f * ((float)Screen.width / 1920f) * 0.38f, (float)Screen.height * 0.92f, 1);
			chatBoxtab.positionFromTopRight(0.08f, 1.002f);
			platoonYpos = 0.0999f;
			sixPfactor = 0.5f;
			widthFactorForMainWindow = 615.6f;
			heightFactorForMainWindow = (float)Screen.height * 0.92f;
			// With the width fixed at 615.6, the tab scale is 615.6 / 2048 × 2.72 ≈ 0.82.
			adjustmentFactor = widthFactorForMainWindow / 2048f * 2.72f;
			adjustmentFactor3 = 0.9f;
			buttonPos = 1f;
			adjustmentFactor2 = 0.9845f;
			crossBtn = UIButton.create(Toolkit1, "Chat_close.png", "Chat_close.png", 0, 0, 1);
			crossBtn.parentUIObject = chatBoxtab;
			crossBtn.Name = "backbutton";
			crossBtn.onTouchUpInside += onTouchUpInsideButton;
			crossBtn.positionFromTopRight(0.4f, -0.078f);
			crossBtn.touchDownSound = buttonSound;
			crossBtn.hidden = true;
			_timeFactor = 0.91f;
			_dFactor1 = 15f;
			_dFactor2 = 40f;
			_dFactor3 = 50f;
			_dFactor4 = 8f;
		}
		// seperationLineWidth holds a fraction (0.6) until the next line replaces it with pixels,
		// so the position must be computed first. For a 400-pixel panel, the position is 400 × 0.4
		// / 2 = 80 and the width becomes 240, which centres the line.
		seperationLinePos = chatBoxtab.width * (1f - seperationLineWidth) / 2f;
		seperationLineWidth = chatBoxtab.width * seperationLineWidth;
		// The parser component on the same GameObject performs all network requests. It reports
		// results through these delegates: personal profile, inbox, legion chat and global chat.
		parseData = base.gameObject.GetComponent<LeaderBoardParsing>();
		parseData.onDataLoaded7 = Load_PersonalData;
		parseData.onDataLoadedforInbox = show_other_alert;
		parseData.onDataLoadedChatLocal = add_newChatMessage;
		parseData.onDataLoadedChatGlobal = add_newChatMessageGlobal;
		// During the tutorial the personal profile is not requested here, so Load_PersonalData
		// does not run from Start.
		if (!GlobalScript.isTutorial)
		{
			parseData.load_myData_personal();
		}
		// Both return the atlas textures of their toolkits. OnGUI draws rank icons and legion
		// symbols as sub-rectangles of these textures using UV rects stored on each message.
		rank_image = getRankImage();
		platoon_image = getPlatoonImage();
		// This is the button that opens the panel. It is named "chat" so that
		// onTouchUpInsideButton can recognise it.
		chatButton = UIButton.create(Toolkit1, "square_button.png", "square_button.png", 0, 0, 3);
		chatButton.alphaFromTo(0.1f, 1f, 0f, Easing.Exponential.easeIn);
		chatButton.showScaleAnim = true;
		chatButton.setSize(chatButton.width * 0.85f, chatButton.height * 0.85f);
		chatButton.positionFromBottomLeft(0.195f, 0.015f);
		chatButton.onTouchUpInside += onTouchUpInsideButton;
		chatButton.setName("chat");
		chatButton.touchDownSound = buttonSound;
		// Phone resolution types place the open button slightly higher, at 0.22 of the screen from
		// the bottom instead of 0.195.
		switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			chatButton.positionFromBottomLeft(0.22f, 0.015f);
			break;
		}
		// Each tab has a selected sprite (drawn at depth -2) and an unselected sprite. Switching
		// tabs toggles their hidden flags. The legion tab starts selected, and the others start
		// unselected.
		chatTabselected1 = Toolkit1.addSprite("Upper selection.png", 0, 0, -2);
		chatTabselected1.setSize(chatTabselected1.width * adjustmentFactor, chatTabselected1.height * adjustmentFactor3);
		chatTabselected2 = Toolkit1.addSprite("Upper selection.png", 0, 0, -2);
		chatTabselected2.setSize(chatTabselected1.width, chatTabselected1.height);
		chatTabUnselected1 = Toolkit1.addSprite("Upper selected icon small.png", 0, 0, -1);
		chatTabUnselected2 = Toolkit1.addSprite("Upper selected icon small.png", 0, 0, -1);
		chatTabUnselected1.setSize(chatTabUnselected1.width * adjustmentFactor, chatTabUnselected1.height * adjustmentFactor3);
		chatTabUnselected2.setSize(chatTabUnselected1.width, chatTabUnselected1.height);
		chatTabselected1.hidden = false;
		chatTabselected1.parentUIObject = chatBoxtab;
		// adjustmentFactor2 lowers the selected sprite slightly relative to the unselected ones,
		// which sit at plain buttonPos.
		chatTabselected1.positionFromBottomLeft(buttonPos * adjustmentFactor2, 0f);
		// The caption is parented to its tab only for centring. It is then re-parented to
		// chatBoxtab so it moves with the panel rather than with the tab sprite. The same pattern
		// is used for every caption below.
		platoon_text = text1.addTextInstance("LEGION", 0f, 0f, 1.2f * adjustmentFactor, 0);
		platoon_text.color = GlobalScript.creamColor;
		platoon_text.parentUIObject = chatTabselected1;
		// For these four device factors, captions are nudged off centre and scaled by 1.15.
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			platoon_text.positionFromCenter(0.02f, 0f);
			platoon_text.scale = _scale115f;
		}
		else
		{
			platoon_text.positionCenter();
		}
		platoon_text.parentUIObject = chatBoxtab;
		chatTabUnselected1.parentUIObject = chatBoxtab;
		chatTabUnselected1.positionFromBottomLeft(buttonPos, 0f);
		chatTabUnselected1.hidden = true;
		chatTabUnselected2.parentUIObject = chatBoxtab;
		// The second tab's x offset is the first tab's width as a fraction of the panel width,
		// plus a 0.02 gap.
		chatTabUnselected2.positionFromBottomLeft(buttonPos, chatTabselected1.width / chatBoxtab.width + 0.02f);
		global_text = text1.addTextInstance("GLOBAL", 0f, 0f, 1f, 0);
		global_text.color = GlobalScript.creamColor;
		global_text.parentUIObject = chatTabUnselected2;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			global_text.positionFromCenter(-0.02f, 0f);
			global_text.scale = _scale115f;
		}
		else
		{
			global_text.positionCenter();
		}
		global_text.parentUIObject = chatBoxtab;
		chatTabselected2.parentUIObject = chatBoxtab;
		chatTabselected2.positionFromBottomLeft(buttonPos * adjustmentFactor2, chatTabUnselected1.width / chatBoxtab.width + 0.02f);
		chatTabselected2.hidden = true;
		chatTabselected3 = Toolkit1.addSprite("Upper selection.png", 0, 0, -2);
		chatTabselected3.setSize(chatTabselected1.width, chatTabselected1.height);
		chatTabselected3.parentUIObject = chatBoxtab;
		// The third tab's offset sums the first two tab widths. It uses a larger gap (0.045 for
		// the selected sprite, 0.04 for the unselected one).
		chatTabselected3.positionFromBottomLeft(buttonPos * adjustmentFactor2, (chatTabUnselected1.width + chatTabUnselected2.width) / chatBoxtab.width + 0.045f);
		chatTabselected3.hidden = true;
		chatTabUnselected3 = Toolkit1.addSprite("Upper selected icon small.png", 0, 0, -1);
		chatTabUnselected3.setSize(chatTabUnselected1.width, chatTabUnselected1.height);
		chatTabUnselected3.parentUIObject = chatBoxtab;
		chatTabUnselected3.positionFromBottomLeft(buttonPos, (chatTabselected1.width + chatTabUnselected2.width) / chatBoxtab.width + 0.04f);
		inbox_text = text1.addTextInstance("INBOX", 0f, 0f, 1f, -2);
		inbox_text.color = GlobalScript.creamColor;
		inbox_text.parentUIObject = chatTabUnselected3;
		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6" || SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			inbox_text.positionFromCenter(-0.02f, 0f);
			inbox_text.scale = _scale115f;
		}
		else
		{
			inbox_text.positionCenter();
		}
		inbox_text.parentUIObject = chatBoxtab;
		// The rank sprite is hidden. OnGUI uses only its width and height to size the rank icons
		// it draws from the atlas.
		rankImage = commonToolkit.addSprite("Rank symbol " + (GlobalScript.RankIndex + 1) + ".png", 0, 0, -1);
		rankImage.setSize(rankImage.width * 0.54f, rankImage.height * 0.54f);
		rankImage.hidden = true;
		// A legion image of "Default" falls back to a grey Bear sprite. Like the rank sprite, it
		// is hidden and used for its size when OnGUI draws legion symbols.
		platoonImage = platoonsymbolkit.addSprite((!GlobalScript.myLegionImage.Equals("Default")) ? GlobalScript.myLegionImage : "Bear.png", 0, 0, -1);
		if (GlobalScript.myLegionImage.Equals("Default"))
		{
			platoonImage.color = Color.gray;
		}
		platoonImage.setSize(platoonImage.width * 0.65f, platoonImage.height * 0.65f);
		platoonImage.hidden = true;
		// Prepares the arrow and button UVs used by the report pop-up in the global tab.
		loadDetailsofPerson();
		// Each branch creates the input-box backdrop (chatBox) and the visible text field sprite
		// (chatTab) for the device factor. Their resting positions are stored below and shifted
		// right when the panel opens.
		if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
		{
			chatBox = commonToolkit.addSprite("platoonOptionBg.png", 0, 0);
			chatBox.setSize((float)Screen.width * 0.37f, (float)Screen.height * 0.07f);
			chatBox.positionFromTopRight(0.1f, 1.015f);
			chatBox.hidden = true;
			chatTab = Toolkit1.createBackground("chat box.png", (float)Screen.width * 0.285f, (float)Screen.height * 0.057f, 1);
			chatTab.positionFromTopRight(0.1055f, 1.105f);
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone4")
		{
			chatBox = commonToolkit.createBackground("platoonOptionBg.png", 0f, 0f, 3);
			chatBox.setSize((float)scrnWidth * 0.345f, (float)Screen.height * 0.07f);
			chatBox.positionFromTopRight(0.1f, 1.015f);
			chatBox.hidden = true;
			chatTab = Toolkit1.createBackground("chat box.png", (float)scrnWidth * 0.25f, (float)Screen.height * 0.0645f, 1);
			chatTab.positionFromTopRight(0.106f, 1.103f);
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone5")
		{
			chatBox = commonToolkit.createBackground("platoonOptionBg.png", 0f, 0f, 3);
			chatBox.setSize((float)scrnWidth * 0.345f, (float)Screen.height * 0.07f);
			chatBox.positionFromTopRight(0.1f, 1.015f);
			chatBox.hidden = true;
			chatTab = Toolkit1.createBackground("chat box.png", (float)scrnWidth * 0.25f, (float)Screen.height * 0.0645f, 1);
			chatTab.positionFromTopRight(0.106f, 1.095f);
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			chatBox = commonToolkit.createBackground("platoonOptionBg.png", 0f, 0f, Color.clear, 1);
			chatBox.setSize(388.125f, (float)Screen.height * 0.07f);
			chatBox.positionFromTopRight(0.1f, 1.015f);
			chatBox.hidden = true;
			chatTab = Toolkit1.createBackground("chat box.png", 281.25f, (float)Screen.height * 0.0645f, 1);
			chatTab.positionFromTopRight(0.106f, 1.1f);
		}
		else if (SceneLoader.DEVICEFACTOR == "_iphone6p")
		{
			chatBox = commonToolkit.createBackground("platoonOptionBg.png", 0f, 0f, Color.clear, 1);
			chatBox.setSize(1620f * ((float)Screen.width / 1920f) * 0.345f, (float)Screen.height * 0.07f);
			chatBox.positionFromTopRight(0.1f, 1.015f);
			chatBox.hidden = true;
			chatTab = Toolkit1.createBackground("chat box.png", 1620f * ((float)Screen.width / 1920f) * 0.25f, (float)Screen.height * 0.0645f, 1);
			chatTab.positionFromTopRight(0.106f, 1.1f);
		}
		// The send button is first parented to chatBox so positionFromRight places it inside the
		// input box. It is then re-parented to chatBoxtab so it slides with the panel.
		sendButton = UIButton.create(Toolkit1, "sent button.png", "sent button.png", 0, 0, -1);
		sendButton.showScaleAnim = true;
		sendButton.parentUIObject = chatBox;
		sendButton.positionFromRight(0.015f);
		sendButton.setName("send");
		sendButton.onTouchUpInside += onTouchUpInsideButton;
		sendButton.touchDownSound = buttonSound;
		sendText = text1.addTextInstance("SEND", 0f, 0f, 1f, -2);
		sendText.color = GlobalScript.creamColor;
		sendText.parentUIObject = sendButton;
		sendText.positionCenter();
		sendText.parentUIObject = chatBoxtab;
		sendButton.parentUIObject = chatBoxtab;
		// The three "DB" buttons and the inbox button are transparent hit areas drawn in
		// dummyBtNColor. DB3 covers the text field and opens the keyboard. DB1, DB2 and DBinbox
		// sit over the legion, global and inbox tabs.
		dummyButton3 = UIButton.create(Toolkit1, "chat box.png", "chat box.png", 0, 0);
		dummyButton3.setSize(chatTab.width, chatTab.height);
		dummyButton3.positionFromTopLeft(0.1055f, 0f);
		dummyButton3.color = dummyBtNColor;
		dummyButton3.onTouchUpInside += onTouchUpInsideButton;
		dummyButton3.setName("DB3");
		dummyButton1 = UIButton.create(Toolkit1, "Upper selection.png", "Upper selection.png", 0, 0, -1);
		dummyButton1.setSize(dummyButton1.width * adjustmentFactor, dummyButton1.height * 1.2f * adjustmentFactor);
		dummyButton1.parentUIObject = chatBoxtab;
		dummyButton1.positionFromBottomLeft(0.98f, -0.15f);
		dummyButton1.color = dummyBtNColor;
		dummyButton1.onTouchUpInside += onTouchUpInsideButton;
		dummyButton1.setName("DB1");
		dummyButton2 = UIButton.create(Toolkit1, "Upper selection.png", "Upper selection.png", 0, 0, -1);
		dummyButton2.setSize(dummyButton2.width * adjustmentFactor, dummyButton2.height * 1.2f * adjustmentFactor);
		dummyButton2.parentUIObject = chatBoxtab;
		// DB2's x offset is DB1's width as a fraction of the panel width, less 0.035, so the two
		// hit areas overlap slightly.
		dummyButton2.positionFromBottomLeft(0.98f, dummyButton1.width / chatBoxtab.width - 0.035f);
		dummyButton2.color = dummyBtNColor;
		dummyButton2.onTouchUpInside += onTouchUpInsideButton;
		dummyButton2.setName("DB2");
		dummyButton1.touchDownSound = buttonSound;
		dummyButton2.touchDownSound = buttonSound;
		inboxDummyButton = UIButton.create(Toolkit1, "Upper selection.png", "Upper selection.png", 0, 0, -1);
		inboxDummyButton.setSize(inboxDummyButton.width * 0.7f * adjustmentFactor, inboxDummyButton.height * 1.2f * adjustmentFactor);
		inboxDummyButton.parentUIObject = chatBoxtab;
		inboxDummyButton.positionFromBottomLeft(0.98f, (dummyButton1.width + dummyButton2.width) / chatBoxtab.width - 0.12f);
		inboxDummyButton.color = dummyBtNColor;
		inboxDummyButton.onTouchUpInside += onTouchUpInsideButton;
		inboxDummyButton.setName("DBinbox");
		inboxDummyButton.touchDownSound = buttonSound;
		// A placeholder badge. show_other_alert destroys it and builds a new one whenever it has a
		// count to show.
		alert_buttonBg = commonToolkit.addSprite("Message alert icon.png", 0, 0);
		alert_buttonBg.parentUIObject = chatButton;
		alert_buttonBg.positionFromBottomLeft(0.75f, 0.3f);
		alert_buttonBg.hidden = true;
		// A text instance is needed so show_other_alert can clear it. It starts with no text and
		// hidden.
		alert_button = text1.addTextInstance(string.Empty, 0f, 0f, 1f);
		alert_button.color = GlobalScript.creamColor;
		alert_button.parentUIObject = chatButton;
		alert_button.positionFromBottomLeft(0.75f, 0.3f);
		alert_button.hidden = true;
		// The separator line is 98% of the panel width and 2 pixels high. It sits under the legion
		// header when a legion exists and moves higher when there is none.
		seprationLine = commonToolkit.addSprite("Line.png", 0, 0);
		seprationLine.setSize(chatBoxtab.width * 0.98f, 2f);
		seprationLine.color = GlobalScript.creamColor;
		seprationLine.positionFromTopRight(0.245f, 1.008f);
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone)
		{
			seprationLine.positionFromTopRight(0.245f, 1.013f);
		}
		// The separator's current closed-state position. Opening animates it to this point plus
		// 98% of the panel width to the right.
		linepos0 = seprationLine.localPosition;
		// These are the first requests for all three lists. Replies arrive through the delegates
		// registered above.
		show_message_local();
		show_message_global();
		show_message_Inbox();
		// Closed-state positions of every sliding element. Opening moves each to its position plus
		// chatBoxtab.width × 0.98 to the right, and closing animates back to these values.
		chatbuttonpos0 = chatButton.localPosition;
		boxtabpos0 = chatBoxtab.localPosition;
		chatboxpos0 = chatBox.localPosition;
		backgroundpos0 = chattabBackGround.localPosition;
		chattabpos0 = chatTab.localPosition;
		// Multiplying by zero makes font_margin zero for every device factor, so the offset has no
		// effect on layout.
		font_margin = 0f * device_int;
		// When the global flag is set, the object deactivates itself after setup and clears the
		// flag. The UI is then built but not shown until something reactivates the object.
		if (GlobalScript.loadedChatOnce)
		{
			GlobalScript.loadedChatOnce = false;
			base.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Callback for a loaded personal profile. If the player belongs to a legion (its id is not
	/// "0") and the info button does not exist yet, it stores the legion id globally. It then
	/// creates the info button on the left and the legion's symbol sprite on the right of the panel
	/// header, at height platoonYpos. In every case it marks the profile as loaded and enables the
	/// text input.
	/// </summary>
	public void Load_PersonalData()
	{
		Hashtable hashtable = (Hashtable)parseData.myPersonalProfile["data"];
		Hashtable hashtable2 = (Hashtable)hashtable["legion"];
		// The InfoButton check keeps repeated profile loads from creating duplicate header
		// controls.
		if (parseData.myPersonalProfile != null && hashtable2["id"].ToString() != "0" && InfoButton == null)
		{
			GlobalScript.legionID = hashtable2["id"].ToString();
			InfoButton = UIButton.create(Toolkit1, "Info_icon.png", "Info_icon.png", 0, 0, -2);
			InfoButton.setSize(InfoButton.width * 0.9f, InfoButton.height * 0.9f);
			InfoButton.showScaleAnim = true;
			InfoButton.onTouchUpInside += onTouchUpInsideButton;
			InfoButton.touchDownSound = buttonSound;
			InfoButton.parentUIObject = chatBoxtab;
			InfoButton.positionFromTopLeft(platoonYpos, 0.05f);
			InfoButton.setName("info");
			platoonSign = platoonsymbolkit.addSprite(hashtable2["symbol"].ToString(), 0, 0, -2);
			platoonSign.parentUIObject = chatBoxtab;
			platoonSign.setSize(platoonSign.width * 0.9f, platoonSign.height * 0.9f);
			platoonSign.positionFromTopRight(platoonYpos, 0.05f);
			platoonSign.parentUIObject = chatBoxtab;
		}
		// OnGUI draws the input text only once canTakeInput is true. onTouchUpInsideButton waits
		// for personalInfoLOaded before it hides the header for legion-less players.
		personalInfoLOaded = true;
		canTakeInput = true;
	}

	/// <summary>
	/// Puts the panel into the layout without a legion header, used by the inbox tab and by players
	/// without a legion. The input box and text field snap back to their closed positions within
	/// 0.01 s, the send controls are hidden, and the separator line moves up to 0.1 from the top.
	/// </summary>
	public void Hide_data()
	{
		chatBox.positionTo(0.01f, chatboxpos0, Easing.Exponential.easeOut);
		chatTab.positionTo(0.01f, chattabpos0, Easing.Exponential.easeOut);
		sendText.hidden = true;
		sendButton.hidden = true;
		dummyButton3.hidden = true;
		// A second, slightly different x offset is applied for the Iphone resolution type. The
		// same two-step pattern appears wherever the line is repositioned.
		seprationLine.positionFromTopRight(0.1f, 1.008f);
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone)
		{
			seprationLine.positionFromTopRight(0.1f, 1.013f);
		}
		// positionFromTopRight gives the closed-state position. That position is saved as the new
		// linepos0 and the line is animated to its open position, 98% of the panel width to the
		// right.
		linepos0 = seprationLine.localPosition;
		seprationLine.positionTo(0.2f, linepos0 + Vector3.right * chatBoxtab.width * 0.98f, Easing.Exponential.easeOut);
		if (InfoButton != null)
		{
			InfoButton.hidden = true;
			platoonSign.hidden = true;
			seprationLine.hidden = false;
		}
	}

	/// <summary>
	/// Layout for the global tab. The separator moves to 0.185 from the top and the legion header
	/// controls are hidden if they exist.
	/// </summary>
	private void hide_platoonData()
	{
		seprationLine.positionFromTopRight(0.185f, 1.008f);
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone)
		{
			seprationLine.positionFromTopRight(0.185f, 1.013f);
		}
		linepos0 = seprationLine.localPosition;
		seprationLine.positionTo(0.185f, linepos0 + Vector3.right * chatBoxtab.width * 0.98f, Easing.Exponential.easeOut);
		if (InfoButton != null)
		{
			InfoButton.hidden = true;
			platoonSign.hidden = true;
			seprationLine.hidden = false;
		}
	}

	/// <summary>
	/// Layout for the legion tab. With a header present, the separator sits lower at 0.245 to leave
	/// room for the info button and symbol. Without one, it sits at 0.1.
	/// </summary>
	private void show_platoonData()
	{
		if (InfoButton != null)
		{
			seprationLine.positionFromTopRight(0.245f, 1.008f);
			if (SceneLoader.Device_Type == DeviceResolutionType.Iphone)
			{
				seprationLine.positionFromTopRight(0.245f, 1.013f);
			}
			linepos0 = seprationLine.localPosition;
			seprationLine.positionTo(0.2f, linepos0 + Vector3.right * chatBoxtab.width * 0.98f, Easing.Exponential.easeOut);
		}
		else
		{
			seprationLine.positionFromTopRight(0.1f, 1.008f);
			if (SceneLoader.Device_Type == DeviceResolutionType.Iphone)
			{
				seprationLine.positionFromTopRight(0.1f, 1.013f);
			}
			linepos0 = seprationLine.localPosition;
			seprationLine.positionTo(0.2f, linepos0 + Vector3.right * chatBoxtab.width * 0.98f, Easing.Exponential.easeOut);
		}
		if (InfoButton != null)
		{
			InfoButton.hidden = false;
			platoonSign.hidden = false;
			seprationLine.hidden = false;
		}
	}

	/// <summary>
	/// Reverses Hide_data. It slides the input box and text field into the open panel and shows the
	/// send controls. It also puts the separator back under the legion header and shows the header
	/// controls if they exist.
	/// </summary>
	public void show_data()
	{
		chatBox.positionTo(0.01f, chatboxpos0 + Vector3.right * chatBoxtab.width * 0.98f, Easing.Exponential.easeOut);
		chatTab.positionTo(0.01f, chattabpos0 + Vector3.right * chatBoxtab.width * 0.98f, Easing.Exponential.easeOut);
		sendText.hidden = false;
		sendButton.hidden = false;
		dummyButton3.hidden = false;
		// The line is first animated from the old linepos0, then linepos0 is read again while that
		// animation is running. The final positionFromTopRight call sets the line's position
		// directly.
		seprationLine.positionTo(0.2f, linepos0 + Vector3.right * chatBoxtab.width * 0.98f, Easing.Exponential.easeOut);
		linepos0 = seprationLine.localPosition;
		seprationLine.positionTo(0.2f, linepos0 + Vector3.right * chatBoxtab.width * 0.98f, Easing.Exponential.easeOut);
		seprationLine.positionFromTopRight(0.245f, 1.008f);
		if (SceneLoader.Device_Type == DeviceResolutionType.Iphone)
		{
			seprationLine.positionFromTopRight(0.245f, 1.013f);
		}
		if (InfoButton != null)
		{
			InfoButton.hidden = false;
			platoonSign.hidden = false;
			seprationLine.hidden = false;
		}
	}

	/// <summary>
	/// Shows the badge text when the panel is closed and hides it when the panel is open.
	/// </summary>
	public void show_alert()
	{
		if (!once)
		{
			alert_button.hidden = false;
		}
		if (once)
		{
			alert_button.hidden = true;
		}
	}

	/// <summary>
	/// Recomputes the unread badge on the chat button. Unread is inbox entries plus legion messages
	/// minus the two saved counters. Example: 5 inbox entries, 12 legion messages, platoon_count 10
	/// and inbox_count 3 give 4, so a badge reading "4" is built. At 100 or more, the badge is
	/// rebuilt with empty text. At zero or below, or while the panel is open, nothing changes.
	/// </summary>
	private void show_other_alert()
	{
		// alert_button1 is never assigned anywhere shown, so only the two list checks decide
		// whether the badge is recalculated.
		if (alert_button1 == null && dataForScroll != null && parseData.inbox != null)
		{
			if (parseData.inbox.Count + dataForScroll.Count - platoon_count - inbox_count > 0 && !once && parseData.inbox.Count + dataForScroll.Count - platoon_count - inbox_count < 100)
			{
				if (alert_buttonBg != null)
				{
					alert_buttonBg.destroy();
				}
				alert_buttonBg = null;
				// The badge sprite is destroyed and re-created on each update, rather than reused.
				// The text instance is cleared and re-created the same way.
				alert_buttonBg = commonToolkit.addSprite("Message alert icon.png", 0, 0);
				alert_buttonBg.parentUIObject = chatButton;
				alert_buttonBg.positionFromBottomRight(-0.23f, -0.23f);
				alert_button.clear();
				// The number is written on a text instance centred on the badge sprite, then
				// re-parented to the chat button so it moves with it.
				alert_button = text1.addTextInstance(string.Empty + (parseData.inbox.Count + dataForScroll.Count - platoon_count - inbox_count), 0f, 0f, 1f, 2);
				alert_button.color = GlobalScript.creamColor;
				alert_button.parentUIObject = alert_buttonBg;
				alert_button.positionCenter();
				alert_buttonBg.hidden = false;
				alert_button.parentUIObject = chatButton;
			}
			else if (parseData.inbox.Count + dataForScroll.Count - platoon_count - inbox_count >= 100 && !once)
			{
				// The 100-or-more case rebuilds the badge at a different anchor (bottom-left),
				// with a 0.6-scale text instance that has no text.
				if (alert_buttonBg != null)
				{
					alert_buttonBg.destroy();
				}
				alert_buttonBg = null;
				alert_buttonBg = commonToolkit.addSprite("Message alert icon.png", 0, 0);
				alert_buttonBg.parentUIObject = chatButton;
				alert_buttonBg.positionFromBottomLeft(0.75f, 0.3f);
				alert_button.clear();
				alert_button = text1.addTextInstance(string.Empty, 0f, 0f, 0.6f, 2);
				alert_button.color = GlobalScript.creamColor;
				alert_button.parentUIObject = alert_buttonBg;
				alert_button.positionCenter();
				alert_buttonBg.hidden = false;
				alert_button.parentUIObject = chatButton;
			}
		}
	}

	/// <summary>
	/// Callback for a legion chat reply. It walks the reply's "data" array from the last element to
	/// the first and turns each entry into a scrollContent. It measures the name and message with
	/// GUI style 9, adds their heights to totalHeightOfChat, and splits the message age into days,
	/// hours, minutes and seconds. Entries are appended only if they have a sender name and are not
	/// "Response" messages. It then updates the unread bookkeeping and refreshes the badge.
	/// </summary>
	public void add_newChatMessage()
	{
		locallist = (ArrayList)parseData.localMessage["data"];
		// Iterating backwards appends the reply's last element first, so dataForScroll holds the
		// reply in reverse order. OnGUI walks dataForScroll backwards again.
		for (int num = locallist.Count - 1; num >= 0; num--)
		{
			localhash = (Hashtable)locallist[num];
			scrollContent scrollContent = new scrollContent();
			// LabelInfo is assigned field by field below, so the name and message slots are reset
			// to default values first.
			scrollContent.name = default(LabelInfo);
			if (localhash.ContainsKey("sender_user_name"))
			{
				scrollContent.name.Label = localhash["sender_user_name"].ToString();
			}
			else
			{
				scrollContent.name.Label = string.Empty;
			}
			// Uses the same style (customStyles[9]) that OnGUI later draws these labels with. The
			// stored sizes therefore match what is rendered.
			scrollContent.name.height = guiSkin.customStyles[9].CalcSize(new GUIContent(scrollContent.name.Label)).y;
			scrollContent.name.width = guiSkin.customStyles[9].CalcSize(new GUIContent(scrollContent.name.Label)).x;
			totalHeightOfChat += scrollContent.name.height;
			scrollContent.message = default(LabelInfo);
			// message_type decides how the body is read. "client_msg" bodies are JSON carrying a
			// message id that is looked up in the system language, optionally prefixed by a tag.
			// "Response" bodies are JSON naming a message to remove. Any other type uses the body
			// as plain text.
			scrollContent.message.type = localhash["message_type"].ToString();
			if (scrollContent.message.type == "Request")
			{
				// Join requests reserve extra height for the Accept and Reject buttons: 40% of the
				// yellow button texture height, scaled by device_int.
				totalHeightOfChat += (float)yellowButton.height * 0.4f * device_int;
			}
			if (scrollContent.message.type == "client_msg")
			{
				Hashtable hashtable = MiniJsonExtensions.hashtableFromJson(localhash["message_body"].ToString());
				// A tag is used only when the message id is not "2". Id "2" is the client message
				// this class itself sends after accepting an inbox join request.
				if (hashtable.ContainsKey("tag") && hashtable["msg_id"].ToString() != "2")
				{
					scrollContent.message.Label = hashtable["tag"].ToString() + string.Empty + parseData.getMessageInLanguage(int.Parse(hashtable["msg_id"].ToString()), Application.systemLanguage.ToString(), string.Empty, string.Empty);
				}
				else
				{
					scrollContent.message.Label = parseData.getMessageInLanguage(int.Parse(hashtable["msg_id"].ToString()), Application.systemLanguage.ToString(), string.Empty, string.Empty);
				}
			}
			else if (scrollContent.message.type == "Response")
			{
				// A "Response" entry is not shown. Its msgNo is stored as serial_numberTodelete,
				// and OnGUI removes the legion entry with that serial number the next time the
				// legion list is drawn. Without "msg", the labels are blanked.
				Hashtable hashtable2 = MiniJsonExtensions.hashtableFromJson(localhash["message_body"].ToString());
				if (hashtable2.Contains("msg"))
				{
					scrollContent.message.Label = hashtable2["msg"].ToString();
				}
				else
				{
					scrollContent.message.Label = string.Empty;
					scrollContent.name.Label = string.Empty;
				}
				serial_numberTodelete = int.Parse(hashtable2["msgNo"].ToString());
			}
			else if (scrollContent.message.type != "Response")
			{
				scrollContent.message.Label = localhash["message_body"].ToString();
			}
			// Kept so the Accept and Reject buttons can name the requesting user.
			scrollContent.senderUserId = int.Parse(localhash["sender_user_id"].ToString());
			// Sets message.width and message.height for text wrapped to 75% of the panel width,
			// which is the column width OnGUI draws messages in.
			OFT.updateWidthHeight(scrollContent, guiSkin.customStyles[9], chatBoxtab.width * 0.75f);
			totalHeightOfChat += scrollContent.message.height;
			if (localhash.ContainsKey("message_time"))
			{
				// message_time is an age in seconds, split into whole units. Example: 93784 s
				// gives 1.0855 days, so day 1. The remaining 0.0855 day is 2.05 h, so 2 hours. The
				// remaining 0.05 h is 3.1 min, so 3 minutes. The seconds come out at about 4,
				// because float rounding can truncate them one lower.
				scrollContent.timeOfMsgDay = float.Parse(localhash["message_time"].ToString()) / 60f / 60f / 24f;
				scrollContent.timeOfMsgHrs = (scrollContent.timeOfMsgDay - (float)(int)scrollContent.timeOfMsgDay) * 24f;
				scrollContent.timeOfMsgMin = (scrollContent.timeOfMsgHrs - (float)(int)scrollContent.timeOfMsgHrs) * 60f;
				scrollContent.timeOfMsgSec = (int)((scrollContent.timeOfMsgMin - (float)(int)scrollContent.timeOfMsgMin) * 60f);
				scrollContent.timeOfMsgHrs = (int)scrollContent.timeOfMsgHrs;
				scrollContent.timeOfMsgMin = (int)scrollContent.timeOfMsgMin;
				scrollContent.timeOfMsgDay = (int)scrollContent.timeOfMsgDay;
			}
			scrollContent.serial_number = int.Parse(localhash["serial_number"].ToString());
			// statusOfMember is shown beside the sender's name. It is left empty for join
			// requests.
			if (scrollContent.message.type != "Request" && localhash.ContainsKey("status_in_legion"))
			{
				scrollContent.statusOfMember = localhash["status_in_legion"].ToString();
			}
			else
			{
				scrollContent.statusOfMember = string.Empty;
			}
			// PersonelProfile.Load_rank maps the rank string to a sprite name in the common
			// toolkit atlas. The UV rectangle of that sprite is stored so OnGUI can draw the rank
			// icon from the atlas texture.
			UITextureInfo uITextureInfo = commonToolkit.textureDetails[PersonelProfile.Load_rank(localhash["rank"].ToString())];
			scrollContent.message.rankRect = new Rect(uITextureInfo.uvRect.lowerLeftUV.x, uITextureInfo.uvRect.lowerLeftUV.y, uITextureInfo.uvRect.uvDimensions.x, uITextureInfo.uvRect.uvDimensions.y);
			if (scrollContent.message.type != "Response" && localhash.ContainsKey("sender_user_name"))
			{
				dataForScroll.Add(scrollContent);
			}
		}
		// dataForScroll[0] is the first entry appended in the first reply. A serial number that
		// differs from the saved one resets the seen count to zero, so the badge counts every
		// message as unread.
		if (platoon_last_serialno != dataForScroll[0].serial_number)
		{
			platoon_last_serialno = dataForScroll[0].serial_number;
			platoon_count = 0;
		}
		// While the panel is open, everything received counts as seen.
		if (once)
		{
			platoon_count = dataForScroll.Count;
		}
		show_other_alert();
	}

	/// <summary>
	/// Callback for a global chat reply, walked from the last element to the first like the legion
	/// reply. An entry carrying "blockTimer" means the player is muted: the number of seconds is
	/// stored and the loop stops. The first reply, before a room is known, supplies the room id and
	/// a starting serial from element 0 and requests again. Other entries with a sender name become
	/// scrollContent items, with an optional legion name and symbol line.
	/// </summary>
	public void add_newChatMessageGlobal()
	{
		globallist = (ArrayList)parseData.globlalMessage["data"];
		for (int num = globallist.Count - 1; num >= 0; num--)
		{
			globalhash = (Hashtable)globallist[num];
			// Once block_timmer is 0 or more, Update counts it down one second at a time and OnGUI
			// shows the muted notice instead of the global list.
			if (globalhash.ContainsKey("blockTimer"))
			{
				block_timmer = int.Parse(globalhash["blockTimer"].ToString());
				break;
			}
			// Element 0 is reached last in this loop, so any earlier elements are still converted
			// before the room is joined.
			if (chatroomId == 0 && num == 0)
			{
				chatroomId = int.Parse(globalhash["chat_room_id"].ToString());
				serialGlobalChatno = int.Parse(globalhash["serial_number"].ToString());
				show_message_global(serialGlobalChatno);
			}
			else if (globalhash.ContainsKey("sender_user_name"))
			{
				// Each item's name, legion line and message heights are added to
				// totalHeightOfChatGlobal. OnGUI uses that total to limit scrolling.
				scrollContent scrollContent = new scrollContent();
				scrollContent.name = default(LabelInfo);
				if (globalhash.ContainsKey("sender_user_name"))
				{
					scrollContent.name.Label = globalhash["sender_user_name"].ToString();
				}
				else
				{
					scrollContent.name.Label = string.Empty;
				}
				scrollContent.name.height = guiSkin.customStyles[9].CalcSize(new GUIContent(scrollContent.name.Label)).y;
				scrollContent.name.width = guiSkin.customStyles[9].CalcSize(new GUIContent(scrollContent.name.Label)).x;
				totalHeightOfChatGlobal += scrollContent.name.height;
				// Senders without an id keep the default 0. The report check in OnGUI compares
				// this value with the player's own user id.
				if (globalhash.ContainsKey("sender_user_id"))
				{
					scrollContent.senderUserId = int.Parse(globalhash["sender_user_id"].ToString());
				}
				scrollContent.message = default(LabelInfo);
				scrollContent.message.Label = globalhash["message_body"].ToString();
				OFT.updateWidthHeight(scrollContent, guiSkin.customStyles[9], chatBoxtab.width * 0.75f);
				totalHeightOfChatGlobal += scrollContent.message.height;
				if (globalhash.ContainsKey("message_time"))
				{
					scrollContent.timeOfMsgDay = float.Parse(globalhash["message_time"].ToString()) / 60f / 60f / 24f;
					scrollContent.timeOfMsgHrs = (scrollContent.timeOfMsgDay - (float)(int)scrollContent.timeOfMsgDay) * 24f;
					scrollContent.timeOfMsgMin = (scrollContent.timeOfMsgHrs - (float)(int)scrollContent.timeOfMsgHrs) * 60f;
					scrollContent.timeOfMsgSec = (int)((scrollContent.timeOfMsgMin - (float)(int)scrollContent.timeOfMsgMin) * 60f);
					scrollContent.timeOfMsgHrs = (int)scrollContent.timeOfMsgHrs;
					scrollContent.timeOfMsgMin = (int)scrollContent.timeOfMsgMin;
					scrollContent.timeOfMsgDay = (int)scrollContent.timeOfMsgDay;
				}
				// The rank icon UV rectangle is taken from the common atlas, and the legion symbol
				// UV rectangle (below) from the legion symbol atlas. OnGUI draws each from its own
				// texture.
				UITextureInfo uITextureInfo = commonToolkit.textureDetails[PersonelProfile.Load_rank(globalhash["rank"].ToString())];
				scrollContent.message.rankRect = new Rect(uITextureInfo.uvRect.lowerLeftUV.x, uITextureInfo.uvRect.lowerLeftUV.y, uITextureInfo.uvRect.uvDimensions.x, uITextureInfo.uvRect.uvDimensions.y);
				if (globalhash.ContainsKey("legion_name"))
				{
					scrollContent.platoonName.Label = globalhash["legion_name"].ToString();
					scrollContent.platoonName.height = guiSkin.customStyles[9].CalcSize(new GUIContent(scrollContent.platoonName.Label)).y;
					scrollContent.platoonName.width = guiSkin.customStyles[9].CalcSize(new GUIContent(scrollContent.platoonName.Label)).x;
					totalHeightOfChatGlobal += scrollContent.platoonName.height;
					UITextureInfo uITextureInfo2 = platoonsymbolkit.textureDetails[globalhash["legion_symbol"].ToString()];
					scrollContent.platoonName.rankRect = new Rect(uITextureInfo2.uvRect.lowerLeftUV.x, uITextureInfo2.uvRect.lowerLeftUV.y, uITextureInfo2.uvRect.uvDimensions.x, uITextureInfo2.uvRect.uvDimensions.y);
				}
				else
				{
					// Without a legion, the legion line has zero size and an empty UV rectangle.
					// OnGUI then uses no extra offset (num4 = 0) for that row.
					scrollContent.platoonName.Label = string.Empty;
					scrollContent.platoonName.height = 0f;
					scrollContent.platoonName.width = 0f;
					totalHeightOfChatGlobal += scrollContent.platoonName.height;
					scrollContent.platoonName.rankRect = new Rect(0f, 0f, 0f, 0f);
				}
				dataForScrollGlobal.Add(scrollContent);
			}
		}
	}

	/// <summary>
	/// Runs when the closing slide ends, so the close button disappears only after the panel is off
	/// screen.
	/// </summary>
	private void WindowAnimCompleted()
	{
		Debug.Log("..Hiding Chat Btn...on Anim Complete");
		crossBtn.hidden = true;
	}

	/// <summary>
	/// Single touch handler for every button, dispatched on the button's Name. "chat" opens the
	/// panel. "backbutton" closes it. "DB1", "DB2" and "DBinbox" switch between the legion, global
	/// and inbox tabs. "DB3" opens the native keyboard. "send" posts the draft. "info" opens the
	/// legion profile screen. The info check sits outside the else-if chain, so it runs for any
	/// sender whose name matches.
	/// </summary>
	public void onTouchUpInsideButton(UIButton sender)
	{
		// Opening is ignored while the panel is already open. once is set before anything else,
		// and OnGUI and Update use it as the open flag.
		if (sender.Name == "chat" && !once)
		{
			once = true;
			crossBtn.hidden = false;
			parseData.load_myData_personal();
			// When the parser refuses chat clicks, destroy_number is set to 5, which makes OnGUI
			// skip drawing and Update stop early. Only an inbox fetch is made. The panel does not
			// slide in on this path.
			if (!parseData.canClickonChatButton)
			{
				LeaderBoardParsing.destroy_number = 5;
				show_message_Inbox();
			}
			else
			{
				// Selects the legion tab by simulating a DB1 touch, then slides every panel
				// element 98% of the panel width to the right of its closed position.
				onTouchUpInsideButton(dummyButton1);
				if (alert_buttonBg != null)
				{
					alert_button.hidden = true;
					alert_buttonBg.hidden = true;
				}
				once = true;
				chatBoxtab.positionTo(0.2f, boxtabpos0 + Vector3.right * chatBoxtab.width * 0.98f, Easing.Exponential.easeOut);
				chattabBackGround.positionTo(0.2f, backgroundpos0 + Vector3.right * chatBoxtab.width * 0.98f, Easing.Exponential.easeOut);
				// While the inbox tab is active, the input box stays at its closed position,
				// because the inbox has no text entry.
				if (!InboxClicked)
				{
					chatBox.positionTo(0.2f, chatboxpos0 + Vector3.right * chatBoxtab.width * 0.98f, Easing.Exponential.easeOut);
					chatTab.positionTo(0.2f, chattabpos0 + Vector3.right * chatBoxtab.width * 0.98f, Easing.Exponential.easeOut);
				}
				if (seprationLine != null)
				{
					seprationLine.positionTo(0.2f, linepos0 + Vector3.right * chatBoxtab.width * 0.98f, Easing.Exponential.easeOut);
				}
				// A player who has a loaded profile but no legion header gets the header-less
				// layout straight away.
				if (InfoButton == null && personalInfoLOaded)
				{
					Hide_data();
				}
				// Opening the panel counts all current legion messages as seen, and the badge is
				// recomputed after that.
				if (dataForScroll != null && dataForScroll.Count > 0)
				{
					platoon_count = dataForScroll.Count;
				}
				show_other_alert();
			}
		}
		else if (sender.Name == "backbutton")
		{
			// The closing slide is kept so WindowAnimCompleted can hide the close button when the
			// slide finishes. The other elements return to the closed positions stored in Start.
			closingChat = chatBoxtab.positionTo(0.2f, boxtabpos0, Easing.Exponential.easeOut);
			closingChat.onComplete += WindowAnimCompleted;
			once = false;
			chattabBackGround.positionTo(0.2f, backgroundpos0, Easing.Exponential.easeOut);
			if (!InboxClicked)
			{
				chatBox.positionTo(0.2f, chatboxpos0, Easing.Exponential.easeOut);
				chatTab.positionTo(0.2f, chattabpos0, Easing.Exponential.easeOut);
			}
			if (seprationLine != null)
			{
				seprationLine.positionTo(0.2f, linepos0, Easing.Exponential.easeOut);
			}
		}
		else if (sender.Name == "DB1")
		{
			// The tab switch acts only if the legion tab is currently unselected, so tapping the
			// active tab does nothing.
			if (!chatTabUnselected1.hidden)
			{
				chatTabUnselected2.positionFromBottomLeft(buttonPos, chatTabselected1.width / chatBoxtab.width + 0.02f);
				// Coming from the inbox with a legion restores the input box and header. Without a
				// legion, the header-less layout is applied. show_platoonData then places the
				// separator to match.
				if (InboxClicked && InfoButton != null)
				{
					show_data();
				}
				else if (InfoButton == null)
				{
					Hide_data();
				}
				show_platoonData();
				// The input line shows the legion draft. Each tab keeps its own draft, in
				// platoon_string and global_string.
				display_text = platoon_string;
				InboxClicked = false;
				chatTabselected1.hidden = false;
				chatTabUnselected1.hidden = true;
				chatTabUnselected2.hidden = false;
				chatTabselected2.hidden = true;
				chatTabselected3.hidden = true;
				chatTabUnselected3.hidden = false;
				// Resets scrolling to the top, because each tab has a different content height.
				scrollHeight = 0f;
				// Captions are destroyed and re-created so the selected tab's caption uses the
				// larger 1.2 × adjustmentFactor scale. Each is re-parented to the panel after
				// centring. This branch offsets captions for three device factors.
				global_text.clear();
				global_text = text1.addTextInstance("GLOBAL", 0f, 0f, 1f, 0);
				global_text.color = GlobalScript.creamColor;
				global_text.parentUIObject = chatTabUnselected2;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p")
				{
					global_text.positionFromCenter(-0.02f, 0f);
					global_text.scale = _scale115f;
				}
				else
				{
					global_text.positionCenter();
				}
				global_text.parentUIObject = chatBoxtab;
				platoon_text.clear();
				platoon_text = text1.addTextInstance("LEGION", 0f, 0f, 1.2f * adjustmentFactor, 0);
				platoon_text.color = GlobalScript.creamColor;
				platoon_text.parentUIObject = chatTabselected1;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p")
				{
					platoon_text.positionFromCenter(0.02f, 0f);
					platoon_text.scale = _scale115f;
				}
				else
				{
					platoon_text.positionCenter();
				}
				platoon_text.parentUIObject = chatBoxtab;
				inbox_text.clear();
				inbox_text = text1.addTextInstance("INBOX", 0f, 0f, 1f, 0);
				inbox_text.color = GlobalScript.creamColor;
				inbox_text.parentUIObject = chatTabUnselected3;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p")
				{
					inbox_text.positionFromCenter(-0.02f, 0f);
					inbox_text.scale = _scale115f;
				}
				else
				{
					inbox_text.positionCenter();
				}
				inbox_text.parentUIObject = chatBoxtab;
			}
		}
		else if (sender.Name == "DB2")
		{
			if (!chatTabUnselected2.hidden)
			{
				chatTabUnselected2.positionFromBottomLeft(buttonPos, chatTabselected1.width / chatBoxtab.width + 0.02f);
				// The global tab always shows the input box unless the previous state had it
				// visible with a legion header. Switching from the inbox, or playing without a
				// legion, brings it back.
				if (InboxClicked || InfoButton == null)
				{
					show_data();
				}
				// The global tab never shows the legion header, so the separator moves up to
				// 0.185.
				hide_platoonData();
				display_text = global_string;
				InboxClicked = false;
				chatTabselected2.hidden = false;
				chatTabUnselected2.hidden = true;
				chatTabUnselected1.hidden = false;
				chatTabselected1.hidden = true;
				chatTabselected3.hidden = true;
				chatTabUnselected3.hidden = false;
				scrollHeight = 0f;
				global_text.clear();
				global_text = text1.addTextInstance("GLOBAL", 0f, 0f, 1.2f * adjustmentFactor, 0);
				global_text.color = GlobalScript.creamColor;
				global_text.parentUIObject = chatTabselected2;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p")
				{
					global_text.positionFromCenter(0.02f, 0f);
					global_text.scale = _scale115f;
				}
				else
				{
					global_text.positionCenter();
				}
				global_text.parentUIObject = chatBoxtab;
				platoon_text.clear();
				platoon_text = text1.addTextInstance("LEGION", 0f, 0f, 1f, 0);
				platoon_text.color = GlobalScript.creamColor;
				platoon_text.parentUIObject = chatTabUnselected1;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p")
				{
					platoon_text.positionFromCenter(-0.02f, 0f);
					platoon_text.scale = _scale115f;
				}
				else
				{
					platoon_text.positionCenter();
				}
				platoon_text.parentUIObject = chatBoxtab;
				inbox_text.clear();
				inbox_text = text1.addTextInstance("INBOX", 0f, 0f, 1f, 0);
				inbox_text.color = GlobalScript.creamColor;
				inbox_text.parentUIObject = chatTabUnselected3;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p")
				{
					inbox_text.positionFromCenter(-0.02f, 0f);
					inbox_text.scale = _scale115f;
				}
				else
				{
					inbox_text.positionCenter();
				}
				inbox_text.parentUIObject = chatBoxtab;
			}
		}
		else if (sender.Name == "DB3" && once)
		{
			Debug.Log("chat button pressed");
			// A new keyboard opens only if none exists or the current one is no longer visible.
			// The draft of the selected tab is appended to the new keyboard, so editing continues
			// where it stopped.
			if (keyboard == null || !TouchScreenKeyboard.visible)
			{
				TouchScreenKeyboard.hideInput = false;
				keyboard = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default, false, false, false, false, "Message");
				Debug.Log(">> Kb NUll Chat<<");
				if (platoon_string != string.Empty && !chatTabselected1.hidden)
				{
					keyboard.text += platoon_string;
				}
				else if (global_string != string.Empty && !chatTabselected2.hidden)
				{
					keyboard.text += global_string;
				}
			}
			else
			{
				Debug.Log(">> Kb NOT NUll Chat<<");
			}
		}
		else if (sender.Name == "DBinbox")
		{
			if (!chatTabUnselected3.hidden)
			{
				// InboxClicked is the flag OnGUI checks to draw the inbox. The input box is hidden
				// because the inbox has no text entry.
				InboxClicked = true;
				Hide_data();
				// The global tab sprite is moved using the unselected legion sprite's width,
				// because the legion tab is unselected while the inbox is showing.
				chatTabUnselected2.positionFromBottomLeft(buttonPos, chatTabUnselected1.width / chatBoxtab.width + 0.02f);
				scrollHeight = 0f;
				chatTabselected1.hidden = true;
				chatTabUnselected1.hidden = false;
				chatTabUnselected2.hidden = false;
				chatTabselected2.hidden = true;
				chatTabselected3.hidden = false;
				chatTabUnselected3.hidden = true;
				global_text.clear();
				global_text = text1.addTextInstance("GLOBAL", 0f, 0f, 1f, 0);
				global_text.color = GlobalScript.creamColor;
				global_text.parentUIObject = chatTabUnselected2;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p")
				{
					global_text.positionFromCenter(-0.02f, 0f);
					global_text.scale = _scale115f;
				}
				else
				{
					global_text.positionCenter();
				}
				global_text.parentUIObject = chatBoxtab;
				platoon_text.clear();
				platoon_text = text1.addTextInstance("LEGION", 0f, 0f, 1f, 0);
				platoon_text.color = GlobalScript.creamColor;
				platoon_text.parentUIObject = chatTabUnselected1;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p")
				{
					platoon_text.positionFromCenter(-0.02f, 0f);
					platoon_text.scale = _scale115f;
				}
				else
				{
					platoon_text.positionCenter();
				}
				platoon_text.parentUIObject = chatBoxtab;
				inbox_text.clear();
				inbox_text = text1.addTextInstance("INBOX", 0f, 0f, 1.2f * adjustmentFactor, 0);
				inbox_text.color = GlobalScript.creamColor;
				inbox_text.parentUIObject = chatTabselected3;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p")
				{
					inbox_text.positionFromCenter(0.02f, 0f);
					inbox_text.scale = _scale115f;
				}
				else
				{
					inbox_text.positionCenter();
				}
				inbox_text.parentUIObject = chatBoxtab;
				// Viewing the inbox counts every inbox message the parser reports as seen.
				if (parseData.inbox != null && parseData.inboxMsgCount > 0)
				{
					inbox_count = parseData.inboxMsgCount;
				}
				UnityEngine.Debug.Log(">> inboxMsgCount: " + parseData.inboxMsgCount + " inbox_count: " + inbox_count);
			}
		}
		else if (sender.Name == "send" && !sendOnce)
		{
			// sendOnce blocks repeated sends from double taps or from Update resending after
			// keyboard.done. It is cleared on a successful send or an empty draft. The muted and
			// legion-id checks below do not clear it.
			sendOnce = true;
			// The message text is taken from the selected tab's draft, and that draft is cleared.
			// If the legion draft is empty, the visible input line is used instead.
			if (!chatTabselected1.hidden)
			{
				if (platoon_string.CompareTo(string.Empty) == 0)
				{
					platoon_string = display_text;
				}
				stringToEdit = platoon_string;
				platoon_string = string.Empty;
			}
			else if (!chatTabselected2.hidden)
			{
				stringToEdit = global_string;
				global_string = string.Empty;
			}
			// The keyboard is closed and released so OnGUI stops copying its text back into the
			// draft.
			if (keyboard != null)
			{
				keyboard.active = false;
				keyboard = null;
			}
			Hashtable hashtable = (Hashtable)parseData.myPersonalProfile["data"];
			Hashtable hashtable2 = (Hashtable)hashtable["legion"];
			// Removes each filter word substring wherever it appears, with exact, case-sensitive
			// matching. If the message contains a double quote, a backslash or an apostrophe,
			// every pass hits the continue, so no word is removed. Example: "you suck" becomes
			// "you ".
			for (int num = 0; num < filterword.Length; num++)
			{
				if (stringToEdit.Contains("\"") || stringToEdit.Contains("\\") || stringToEdit.Contains("'"))
				{
					continue;
				}
				if (stringToEdit.Contains(filterword[num]))
				{
					stringToEdit = stringToEdit.Replace(filterword[num], string.Empty);
				}
			}
			// Whitespace-only text is not sent and only resets the guard.
			if (stringToEdit.Trim() != string.Empty)
			{
				if (!chatTabselected1.hidden)
				{
					// The legion message is sent as JSON with sender id, name, type "Text" and the
					// body. platoon_count is raised by one so the sender's own message does not
					// count as unread when it comes back.
					if (hashtable2["id"].ToString() != string.Empty)
					{
						myDic.Clear();
						myDic.Add("sender_user_id", hashtable["userId"].ToString());
						myDic.Add("sender_user_name", hashtable["name"].ToString());
						myDic.Add("message_type", "Text");
						myDic.Add("message_body", stringToEdit);
						// MiniJSON encodes the dictionary, so the filtered body is escaped by the
						// encoder rather than by hand.
						string message = MiniJSON.jsonEncode(myDic);
						parseData.setLegionChat(message);
						scrollHeight = 0f;
						stringToEdit = string.Empty;
						display_text = string.Empty;
						sendOnce = false;
						platoon_count++;
					}
				}
				else if (block_timmer < 0f)
				{
					// Global messages can be sent only while block_timmer is negative, which means
					// not muted. The payload has no message_type, unlike legion messages.
					myDic.Clear();
					myDic.Add("sender_user_id", hashtable["userId"].ToString());
					myDic.Add("sender_user_name", hashtable["name"].ToString());
					myDic.Add("message_body", stringToEdit);
					string message2 = MiniJSON.jsonEncode(myDic);
					parseData.setGlobalChat(message2);
					scrollHeight = 0f;
					stringToEdit = string.Empty;
					display_text = string.Empty;
					sendOnce = false;
				}
			}
			else if (stringToEdit.Trim() == string.Empty)
			{
				sendOnce = false;
			}
		}
		// Opens the legion profile screen. The loading indicator is shown, whichever of the
		// equipment, squad or map screens is present is hidden, and the ShowProfile prefab is
		// created with tab 1 selected. forceClose is then set, and while it is set Update hides
		// the chat button and does nothing else. Everything slides back to its closed position.
		if (sender.Name == "info")
		{
			LeaderBoardParsing.show_loading_icon = true;
			if (EquippedGuns.instance != null)
			{
				EquippedGuns.instance.hideGameObject(true, false);
			}
			if (SquadSelectionScript.instance != null)
			{
				SquadSelectionScript.instance.hideGameObject(true);
			}
			if (MapSelectionLanlerio.instance != null)
			{
				MapSelectionLanlerio.instance.hideGameObject(true);
			}
			GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("ShowProfile")) as GameObject;
			gameObject.GetComponent<muNewProfile>().selected = 1;
			forceClose = true;
			chatButton.positionTo(0.2f, chatbuttonpos0, Easing.Exponential.easeOut);
			chatBoxtab.positionTo(0.2f, boxtabpos0, Easing.Exponential.easeOut);
			crossBtn.hidden = true;
			chatBox.positionTo(0.2f, chatboxpos0, Easing.Exponential.easeOut);
			chatTab.positionTo(0.2f, chattabpos0, Easing.Exponential.easeOut);
			seprationLine.positionTo(0.2f, linepos0, Easing.Exponential.easeOut);
			chattabBackGround.positionTo(0.2f, backgroundpos0, Easing.Exponential.easeOut);
		}
	}

	/// <summary>
	/// Requests legion chat newer than the first entry of the last reply, or from serial 0 before
	/// anything has been received. The serial number comes from the raw reply, not from
	/// dataForScroll.
	/// </summary>
	private void show_message_local()
	{
		if (dataForScroll != null && dataForScroll.Count > 0)
		{
			locallist = (ArrayList)parseData.localMessage["data"];
			localhash = (Hashtable)locallist[0];
			parseData.getLegionChat(int.Parse(localhash["serial_number"].ToString()));
		}
		else if (dataForScroll != null && dataForScroll.Count == 0)
		{
			parseData.getLegionChat(0);
		}
	}

	/// <summary>
	/// Requests global chat for the current room. It continues from the first entry of the last
	/// reply when that entry is a normal message no older than serialGlobalChatno. Otherwise it
	/// uses the stored starting serial if there is one. With no data and no room, it asks for room
	/// "0" from serial 0, and that reply assigns the room in add_newChatMessageGlobal.
	/// </summary>
	private void show_message_global(int serialNo = 0)
	{
		if (dataForScrollGlobal != null && dataForScrollGlobal.Count > 0)
		{
			globallist = (ArrayList)parseData.globlalMessage["data"];
			globalhash = (Hashtable)globallist[0];
			if (!globalhash.ContainsKey("chat_room_id") && serialGlobalChatno <= int.Parse(globalhash["serial_number"].ToString()))
			{
				parseData.getGlobalChat(int.Parse(globalhash["serial_number"].ToString()), string.Empty + chatroomId);
			}
		}
		else if (serialGlobalChatno != 0)
		{
			parseData.getGlobalChat(serialGlobalChatno, string.Empty + chatroomId);
		}
		else if (dataForScrollGlobal != null && dataForScrollGlobal.Count == 0 && chatroomId == 0)
		{
			parseData.getGlobalChat(0, "0");
		}
	}

	private void show_message_Inbox()
	{
		// oneCall is static and set here, so every instance's retry branches at the end of Update
		// stop firing once any inbox request has been made.
		oneCall = true;
		// Continues from the serial number of the last inbox entry. With an empty inbox it falls
		// back to inbox_count, which holds the serial saved by OnDestroy or the parser's message
		// count.
		if (parseData.inbox != null && parseData.inbox.Count > 0)
		{
			UnityEngine.Debug.Log(">> 2_serial number sent is " + int.Parse(parseData.inbox[parseData.inbox.Count - 1].serial_number));
			parseData.getInBoxMessages(int.Parse(parseData.inbox[parseData.inbox.Count - 1].serial_number));
		}
		else if (parseData.inbox == null || parseData.inbox.Count <= 0)
		{
			Debug.Log(">> C3 show_message_Inbox <<" + parseData.inbox + " & inbox_count: " + inbox_count);
			parseData.getInBoxMessages(inbox_count);
		}
		else
		{
			Debug.Log(">> ELSE CASE show_message_Inbox <<");
		}
		// Recomputes the badge straight away from whatever inbox data is already loaded.
		show_other_alert();
	}

	/// <summary>
	/// Prepares the report pop-up drawn in the global tab. arrowrect is the UV rectangle of the
	/// arrow in the common atlas. OnGUI also uses that rectangle's x and y as the position of the
	/// REPORT button inside its group. The transparent sprite and the hidden button supply sizes
	/// only.
	/// </summary>
	private void loadDetailsofPerson()
	{
		UISprite uISprite = Toolkit1.addSprite("Swap button.png", 0, 0);
		uISprite.color = new Color(1f, 1f, 1f, 0f);
		arrowInfo = commonToolkit.textureDetails["Arrow 2.png"];
		arrowrect = new Rect(arrowInfo.uvRect.lowerLeftUV.x, arrowInfo.uvRect.lowerLeftUV.y, arrowInfo.uvRect.uvDimensions.x, arrowInfo.uvRect.uvDimensions.y);
		arrow = commonToolkit.addSprite("Arrow 2.png", 0, 0);
		arrow.hidden = true;
		yellowButton1 = UIButton.create(Toolkit1, "Swap button.png", "Swap button.png", 0, 0, -1);
		buttonrect = new Rect(yellowButton1.uvFrame.lowerLeftUV.x, yellowButton1.uvFrame.lowerLeftUV.y, yellowButton1.uvFrame.uvDimensions.x, yellowButton1.uvFrame.uvDimensions.y);
		yellowButton1.hidden = true;
	}

	private void buttonAction(UIButton sender)
	{
	}

	/// <summary>
	/// Fling scrolling after a drag is released. Each frame adds diff × deltaTime to scrollHeight
	/// and multiplies diff by decelerationSpeed (0.8), for 1.5 s of real time or until a new touch
	/// clears running. Example: 500 px/s at 60 fps moves about 8.3, 6.7, 5.3 … pixels, adding up to
	/// about 42 pixels in total.
	/// </summary>
	private IEnumerator stable(float diff)
	{
		float duration = 1.5f;
		running = true;
		float startTime = Time.realtimeSinceStartup;
		while (running)
		{
			float deltaMovement = diff * Time.deltaTime;
			float currentTime = Time.realtimeSinceStartup;
			scrollHeight += deltaMovement;
			diff *= decelerationSpeed;
			// Uses realtimeSinceStartup, so the 1.5 s limit holds even when the game's time scale
			// changes.
			if (startTime + duration <= currentTime)
			{
				running = false;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Draws the open panel's contents every GUI event. First the input line with its blinking
	/// cursor, and the legion name in the header. Then exactly one body: the legion list (or "Join
	/// a Legion"), the global list with its report pop-up and footers, the muted notice, or the
	/// inbox. Each list is laid out by walking its items from last to first while adding up row
	/// heights, and the total it finds limits scrolling on the next frame.
	/// </summary>
	private void OnGUI()
	{
		if (parseData != null)
		{
			// The loader is hidden while the toolkit is using outside touch control. A closed
			// panel forces hideloader to false and draws nothing.
			parseData.hideloader = Toolkit1.useOutsideTouchControl;
		}
		if (!once)
		{
			parseData.hideloader = false;
			return;
		}
		// depth was copied from the UI component's drawDepth in Start, so this GUI draws at that
		// layer.
		GUI.depth = depth;
		// destroy_number 5 is set when chat clicks are refused, and nothing is drawn in that
		// state. The legion table is read from the profile's "data" entry, and every branch below
		// depends on it.
		if (LeaderBoardParsing.destroy_number != 5 && parseData.myPersonalProfile != null)
		{
			Hashtable hashtable = (Hashtable)parseData.myPersonalProfile["data"];
			Hashtable hashtable2 = (Hashtable)hashtable["legion"];
			GUI.skin = guiSkin;
			if (!InboxClicked)
			{
				GUI.color = Color.black;
				if (canTakeInput)
				{
					// The blink timer moves only on Repaint events, because OnGUI runs several
					// times per frame. The cursor string is empty for the first second of each
					// two-second cycle and "l" for the second.
					if (Event.current.type == EventType.Repaint)
						blink_count += Time.deltaTime;
					if (blink_count >= 2f)
					{
						blink_count = 0f;
						blink_coursr = string.Empty;
					}
					else if (blink_count > 1f)
					{
						blink_coursr = "l";
					}
					if (keyboard != null)
					{
						// Caps the keyboard text at 100 characters.
						if (keyboard.text.Length > 100)
						{
							keyboard.text = keyboard.text.Remove(100);
						}
						if (!chatTabselected1.hidden && !InboxClicked)
						{
							// An empty keyboard is refilled from a draft longer than one
							// character, so reopening the keyboard does not lose the draft. The
							// keyboard text then becomes the draft and the visible line.
							if (keyboard.text == string.Empty && platoon_string.Length > 1)
							{
								keyboard.text = platoon_string;
							}
							platoon_string = keyboard.text;
							display_text = keyboard.text;
						}
						else
						{
							if (keyboard.text == string.Empty && global_string.Length > 1)
							{
								keyboard.text = global_string;
							}
							global_string = keyboard.text;
							display_text = keyboard.text;
						}
						// The width is measured on a copy in which each space is replaced by a
						// dot. Past 67.5% of the input box width the style aligns right, so the
						// end of a long draft stays visible.
						string text = display_text;
						if (text.Contains(" "))
						{
							text = text.Replace(" ", ".");
						}
						if (guiSkin.customStyles[15].CalcSize(new GUIContent(text)).x > (float)(int)(chatBox.width * 0.675f))
						{
							guiSkin.customStyles[15].alignment = TextAnchor.MiddleRight;
						}
						else
						{
							guiSkin.customStyles[15].alignment = TextAnchor.MiddleLeft;
						}
						// When the draft contains a double space and ends in a space, the
						// displayed copy is trimmed and given a trailing dot, once per occurrence.
						// dotDisplay stops this from repeating until the text ends with something
						// else. Example: "hi  " is shown as "hi.".
						if (display_text.Contains("  ") && !display_text.EndsWith(".") && display_text.EndsWith(" ") && !dotDisplay)
						{
							dotDisplay = true;
							display_text = display_text.Trim();
							display_text = display_text.Insert(display_text.Length, ".");
						}
						else if (!display_text.EndsWith(".") && !display_text.EndsWith(" "))
						{
							dotDisplay = false;
						}
						// The group is placed over the input box in GUI coordinates. GUI y grows
						// downward while toolkit positions grow upward, which is why y is negated
						// here and in the other groups.
						GUI.BeginGroup(new Rect(chatBox.position.x + 23f * device_int, (0f - chatBox.position.y) + 3f * device_int, chatBox.width * 0.65f, chatBox.height * 0.85f));
						OFT.Label(new Rect(-0.05f + adjustingFactorForNewRes, 7 * Screen.width / 2048, chatBox.width * 0.695f, chatBox.height * 0.85f), display_text, guiSkin.customStyles[15]);
						Debug.Log(">>text: " + display_text);
						GUI.color = Color.blue;
						// The cursor is placed at the measured width of the full display text,
						// just after the last character.
						OFT.Label(new Rect(guiSkin.customStyles[15].CalcSize(new GUIContent(display_text)).x, 7 * Screen.width / 2048, chatBox.width * 0.695f, chatBox.height * 0.95f), blink_coursr, guiSkin.customStyles[16]);
						GUI.color = Color.white;
						GUI.EndGroup();
					}
					else
					{
						// Without a keyboard, the last display text is drawn without a cursor in a
						// slightly wider group.
						GUI.BeginGroup(new Rect(chatBox.position.x + 23f * device_int, (0f - chatBox.position.y) + 3f * device_int, chatBox.width * 0.68f, chatBox.height * 0.85f));
						OFT.Label(new Rect(0f, 7 * Screen.width / 2048, chatBox.width * 0.68f, chatBox.height * 0.85f), display_text, guiSkin.customStyles[15]);
						GUI.EndGroup();
					}
				}
				// Legion names under 10 characters use header style 1 across the panel. Longer
				// names use style 14, shifted right by half the info button's width.
				GUI.color = new Color(1f, 0.7058824f, 0f);
				if (InfoButton != null && platoonSign != null && !platoonSign.hidden && hashtable2 != null && hashtable2.Contains("name"))
				{
					if (hashtable2["name"].ToString().Length < 10)
					{
						OFT.Label(new Rect(chatBoxtab.position.x, 0f - InfoButton.position.y, chatBoxtab.width * 0.98f, InfoButton.height), hashtable2["name"].ToString(), guiSkin.customStyles[1]);
					}
					else
					{
						OFT.Label(new Rect(chatBoxtab.position.x + InfoButton.width / 2f, 0f - InfoButton.position.y, chatBoxtab.width * 0.93f, InfoButton.height), hashtable2["name"].ToString(), guiSkin.customStyles[14]);
					}
					GUI.color = GlobalScript.creamColor;
				}
			}
			// Every frame the header is kept in step with the profile. A lost legion hides it
			// while it is showing, and a legion that now exists shows it while it is hidden. Both
			// apply only on the legion tab.
			if (!hashtable2.Contains("name") || hashtable2["id"].ToString() == "0")
			{
				if (!InboxClicked && !chatTabselected1.hidden && InfoButton != null && !InfoButton.hidden)
				{
					Hide_data();
				}
			}
			if (hashtable2.Contains("name") && hashtable2["id"].ToString() != "0" && !chatTabselected1.hidden && !InboxClicked && InfoButton != null && InfoButton.hidden)
			{
				show_data();
			}
			// Legion tab body. It is drawn only for players whose profile shows a legion id other
			// than "0" together with a name.
			if (!chatTabselected1.hidden && !InboxClicked && parseData.myPersonalProfile != null)
			{
				if (hashtable2["id"].ToString() != "0" && hashtable2.Contains("name"))
				{
					GUI.BeginGroup(new Rect(chatBoxtab.position.x, 0f - chatBoxtab.position.y + chatBoxtab.height * 0.19f, chatBoxtab.width * 0.98f, chatBoxtab.height * 0.75f));
					// scrollHeight is 0 or negative, and it is clamped so the list cannot scroll
					// past its top or bottom. Example: a 600-pixel panel has a 420-pixel view.
					// With totalHeightOfChat at 1000, scrollHeight stays within −580 to 0. Content
					// shorter than the view is pinned at 0.
					if (scrollHeight > 0f || totalHeightOfChat < chatBoxtab.height * 0.7f)
					{
						scrollHeight = 0f;
					}
					else if (0f - scrollHeight > totalHeightOfChat - chatBoxtab.height * 0.7f && totalHeightOfChat > chatBoxtab.height * 0.7f)
					{
						scrollHeight = 0f - (totalHeightOfChat - chatBoxtab.height * 0.7f);
					}
					// num holds the extra height of messages already drawn. Each row also gets a
					// fixed 30 × device_int step per position, so a row's top is num + 30 ×
					// device_int × rowIndex + scrollHeight.
					float num = 0f;
					Debug.Log(">> GC MSGS: " + dataForScroll.Count);
					if (dataForScroll != null)
					{
						// Walking from the highest index down puts the first appended entry at the
						// bottom of the panel.
						for (int num2 = dataForScroll.Count - 1; num2 >= 0; num2--)
						{
							// Ordinary messages: any type except "Request" and "Response", with a
							// non-empty sender name.
							if (dataForScroll[num2].message.type != "Request" && dataForScroll[num2].name.Label != string.Empty && dataForScroll[num2].message.type != "Response")
							{
								// Removes the entry named by the last "Response" message and ends
								// this pass, because the list has just changed. The rest is drawn
								// on the next GUI call.
								if (dataForScroll[num2].serial_number == serial_numberTodelete && serial_numberTodelete != 0)
								{
									dataForScroll.Remove(dataForScroll[num2]);
									break;
								}
								GUI.color = new Color(1f, 0.7058824f, 0f);
								// Name (orange) and message (cream) sit in the column starting at
								// 12% of the panel width. The message is 28 × device_int below the
								// name, and the rank icon is at 5.2%.
								OFT.Label(new Rect(chatBoxtab.width * 0.12f, num - font_margin + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + scrollHeight, chatBoxtab.width * 0.75f, dataForScroll[num2].name.height), dataForScroll[num2].name.Label, guiSkin.customStyles[9]);
								GUI.color = GlobalScript.creamColor;
								OFT.Label(new Rect(chatBoxtab.width * 0.12f, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) - font_margin + 28f * device_int + scrollHeight, chatBoxtab.width * 0.75f, dataForScroll[num2].message.height), dataForScroll[num2].message.Label, guiSkin.customStyles[9]);
								GUI.DrawTextureWithTexCoords(new Rect(chatBoxtab.width * 0.052f, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + scrollHeight, rankImage.width, rankImage.height), rank_image, dataForScroll[num2].message.rankRect);
								GUI.Label(new Rect(chatBoxtab.width * 0.68f * _timeFactor, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + scrollHeight + 2f * device_int, 135f * device_int * ipad_3, 30f), dataForScroll[num2].statusOfMember, guiSkin.customStyles[10]);
                                // The timestamp style is changed in the shared skin during
                                // drawing, so every later label using style 10 is affected as
                                // well.
                                if (SceneLoader.DEVICEFACTOR.Equals("_iphone6"))
                                {
                                    guiSkin.customStyles[10].fontSize = 22;
                                    guiSkin.customStyles[10].contentOffset = new Vector2(-60f, -2f);
                                }
                                if (Screen.width == 960 || Screen.width == 1024)
                                {
                                    if (SceneLoader.DEVICEFACTOR.Equals("_iphone5"))
                                    {
                                        guiSkin.customStyles[10].contentOffset = new Vector2(-80f, -2f);
                                    }
                                }
                                GUI.color = Color.gray;
								// The age shows only its largest units. Non-zero days give "Xd Yh
								// Zm ago", non-zero hours give "Yh Zm ago", non-zero minutes give
								// "Zm ago", and anything else shows "Just now".
								if (dataForScroll[num2].timeOfMsgDay != 0f)
								{
									GUI.Label(new Rect(chatBoxtab.width * 0.68f * _timeFactor, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 22f * device_int + dataForScroll[num2].message.height + scrollHeight + _dFactor1, 195f * ipad_3 * device_int, 30f * device_int), dataForScroll[num2].timeOfMsgDay + "d " + dataForScroll[num2].timeOfMsgHrs + "h " + dataForScroll[num2].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
								}
								else if (dataForScroll[num2].timeOfMsgHrs != 0f)
								{
									GUI.Label(new Rect(chatBoxtab.width * 0.68f * _timeFactor, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 22f * device_int + dataForScroll[num2].message.height + scrollHeight + _dFactor1, 165f * ipad_3 * device_int, 30f * device_int), dataForScroll[num2].timeOfMsgHrs + "h " + dataForScroll[num2].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
								}
								else if (dataForScroll[num2].timeOfMsgMin != 0f)
								{
									GUI.Label(new Rect(chatBoxtab.width * 0.68f * _timeFactor, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 22f * device_int + dataForScroll[num2].message.height + scrollHeight + _dFactor1, 135f * ipad_3 * device_int, 30f * device_int), dataForScroll[num2].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
								}
								else
								{
									GUI.Label(new Rect(chatBoxtab.width * 0.68f * _timeFactor, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 22f * device_int + dataForScroll[num2].message.height + scrollHeight + _dFactor1, 135f * ipad_3 * device_int, 30f * device_int), "Just now", guiSkin.customStyles[10]);
								}
								GUI.color = GlobalScript.creamColor;
								GUI.color = chatSeparationLineColor;
								// The separator sits at the centred position and pixel width
								// computed in Start. It is drawn at half the texture's height.
								GUI.DrawTexture(new Rect(seperationLinePos, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 30f * device_int + dataForScroll[num2].message.height + scrollHeight + _dFactor2, seperationLineWidth, (SeprationLine.height / 2)), SeprationLine);
								// Advances past this message's height plus fixed spacing.
								// totalHeightOfChat is rebuilt from the last row drawn, so after
								// the loop it is the bottom of the list.
								num = num + dataForScroll[num2].message.height + 5f * device_int + _dFactor3;
								totalHeightOfChat = num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 10f * device_int + dataForScroll[num2].message.height;
							}
							else if (dataForScroll[num2].message.type == "Request" && dataForScroll[num2].name.Label != string.Empty)
							{
								// Join requests are drawn only for players whose status in the
								// legion is Commander or Deputy. Other players get no row and no
								// height for them.
								if (hashtable["status_in_legion"].ToString() == "Commander" || hashtable["status_in_legion"].ToString() == "Deputy")
								{
									GUI.color = new Color(1f, 0.7058824f, 0f);
									OFT.Label(new Rect(chatBoxtab.width * 0.12f, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) - font_margin + scrollHeight, chatBoxtab.width * 0.75f, dataForScroll[num2].name.height), dataForScroll[num2].name.Label, guiSkin.customStyles[9]);
									GUI.color = GlobalScript.creamColor;
									OFT.Label(new Rect(chatBoxtab.width * 0.12f, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) - font_margin + 28f * device_int + scrollHeight, chatBoxtab.width * 0.75f, dataForScroll[num2].message.height), dataForScroll[num2].message.Label, guiSkin.customStyles[9]);
									GUI.DrawTextureWithTexCoords(new Rect(chatBoxtab.width * 0.052f, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + scrollHeight, rankImage.width, rankImage.height), rank_image, dataForScroll[num2].message.rankRect);
									GUI.color = GlobalScript.creamColor;
									GUI.Label(new Rect(chatBoxtab.width * 0.68f * _timeFactor, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + scrollHeight, 135f * ipad_3 * device_int, 30f), dataForScroll[num2].statusOfMember, guiSkin.customStyles[10]);
									num += dataForScroll[num2].message.height;
									GUI.color = GlobalScript.creamColor;
									if (hashtable["status_in_legion"].ToString() == "Commander" || hashtable["status_in_legion"].ToString() == "Deputy")
									{
										// Accept and Reject send the answer for this requester,
										// subtract the row's height from the total and remove the
										// entry. Breaking out keeps the loop from using an index
										// that no longer matches the list.
										if (GUI.Button(new Rect(chatBoxtab.width * 0.2f * sixPfactor, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 20f * device_int + scrollHeight + _dFactor1, (float)yellowButton.width * 0.4f * device_int, (float)yellowButton.height * 0.5f * device_int), yellowButton))
										{
											if (hashtable["status_in_legion"].ToString() == "Commander" || hashtable["status_in_legion"].ToString() == "Deputy")
											{
												parseData.giveResponseToLegionJoininigRequestbyuser("yes", dataForScroll[num2].senderUserId.ToString(), hashtable["name"].ToString(), hashtable2["id"].ToString(), dataForScroll[num2].serial_number);
												totalHeightOfChat -= dataForScroll[num2].message.height;
												totalHeightOfChat -= dataForScroll[num2].name.height;
												totalHeightOfChat -= (float)yellowButton.height * 0.6f * device_int + 5f * device_int;
												totalHeightOfChat -= 5f * device_int;
												dataForScroll.Remove(dataForScroll[num2]);
												break;
											}
										}
										else if (GUI.Button(new Rect(chatBoxtab.width * 0.5f, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 20f * device_int + scrollHeight + _dFactor1, (float)redButton.width * 0.4f * device_int, (float)redButton.height * 0.5f * device_int), redButton) && (hashtable["status_in_legion"].ToString() == "Commander" || hashtable["status_in_legion"].ToString() == "Deputy"))
										{
											// Reject mirrors Accept with the answer "no". It also
											// subtracts the row height, without the extra 5 ×
											// device_int of the accept path.
											parseData.giveResponseToLegionJoininigRequestbyuser("no", dataForScroll[num2].senderUserId.ToString(), hashtable["name"].ToString(), hashtable2["id"].ToString(), dataForScroll[num2].serial_number);
											totalHeightOfChat -= dataForScroll[num2].message.height;
											totalHeightOfChat -= dataForScroll[num2].name.height;
											totalHeightOfChat -= (float)yellowButton.height * 0.6f * device_int;
											totalHeightOfChat -= 5f * device_int;
											dataForScroll.Remove(dataForScroll[num2]);
											break;
										}
										GUI.color = Color.black;
										GUI.Label(new Rect(chatBoxtab.width * 0.2f * sixPfactor, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 20f * device_int + scrollHeight + _dFactor1, (float)yellowButton.width * 0.4f * device_int, (float)yellowButton.height * 0.5f * device_int), "Accept", guiSkin.customStyles[17]);
										GUI.Label(new Rect(chatBoxtab.width * 0.5f, num + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 20f * device_int + scrollHeight + _dFactor1, (float)redButton.width * 0.4f * device_int, (float)redButton.height * 0.5f * device_int), "Reject", guiSkin.customStyles[17]);
									}
									GUI.color = Color.gray;
									if (dataForScroll[num2].timeOfMsgDay != 0f)
									{
										GUI.Label(new Rect(chatBoxtab.width * 0.68f * _timeFactor, num + (float)yellowButton.height * 0.5f * device_int + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 21f * device_int + scrollHeight + _dFactor1, 195f * ipad_3 * device_int, 50f * device_int), dataForScroll[num2].timeOfMsgDay + "d " + dataForScroll[num2].timeOfMsgHrs + "h " + dataForScroll[num2].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
									}
									else if (dataForScroll[num2].timeOfMsgHrs != 0f)
									{
										GUI.Label(new Rect(chatBoxtab.width * 0.68f * _timeFactor, num + (float)yellowButton.height * 0.5f * device_int + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 21f * device_int + scrollHeight + _dFactor1, 165f * ipad_3 * device_int, 50f * device_int), dataForScroll[num2].timeOfMsgHrs + "h " + dataForScroll[num2].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
									}
									else if (dataForScroll[num2].timeOfMsgMin != 0f)
									{
										GUI.Label(new Rect(chatBoxtab.width * 0.68f * _timeFactor, num + (float)yellowButton.height * 0.5f * device_int + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 21f * device_int + scrollHeight + _dFactor1, 135f * ipad_3 * device_int, 50f * device_int), dataForScroll[num2].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
									}
									else
									{
										GUI.Label(new Rect(chatBoxtab.width * 0.68f * _timeFactor, num + (float)yellowButton.height * 0.5f * device_int + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 21f * device_int + scrollHeight + _dFactor1, 135f * ipad_3 * device_int, 50f * device_int), "Just now", guiSkin.customStyles[10]);
									}
									GUI.color = GlobalScript.creamColor;
									GUI.color = chatSeparationLineColor;
									GUI.DrawTexture(new Rect(seperationLinePos, num + (float)yellowButton.height * 0.5f * device_int + 30f * device_int * (float)(dataForScroll.Count - 1 - num2) + 34.5f * device_int + scrollHeight + _dFactor2, seperationLineWidth, (SeprationLine.height / 2)), SeprationLine);
									GUI.color = GlobalScript.creamColor;
									// A request row advances by 60% of the button texture height
									// plus the standard row gap.
									num = num + (float)yellowButton.height * 0.6f * device_int + _dFactor3;
								}
							}
						}
					}
					// While the legion tab is open, every message in the list counts as seen, and
					// show_other_alert uses that count.
					if (dataForScroll != null)
					{
						platoon_count = dataForScroll.Count;
					}
					GUI.EndGroup();
				}
				else
				{
					// The first time a legion-less player sees this tab, the header-less layout is
					// applied once. After that only the "Join a Legion" prompt is drawn.
					if (!isfirstTimeDone)
					{
						Hide_data();
						isfirstTimeDone = true;
					}
					GUI.color = Color.gray;
					GUI.Label(new Rect(chatBoxtab.width * 0.12f, (0f - chatBoxtab.localPosition.y) + chatBoxtab.height * 0.06f, chatBoxtab.width * 0.75f, 50f * device_int), "Join a Legion", guiSkin.customStyles[3]);
					GUI.color = GlobalScript.creamColor;
				}
			}
			else if (!chatTabselected2.hidden && !InboxClicked && block_timmer < 0f)
			{
				// Global tab body, drawn only while the player is not muted. A vertical drag of
				// more than 60 × device_int closes the report pop-up.
				GUI.BeginGroup(new Rect(chatBoxtab.position.x, 0f - chatBoxtab.position.y + chatBoxtab.height * 0.125f, chatBoxtab.width * 0.98f, chatBoxtab.height * 0.85f));
				if (Mathf.Abs(touchBegin - touchEnd) > 60f * device_int)
				{
					show_options = false;
				}
				// Same clamp as the legion list, using a 73% view. The two checks here are
				// separate ifs, so both can run in the same frame.
				if (scrollHeight > 0f || totalHeightOfChatGlobal < chatBoxtab.height * 0.73f)
				{
					scrollHeight = 0f;
				}
				if (0f - scrollHeight > totalHeightOfChatGlobal - chatBoxtab.height * 0.73f && totalHeightOfChatGlobal > chatBoxtab.height * 0.7f)
				{
					scrollHeight = 0f - (totalHeightOfChatGlobal - chatBoxtab.height * 0.73f);
				}
				// num3 adds up message heights, and num4 is the extra height of the current row's
				// legion line (legion name height less 3 × device_int, or 0).
				float num3 = 0f;
				float num4 = 0f;
				if (dataForScrollGlobal != null)
				{
					for (int num5 = dataForScrollGlobal.Count - 1; num5 >= 0; num5--)
					{
						// The first row drawn (the highest index) leaves out num3 from its
						// positions. Every later row includes it.
						if (num5 != dataForScrollGlobal.Count - 1 && dataForScrollGlobal[num5].name.Label != string.Empty)
						{
							Debug.Log(">> G1 <<");
							GUI.color = new Color(1f, 0.7058824f, 0f);
							OFT.Label(new Rect(chatBoxtab.width * 0.12f, num3 + 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) - font_margin + scrollHeight, chatBoxtab.width * 0.75f, dataForScrollGlobal[num5].name.height), dataForScrollGlobal[num5].name.Label, guiSkin.customStyles[9]);
							GUI.color = GlobalScript.creamColor;
							if (dataForScrollGlobal[num5].platoonName.Label != string.Empty)
							{
								GUI.DrawTextureWithTexCoords(new Rect(chatBoxtab.width * 0.045f, num3 + 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) + 26f * device_int + scrollHeight, platoonImage.width, platoonImage.height), platoon_image, dataForScrollGlobal[num5].platoonName.rankRect);
								GUI.color = GlobalScript.creamColor;
								OFT.Label(new Rect(chatBoxtab.width * 0.12f, num3 + 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) + 17f * device_int + scrollHeight + _dFactor4, chatBoxtab.width * 0.75f, dataForScrollGlobal[num5].platoonName.height), dataForScrollGlobal[num5].platoonName.Label, guiSkin.customStyles[12]);
								GUI.color = GlobalScript.creamColor;
								num4 = dataForScrollGlobal[num5].platoonName.height - 3f * device_int;
							}
							else
							{
								num4 = 0f;
							}
							OFT.Label(new Rect(chatBoxtab.width * 0.12f, num3 + (40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) - font_margin + 28f * device_int) + num4 + scrollHeight + _dFactor4, chatBoxtab.width * 0.75f, dataForScrollGlobal[num5].message.height), dataForScrollGlobal[num5].message.Label, guiSkin.customStyles[9]);
							GUI.color = GlobalScript.creamColor;
							GUI.color = chatSeparationLineColor;
							GUI.DrawTexture(new Rect(seperationLinePos, num3 + 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) + 30f * device_int + num4 + dataForScrollGlobal[num5].message.height + scrollHeight + _dFactor2, seperationLineWidth, (SeprationLine.height / 2)), SeprationLine);
							GUI.color = GlobalScript.creamColor;
							GUI.DrawTextureWithTexCoords(new Rect(chatBoxtab.width * 0.052f, num3 + 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) + scrollHeight, rankImage.width, rankImage.height), rank_image, dataForScrollGlobal[num5].message.rankRect);
						}
						else if (dataForScrollGlobal[num5].name.Label != string.Empty)
						{
							Debug.Log(">> G2 <<");
							GUI.color = new Color(1f, 0.7058824f, 0f);
							OFT.Label(new Rect(chatBoxtab.width * 0.12f, 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) - font_margin + scrollHeight, chatBoxtab.width * 0.75f, dataForScrollGlobal[num5].name.height), dataForScrollGlobal[num5].name.Label, guiSkin.customStyles[9]);
							GUI.color = GlobalScript.creamColor;
							if (dataForScrollGlobal[num5].platoonName.Label != string.Empty)
							{
								GUI.DrawTextureWithTexCoords(new Rect(chatBoxtab.width * 0.045f, 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) + 26f * device_int + scrollHeight, platoonImage.width, platoonImage.height), platoon_image, dataForScrollGlobal[num5].platoonName.rankRect);
								GUI.color = GlobalScript.creamColor;
								OFT.Label(new Rect(chatBoxtab.width * 0.12f, 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) - font_margin + 17f * device_int + scrollHeight + _dFactor4, chatBoxtab.width * 0.75f, dataForScrollGlobal[num5].platoonName.height), dataForScrollGlobal[num5].platoonName.Label, guiSkin.customStyles[12]);
								GUI.color = GlobalScript.creamColor;
								num4 = dataForScrollGlobal[num5].platoonName.height - 3f * device_int;
							}
							else
							{
								num4 = 0f;
							}
							OFT.Label(new Rect(chatBoxtab.width * 0.12f, 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) - font_margin + 28f * device_int + num4 + scrollHeight + _dFactor4, chatBoxtab.width * 0.75f, dataForScrollGlobal[num5].message.height), dataForScrollGlobal[num5].message.Label, guiSkin.customStyles[9]);
							GUI.color = GlobalScript.creamColor;
							GUI.color = chatSeparationLineColor;
							GUI.DrawTexture(new Rect(seperationLinePos, 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) + 30f * device_int + num4 + dataForScrollGlobal[num5].message.height + scrollHeight + _dFactor2, seperationLineWidth, (SeprationLine.height / 2)), SeprationLine);
							GUI.color = GlobalScript.creamColor;
							GUI.DrawTextureWithTexCoords(new Rect(chatBoxtab.width * 0.052f, 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) + scrollHeight, rankImage.width, rankImage.height), rank_image, dataForScrollGlobal[num5].message.rankRect);
						}
						if (dataForScrollGlobal[num5].name.Label != string.Empty)
						{
							Debug.Log(">> G3 <<");
							// Each row has a transparent button over it. Tapping it opens the
							// report pop-up next to that row and remembers the row's index in
							// person_number. Only one pop-up can be open at a time.
							if (!show_options && GUI.Button(new Rect(chatBoxtab.width * 0.15f, num3 + 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) + scrollHeight, chatBoxtab.width * 0.75f, 30f * device_int + dataForScrollGlobal[num5].message.height), string.Empty))
							{
								show_options = true;
								if (num5 == dataForScrollGlobal.Count - 1)
								{
									touchPosition = new Vector2(chatBoxtab.width * 0.4f, num3 + 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) + scrollHeight);
								}
								else
								{
									touchPosition = new Vector2(chatBoxtab.width * 0.4f, num3 + 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) + scrollHeight - 10f * device_int);
								}
								person_number = num5;
							}
                            if (SceneLoader.DEVICEFACTOR.Equals("_iphone6"))
                            {
                                guiSkin.customStyles[10].fontSize = 22;
                                guiSkin.customStyles[10].contentOffset = new Vector2(-60f, -2f);
                            }
                            if (Screen.width == 960 || Screen.width == 1024)
                            {
                                if (SceneLoader.DEVICEFACTOR.Equals("_iphone5"))
                                {
                                    guiSkin.customStyles[10].contentOffset = new Vector2(-80f, -2f);
                                }
                            }
                            GUI.color = Color.gray;
							if (dataForScrollGlobal[num5].timeOfMsgDay != 0f)
							{
								GUI.Label(new Rect(chatBoxtab.width * 0.68f * _timeFactor, num3 + 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) + 18f * device_int + num4 + dataForScrollGlobal[num5].message.height + scrollHeight + _dFactor1 + 5f, 195f * ipad_3 * device_int, 30f * device_int), dataForScrollGlobal[num5].timeOfMsgDay + "d " + dataForScrollGlobal[num5].timeOfMsgHrs + "h " + dataForScrollGlobal[num5].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
							}
							else if (dataForScrollGlobal[num5].timeOfMsgHrs != 0f)
							{
								GUI.Label(new Rect(chatBoxtab.width * 0.68f * _timeFactor, num3 + 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) + 18f * device_int + num4 + dataForScrollGlobal[num5].message.height + scrollHeight + _dFactor1 + 5f, 165f * ipad_3 * device_int, 30f * device_int), dataForScrollGlobal[num5].timeOfMsgHrs + "h " + dataForScrollGlobal[num5].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
							}
							else if (dataForScrollGlobal[num5].timeOfMsgMin != 0f)
							{
								GUI.Label(new Rect(chatBoxtab.width * 0.68f * _timeFactor, num3 + 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) + 18f * device_int + num4 + dataForScrollGlobal[num5].message.height + scrollHeight + _dFactor1 + 5f, 135f * ipad_3 * device_int, 30f * device_int), dataForScrollGlobal[num5].timeOfMsgMin + "m  ago", guiSkin.customStyles[10]);
							}
							else
							{
								GUI.Label(new Rect(chatBoxtab.width * 0.68f * _timeFactor, num3 + 40f * device_int * (float)(dataForScrollGlobal.Count - 1 - num5) + 18f * device_int + num4 + dataForScrollGlobal[num5].message.height + scrollHeight + _dFactor1 + 5f, 135f * ipad_3 * device_int, 30f * device_int), "Just now", guiSkin.customStyles[10]);
							}
							GUI.color = GlobalScript.creamColor;
							// The pop-up is drawn only for other players' messages, comparing the
							// sender id with the player's own userId. It shows the arrow, the
							// backdrop and a REPORT button. The button is ignored while a fling is
							// still scrolling.
							if (show_options && dataForScrollGlobal[person_number].senderUserId != int.Parse(hashtable["userId"].ToString()))
							{
								GUI.DrawTextureWithTexCoords(new Rect(touchPosition.x, touchPosition.y, arrow.width, arrow.height), rank_image, arrowrect);
								GUI.DrawTextureWithTexCoords(new Rect(touchPosition.x + arrow.width * 1.1f, touchPosition.y, yellowButton1.width, yellowButton1.height), rank_image, bgrect);
								GUI.BeginGroup(new Rect(touchPosition.x + arrow.width * 1.1f, touchPosition.y, yellowButton1.width * 1.2f, yellowButton1.height * 1.8f));
								GUI.color = new Color(1f, 0.7058824f, 0f);
								GUI.color = GlobalScript.creamColor;
								// bgrect is not assigned anywhere in this class, so the backdrop
								// above is drawn with an all-zero UV rectangle.
								if (GUI.Button(new Rect(arrowrect.x, arrowrect.y - 1.5f, yellowButton1.width * 0.75f, yellowButton1.height * 0.75f), yellowButton) && !running)
								{
									bool flag = false;
									// userReported holds up to three reported sender ids. A sender
									// already in it, other than id 0, is not reported again, and a
									// notification popup is shown instead.
									for (int i = 0; i < 3; i++)
									{
										if (userReported[i] != dataForScrollGlobal[person_number].senderUserId)
										{
											continue;
										}
										if (userReported[i] != 0)
										{
											flag = true;
										}
									}
									if (!flag)
									{
										// Only the first three reports are remembered, through the
										// static noOfuserRepoted. Later reports are still sent but
										// not stored.
										if (noOfuserRepoted < 3)
										{
											userReported[noOfuserRepoted++] = dataForScrollGlobal[person_number].senderUserId;
										}
										show_options = false;
										parseData.reportUser(string.Empty + dataForScrollGlobal[person_number].senderUserId, dataForScrollGlobal[person_number].message.Label, hashtable["userId"].ToString());
									}
									else if (flag)
									{
										show_options = false;
										GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Notification")) as GameObject;
										gameObject.GetComponent<NotificationScreenScript>().infoPopup("SORRY", "Player already reported by you.", null);
									}
								}
								GUI.color = Color.black;
								GUI.Label(new Rect(arrowrect.x - 1f, arrowrect.y - 2f, yellowButton1.width * 0.75f, yellowButton1.height * 0.75f), "REPORT", guiSkin.customStyles[17]);
								GUI.color = GlobalScript.creamColor;
								GUI.EndGroup();
							}
							// Advances past the message, minus 5 × device_int, plus the legion
							// line and the standard gap.
							num3 = num3 + dataForScrollGlobal[num5].message.height - 5f * device_int + num4 + _dFactor3;
						}
					}
				}
				GUI.color = Color.gray;
				// The footers sit below the last row, at num3 plus 40 × device_int per item.
				// totalHeightOfChatGlobal is set from the same terms with a 71 × device_int
				// margin, so scrolling can bring the footers into view.
				GUI.Label(new Rect(chatBoxtab.width * 0.05f, num3 + 40f * device_int * (float)dataForScrollGlobal.Count + 10f * device_int + scrollHeight, chatBoxtab.width * 0.9f, 100f * device_int), "To report any offensive comment, tap on the inappropriate message and choose \"Report\".", guiSkin.customStyles[9]);
				GUI.color = GlobalScript.creamColor;
				if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
				{
					GUI.Label(new Rect(chatBoxtab.width * 0.05f, num3 + 40f * device_int * (float)dataForScrollGlobal.Count + 88f * device_int + scrollHeight + _dFactor2, chatBoxtab.width * 0.9f, 100f * device_int), "Welcome to chat room! Enjoy chatting with fellow players. It is requested to be polite as derogatory language is not allowed.", guiSkin.customStyles[9]);
				}
				else if(SceneLoader.DEVICEFACTOR == "_iphone6")
				{
					GUI.Label(new Rect(chatBoxtab.width * 0.05f, num3 + 40f * device_int * (float)dataForScrollGlobal.Count + 95f * device_int + scrollHeight + _dFactor2, chatBoxtab.width * 0.9f, 100f * device_int), "Welcome to chat room! Enjoy chatting with fellow players. It is requested to be polite as derogatory language is not allowed.", guiSkin.customStyles[9]);
				}
				else if (SceneLoader.DEVICEFACTOR == "_iphone6p")
				{
					GUI.Label(new Rect(chatBoxtab.width * 0.05f, num3 + 40f * device_int * (float)dataForScrollGlobal.Count + 88f * device_int + scrollHeight + _dFactor2, chatBoxtab.width * 0.9f, 100f * device_int), "Welcome to chat room! Enjoy chatting with fellow players. It is requested to be polite as derogatory language is not allowed.", guiSkin.customStyles[9]);
				}
				else
				{
					GUI.Label(new Rect(chatBoxtab.width * 0.05f, num3 + 40f * device_int * (float)dataForScrollGlobal.Count + 80f * device_int + scrollHeight + _dFactor2, chatBoxtab.width * 0.9f, 100f * device_int), "Welcome to chat room! Enjoy chatting with fellow players. It is requested to be polite as derogatory language is not allowed.", guiSkin.customStyles[9]);
				}
				GUI.color = GlobalScript.creamColor;
				GUI.EndGroup();
				totalHeightOfChatGlobal = num3 + 40f * device_int * (float)dataForScrollGlobal.Count + 71f * device_int;
			}
			else if (!chatTabselected2.hidden && !InboxClicked && block_timmer >= 0f)
			{
				// Shown while block_timmer is 0 or more. Update keeps blockDay, blockHrs and
				// blockmin in step with the countdown, and only the largest non-zero units are
				// shown.
				GUI.BeginGroup(new Rect(chatBoxtab.position.x, 0f - chatBoxtab.position.y + chatBoxtab.height * 0.21f, chatBoxtab.width * 0.98f, chatBoxtab.height * 0.75f));
				GUI.color = new Color(1f, 0.7058824f, 0f);
				GUI.Label(new Rect(chatBoxtab.width * 0.32f, chatBoxtab.height * 0.1f, chatBoxtab.width, chatBoxtab.height * 0.1f), "Chat Unavailable!", guiSkin.customStyles[9]);
				GUI.color = Color.gray;
				GUI.Label(new Rect(chatBoxtab.width * 0.24f, chatBoxtab.height * 0.2f, chatBoxtab.width * 0.65f, chatBoxtab.height * 0.1f), "Other Players Have Reported you for inappropriate comments.", guiSkin.customStyles[12]);
				GUI.color = GlobalScript.creamColor;
				GUI.color = chatSeparationLineColor;
				GUI.DrawTexture(new Rect(seperationLinePos, chatBoxtab.height * 0.3f, seperationLineWidth, (SeprationLine.height / 2)), SeprationLine);
				GUI.color = GlobalScript.creamColor;
				GUI.Label(new Rect(chatBoxtab.width * 0.24f, chatBoxtab.height * 0.32f, chatBoxtab.width * 0.65f, chatBoxtab.height * 0.1f), "You are Mutted in the global Chat for :", guiSkin.customStyles[12]);
				GUI.color = chatSeparationLineColor;
				GUI.DrawTexture(new Rect(seperationLinePos, chatBoxtab.height * 0.6f, seperationLineWidth, (SeprationLine.height / 2)), SeprationLine);
				GUI.color = Color.gray;
				if (blockDay > 0f)
				{
					GUI.Label(new Rect(chatBoxtab.width * 0.39f, chatBoxtab.height * 0.45f, 100f * ipad_3 * device_int, 50f * device_int), blockDay + "d " + blockHrs + "h " + blockmin + "m", guiSkin.customStyles[9]);
				}
				else if (blockHrs > 0f)
				{
					GUI.Label(new Rect(chatBoxtab.width * 0.39f, chatBoxtab.height * 0.45f, 100f * ipad_3 * device_int, 50f * device_int), blockHrs + "h " + blockmin + "m ", guiSkin.customStyles[9]);
				}
				else if (blockmin > 0f)
				{
					GUI.Label(new Rect(chatBoxtab.width * 0.39f, chatBoxtab.height * 0.45f, 100f * ipad_3 * device_int, 50f * device_int), blockmin + "m ", guiSkin.customStyles[9]);
				}
				GUI.color = GlobalScript.creamColor;
				GUI.EndGroup();
			}
			else if (InboxClicked)
			{
				// Inbox body. The scroll limit here also adds the 40 × device_int per entry step,
				// because totalHeightOfInbox holds only the accumulated heights.
				GUI.BeginGroup(new Rect(chatBoxtab.position.x, 0f - chatBoxtab.position.y + chatBoxtab.height * 0.037f, chatBoxtab.width * 0.98f, chatBoxtab.height * 0.94f));
				if (scrollHeight > 0f || totalHeightOfInbox < chatBoxtab.height * 0.87f)
				{
					scrollHeight = 0f;
				}
				else if (0f - scrollHeight > totalHeightOfInbox + 40f * device_int * (float)(parseData.inbox.Count - 1) - chatBoxtab.height * 0.87f && totalHeightOfInbox > chatBoxtab.height * 0.87f)
				{
					scrollHeight = 0f - (totalHeightOfInbox + 40f * device_int * (float)(parseData.inbox.Count - 1) - chatBoxtab.height * 0.87f);
				}
				// num6 adds up extra heights. Each entry type below adds its own amount, and some
				// branches subtract after drawing.
				float num6 = 0f;
				if (parseData.inbox != null)
				{
					List<Inbox> inbox = parseData.inbox;
					for (int num7 = inbox.Count - 1; num7 >= 0; num7--)
					{
						GUI.color = GlobalScript.creamColor;
                        if (SceneLoader.DEVICEFACTOR.Equals("_iphone6"))
                        {
                            guiSkin.customStyles[10].fontSize = 22;
                            guiSkin.customStyles[10].contentOffset = new Vector2(-60f, -2f);
                        }
                        if (Screen.width == 960 || Screen.width == 1024)
                        {
                            if (SceneLoader.DEVICEFACTOR.Equals("_iphone5"))
                            {
                                guiSkin.customStyles[10].contentOffset = new Vector2(-80f, -2f);
                            }
                        }
                        // Broadcasts with a loaded image draw it as a button that opens the
                        // broadcast's target URL. An image narrower than half the panel keeps its
                        // own size. Anything wider is drawn as a square 70% of the panel wide.
                        if (inbox[num7].MessageType.type == "Broadcast" && inbox[num7].MessageType.type == "Broadcast" && inbox[num7].BroadcastMessage.image != null)
						{
							Debug.Log(">> IMG w: " + inbox[num7].BroadcastMessage.image.width + " CB w:" + chatBoxtab.width);
							float num8;
							float height;
							if ((float)inbox[num7].BroadcastMessage.image.width < chatBoxtab.width * 0.5f)
							{
								num8 = inbox[num7].BroadcastMessage.image.width;
								height = inbox[num7].BroadcastMessage.image.height;
							}
							else
							{
								num8 = chatBoxtab.width * 0.7f;
								height = chatBoxtab.width * 0.7f;
							}
							Debug.Log(">>2_IMG w: " + num8 + " CB w:" + height);
							if (GUI.Button(new Rect(chatBoxtab.width * 0.1f, num6 + 35f * device_int * (float)(inbox.Count - 1 - num7) + scrollHeight, num8, height), inbox[num7].BroadcastMessage.image))
							{
								Application.OpenURL(inbox[num7].BroadcastMessage.target.ToString());
							}
							if (SceneLoader.DEVICEFACTOR.Equals("_ipad3"))
							{
								OFT.Label(new Rect(chatBoxtab.width * 0.12f, num6 - font_margin + 37f * device_int * (float)(inbox.Count - 1 - num7) + height + scrollHeight + 8f, chatBoxtab.width * 0.7f, 30f * device_int), inbox[num7].BroadcastMessage.description, guiSkin.customStyles[9]);
							}
							else
							{
								OFT.Label(new Rect(chatBoxtab.width * 0.12f, num6 - font_margin + 37f * device_int * (float)(inbox.Count - 1 - num7) + height + scrollHeight, chatBoxtab.width * 0.7f, 30f * device_int), inbox[num7].BroadcastMessage.description, guiSkin.customStyles[9]);
							}
							GUI.color = GlobalScript.creamColor;
							GUI.color = chatSeparationLineColor;
							GUI.DrawTexture(new Rect(seperationLinePos, num6 + 35f * device_int * (float)(inbox.Count - 1 - num7) + 20f * device_int + height + guiSkin.customStyles[9].CalcSize(new GUIContent(inbox[num7].BroadcastMessage.description)).y + scrollHeight + _dFactor2, seperationLineWidth, (SeprationLine.height / 2)), SeprationLine);
							GUI.color = GlobalScript.creamColor;
							// Advances past the image and the measured description, less 10 ×
							// device_int, plus the standard gap.
							num6 = num6 + height + guiSkin.customStyles[9].CalcSize(new GUIContent(inbox[num7].BroadcastMessage.description)).y - 10f * device_int + _dFactor3;
						}
						GUI.color = GlobalScript.creamColor;
						// Text entries draw the sender name and optional rank and legion icons.
						// num6 advances before the body is drawn, so the body lands under the name
						// and legion lines.
						if (parseData.inbox[num7].MessageType.type == "Text" && parseData.inbox[num7].TextMessage.name != string.Empty)
						{
							Debug.Log(" TEXT MSG ");
							GUI.color = new Color(1f, 0.7058824f, 0f);
							OFT.Label(new Rect(chatBoxtab.width * 0.12f, num6 - font_margin + 35f * device_int * (float)(parseData.inbox.Count - 1 - num7) + scrollHeight, chatBoxtab.width * 0.75f, parseData.inbox[num7].TextMessage.nameH), parseData.inbox[num7].TextMessage.name, guiSkin.customStyles[9]);
							GUI.color = GlobalScript.creamColor;
							if (parseData.inbox[num7].TextMessage.rankName != string.Empty)
							{
								GUI.DrawTextureWithTexCoords(new Rect(chatBoxtab.width * 0.052f, num6 + 35f * device_int * (float)(parseData.inbox.Count - 1 - num7) + scrollHeight, rankImage.width, rankImage.height), rank_image, parseData.inbox[num7].rankRect);
							}
							if (parseData.inbox[num7].TextMessage.platoon_name != null)
							{
								GUI.DrawTextureWithTexCoords(new Rect(chatBoxtab.width * 0.045f, num6 + 35f * device_int * (float)(parseData.inbox.Count - 1 - num7) + 26f * device_int + scrollHeight, platoonImage.width, platoonImage.height), platoon_image, parseData.inbox[num7].platoonRect);
								GUI.color = GlobalScript.creamColor;
								OFT.Label(new Rect(chatBoxtab.width * 0.12f, num6 - font_margin + 35f * device_int * (float)(parseData.inbox.Count - 1 - num7) + 23f * device_int + scrollHeight, chatBoxtab.width * 0.75f, parseData.inbox[num7].TextMessage.Platoon_nameH), parseData.inbox[num7].TextMessage.platoon_name, guiSkin.customStyles[12]);
								GUI.color = GlobalScript.creamColor;
								num6 = num6 + parseData.inbox[num7].TextMessage.height + parseData.inbox[num7].TextMessage.Platoon_nameH + _dFactor3;
							}
							else
							{
								num6 = num6 + parseData.inbox[num7].TextMessage.height + _dFactor3;
							}
							OFT.Label(new Rect(chatBoxtab.width * 0.12f, num6 - font_margin + 35f * device_int * (float)(parseData.inbox.Count - 1 - num7) + scrollHeight, chatBoxtab.width * 0.75f, parseData.inbox[num7].TextMessage.height), parseData.inbox[num7].TextMessage.label, guiSkin.customStyles[9]);
							GUI.color = GlobalScript.creamColor;
							GUI.color = chatSeparationLineColor;
							GUI.DrawTexture(new Rect(seperationLinePos, num6 + 35f * device_int * (float)(parseData.inbox.Count - 1 - num7) + 30f * device_int + scrollHeight + _dFactor2, seperationLineWidth, (SeprationLine.height / 2)), SeprationLine);
							GUI.color = GlobalScript.creamColor;
						}
						else if ((inbox[num7].MessageType.type == "Request" || inbox[num7].MessageType.type == "client_msg") && inbox[num7].RequestMessage.name != string.Empty)
						{
							// Requests and client messages share a layout: name, rank and legion
							// icons, and the label with room for two lines. Only "Request" adds
							// YES and NO buttons.
							Debug.Log(" Request client_msg MSG ");
							GUI.color = new Color(1f, 0.7058824f, 0f);
							OFT.Label(new Rect(chatBoxtab.width * 0.12f, num6 - font_margin + 35f * device_int * (float)(inbox.Count - 1 - num7) + scrollHeight, chatBoxtab.width * 0.75f, guiSkin.customStyles[9].CalcSize(new GUIContent(inbox[num7].RequestMessage.name)).y), inbox[num7].RequestMessage.name, guiSkin.customStyles[9]);
							GUI.color = GlobalScript.creamColor;
							if (inbox[num7].RequestMessage.rankName != string.Empty)
							{
								GUI.DrawTextureWithTexCoords(new Rect(chatBoxtab.width * 0.052f, num6 + 35f * device_int * (float)(inbox.Count - 1 - num7) + scrollHeight, rankImage.width, rankImage.height), rank_image, inbox[num7].rankRect);
							}
							if (inbox[num7].RequestMessage.platoon_name != null)
							{
								GUI.DrawTextureWithTexCoords(new Rect(chatBoxtab.width * 0.045f, num6 + 35f * device_int * (float)(inbox.Count - 1 - num7) + 26f * device_int + scrollHeight, platoonImage.width, platoonImage.height), platoon_image, parseData.inbox[num7].platoonRect);
								GUI.color = GlobalScript.creamColor;
								OFT.Label(new Rect(chatBoxtab.width * 0.12f, num6 - font_margin + 35f * device_int * (float)(inbox.Count - 1 - num7) + 16f * device_int + scrollHeight, chatBoxtab.width * 0.75f, guiSkin.customStyles[12].CalcSize(new GUIContent(inbox[num7].RequestMessage.platoon_name)).y), inbox[num7].RequestMessage.platoon_name, guiSkin.customStyles[12]);
								GUI.color = GlobalScript.creamColor;
							}
							OFT.Label(new Rect(chatBoxtab.width * 0.12f, num6 - font_margin + 35f * device_int * (float)(inbox.Count - 1 - num7) + 38f * device_int + scrollHeight + _dFactor1, chatBoxtab.width * 0.75f, 2f * guiSkin.customStyles[9].CalcSize(new GUIContent(inbox[num7].RequestMessage.label)).y), inbox[num7].RequestMessage.label, guiSkin.customStyles[9]);
							if (inbox[num7].RequestMessage.platoon_name != null)
							{
								num6 = num6 + 3f * guiSkin.customStyles[9].CalcSize(new GUIContent(inbox[num7].RequestMessage.label)).y + _dFactor1;
							}
							else
							{
								num6 += 2f * guiSkin.customStyles[9].CalcSize(new GUIContent(inbox[num7].RequestMessage.label)).y;
							}
							if (parseData.inbox[num7].MessageType.type == "Request")
							{
								Debug.Log(" Request client_msg MSG 2");
								if (GUI.Button(new Rect(chatBoxtab.width * 0.2f, num6 + 35f * device_int * (float)(parseData.inbox.Count - 1 - num7) + 0f * device_int + scrollHeight + 2f * guiSkin.customStyles[9].CalcSize(new GUIContent(parseData.inbox[num7].RequestMessage.label)).y, (float)yellowButton.width * 0.4f * device_int, (float)yellowButton.height * 0.6f * device_int), yellowButton))
								{
									// Accepting calls the join response for that legion and
									// serial. It then posts a "client_msg" with msg_id "2" to
									// legion chat, which add_newChatMessage shows without a tag
									// prefix. The entry is then removed from the parser's inbox
									// and the loop stops.
									parseData.giveResponseToLegionJoinReq("yes", parseData.inbox[num7].RequestMessage.legionId, parseData.inbox[num7].RequestMessage.serial_number);
									num6 = num6 - (float)yellowButton.height * 0.4f * device_int - 2f * guiSkin.customStyles[9].CalcSize(new GUIContent(parseData.inbox[num7].RequestMessage.label)).y - guiSkin.customStyles[12].CalcSize(new GUIContent(parseData.inbox[num7].RequestMessage.platoon_name)).y;
									Dictionary<string, string> dictionary = new Dictionary<string, string>();
									dictionary.Add("sender_user_id", hashtable["userId"].ToString());
									string value = MiniJSON.jsonEncode(new Dictionary<string, string>
									{
										{
											"msg_id",
											"2"
										}
									});
									dictionary.Add("message_body", value);
									dictionary.Add("message_type", "client_msg");
									string message = MiniJSON.jsonEncode(dictionary);
									parseData.setLegionChat(message);
									parseData.inbox.Remove(parseData.inbox[num7]);
									break;
								}
								if (GUI.Button(new Rect(chatBoxtab.width * 0.45f, num6 + 35f * device_int * (float)(parseData.inbox.Count - 1 - num7) + 0f * device_int + scrollHeight + 2f * guiSkin.customStyles[9].CalcSize(new GUIContent(parseData.inbox[num7].RequestMessage.label)).y, (float)redButton.width * 0.4f * device_int, (float)redButton.height * 0.6f * device_int), redButton))
								{
									// Declining only acknowledges the inbox message and removes
									// it.
									parseData.giveResponseToInboxMsg(parseData.inbox[num7].RequestMessage.serial_number);
									num6 = num6 - (float)yellowButton.height * 0.4f * device_int - 2f * guiSkin.customStyles[9].CalcSize(new GUIContent(parseData.inbox[num7].RequestMessage.label)).y - guiSkin.customStyles[12].CalcSize(new GUIContent(parseData.inbox[num7].RequestMessage.platoon_name)).y;
									parseData.inbox.Remove(parseData.inbox[num7]);
									break;
								}
								GUI.color = Color.black;
								GUI.Label(new Rect(chatBoxtab.width * 0.2f, num6 + 35f * device_int * (float)(parseData.inbox.Count - 1 - num7) + 0f * device_int + scrollHeight + 2f * guiSkin.customStyles[9].CalcSize(new GUIContent(parseData.inbox[num7].RequestMessage.label)).y, (float)yellowButton.width * 0.4f * device_int, (float)yellowButton.height * 0.6f * device_int), "YES");
								GUI.Label(new Rect(chatBoxtab.width * 0.45f, num6 + 35f * device_int * (float)(parseData.inbox.Count - 1 - num7) + 0f * device_int + scrollHeight + 2f * guiSkin.customStyles[9].CalcSize(new GUIContent(parseData.inbox[num7].RequestMessage.label)).y, (float)redButton.width * 0.4f * device_int, (float)redButton.height * 0.6f * device_int), "NO");
								GUI.color = GlobalScript.creamColor;
								num6 = num6 + 2f * guiSkin.customStyles[9].CalcSize(new GUIContent(parseData.inbox[num7].RequestMessage.label)).y + (float)yellowButton.height * 0.4f * device_int + _dFactor3;
							}
							else
							{
								num6 = num6 + 10f * device_int + _dFactor1;
							}
							GUI.color = GlobalScript.creamColor;
							GUI.color = chatSeparationLineColor;
							GUI.DrawTexture(new Rect(seperationLinePos, num6 + 15f * device_int + 35f * device_int * (float)(inbox.Count - 1 - num7) + scrollHeight + _dFactor1, seperationLineWidth, (SeprationLine.height / 2)), SeprationLine);
							GUI.color = GlobalScript.creamColor;
							num6 = num6 - 15f * device_int + _dFactor1;
						}
						else if (parseData.inbox[num7].MessageType.type == "Award")
						{
							num6 += 5f * device_int;
							OFT.Label(new Rect(chatBoxtab.width * 0.12f, num6 + 35f * device_int * (float)(parseData.inbox.Count - 1 - num7) + scrollHeight, chatBoxtab.width * 0.75f, guiSkin.customStyles[9].CalcSize(new GUIContent(inbox[num7].tourAward.description)).y), inbox[num7].tourAward.description, guiSkin.customStyles[9]);
							// Claiming an award adds its quantity to the player's coins and
							// acknowledges the message before removing it. A quantity that is not
							// an integer string makes int.Parse throw before the acknowledgement.
							if (GUI.Button(new Rect(chatBoxtab.width * 0.2f, num6 + 35f * device_int * (float)(parseData.inbox.Count - 1 - num7) + scrollHeight + 25f * device_int, (float)yellowButton.width * 0.4f * device_int, (float)yellowButton.height * 0.6f * device_int), yellowButton))
							{
								GlobalScript.Coin += int.Parse(parseData.inbox[num7].tourAward.quantity);
								parseData.giveResponseToInboxMsg(parseData.inbox[num7].tourAward.serial_number);
								num6 = num6 - guiSkin.customStyles[9].CalcSize(new GUIContent(parseData.inbox[num7].tourAward.description)).y - (float)yellowButton.height * 0.4f * device_int;
								parseData.inbox.Remove(parseData.inbox[num7]);
								break;
							}
							GUI.color = Color.black;
							GUI.Label(new Rect(chatBoxtab.width * 0.2f, num6 + 35f * device_int * (float)(parseData.inbox.Count - 1 - num7) + 0f * device_int + scrollHeight + 25f * device_int, (float)yellowButton.width * 0.4f * device_int, (float)yellowButton.height * 0.6f * device_int), "Claim");
							GUI.color = GlobalScript.creamColor;
							num6 = num6 + guiSkin.customStyles[9].CalcSize(new GUIContent(parseData.inbox[num7].tourAward.description)).y + (float)yellowButton.height * 0.4f * device_int;
							GUI.color = GlobalScript.creamColor;
							GUI.color = chatSeparationLineColor;
							GUI.DrawTexture(new Rect(seperationLinePos, num6 + 35f * device_int * (float)(parseData.inbox.Count - 1 - num7) + 30f * device_int + scrollHeight + _dFactor2, seperationLineWidth, (SeprationLine.height / 2)), SeprationLine);
						}
						GUI.color = Color.gray;
						if (parseData.inbox[num7].MessageType.type == "Award" && parseData.inbox[num7].tourAward.quantity != string.Empty)
						{
							GUI.color = GlobalScript.creamColor;
						}
						// A "Reload" entry points the profile callback at DeleteMsG, reloads the
						// profile outside the tutorial, and acknowledges and removes the entry.
						// DeleteMsG then rebuilds the legion header or clears legion chat.
						if (parseData.inbox[num7].MessageType.type == "Reload")
						{
							parseData.onDataLoaded7 = DeleteMsG;
							if (!GlobalScript.isTutorial)
							{
								parseData.load_myData_personal();
							}
							serial_n0Reload = parseData.inbox[num7].serial_number;
							parseData.giveResponseToInboxMsg(parseData.inbox[num7].serial_number);
							parseData.inbox.Remove(parseData.inbox[num7]);
							break;
						}
					}
					// Each inbox redraw counts the parser's message count as seen.
					if (parseData.inbox != null && parseData.inboxMsgCount > 0)
					{
						inbox_count = parseData.inboxMsgCount;
					}
					UnityEngine.Debug.Log(">> GUI inbox_count: " + inbox_count);
					// Saves the inbox's accumulated height, minus a fixed margin, for the next
					// frame's scroll limit.
					totalHeightOfInbox = num6 - 85f * device_int + _dFactor1 + _dFactor3;
					GUI.EndGroup();
				}
			}
		}
	}

	/// <summary>
	/// Removes every child UI object under the sprite's client transform. The loop runs childCount
	/// times and always takes child 0. Sprites are removed through their manager, and anything else
	/// is treated as a text instance, detached and destroyed.
	/// </summary>
	private void removeChild(UISprite sprite)
	{
		if (sprite != null)
		{
			for (int num = sprite.client.transform.childCount; num > 0; num--)
			{
				Transform child = sprite.client.transform.GetChild(0);
				UIObject uIObject = child.GetComponent<UIElement>().UIObject;
				UISprite uISprite = uIObject as UISprite;
				if (uISprite != null)
				{
					uISprite.manager.removeElement(uISprite);
					continue;
				}
				UITextInstance uITextInstance = uIObject as UITextInstance;
				uITextInstance.parentUIObject = null;
				uITextInstance.destroy();
			}
		}
	}

	/// <summary>
	/// Profile callback set by a "Reload" inbox message. It reads the legion table with empty
	/// fallbacks. With a legion, it adds the legion symbol to the panel and shows the header unless
	/// the inbox is open. Without one, it hides the header, clears legion chat, resets the seen
	/// count and refreshes the badge.
	/// </summary>
	private void DeleteMsG()
	{
		Hashtable hashtable = new Hashtable();
		Hashtable hashtable2 = new Hashtable();
		if (parseData.myPersonalProfile.Contains("data"))
		{
			hashtable = (Hashtable)parseData.myPersonalProfile["data"];
		}
		if (hashtable.Contains("legion"))
		{
			hashtable2 = (Hashtable)hashtable["legion"];
		}
		if (hashtable2["id"].ToString() != "0")
		{
			platoonSign = platoonsymbolkit.addSprite(hashtable2["symbol"].ToString(), 0, 0, 0);
			platoonSign.positionFromTopRight(0.175f, 1.02f);
			platoonSign.parentUIObject = chatBoxtab;
			if (!InboxClicked)
			{
				show_data();
			}
		}
		else
		{
			Hide_data();
			dataForScroll.Clear();
			platoon_count = 0;
			show_other_alert();
		}
	}

	/// <summary>
	/// Per-frame control, in this order: badge and forceClose handling, keyboard dismissal and
	/// send-on-done, then a stop while destroy_number is 7 or 5. After that come drag and fling
	/// scrolling, the mute countdown, the catch-up of message ages after reopening, the per-second
	/// age tick, outside-tap closing, chat button visibility, the six-second poll and the tracking
	/// of serial cursors.
	/// </summary>
	private void Update()
	{
		if (chatButton.hidden && !alert_buttonBg.hidden)
		{
			alert_button.hidden = true;
			alert_buttonBg.hidden = true;
		}
		// While forceClose is set (by the info button), Update only keeps the chat button hidden
		// and does nothing else.
		if (forceClose)
		{
			chatButton.hidden = true;
			return;
		}
		chatButton.hidden = false;
		// A touch outside the keyboard area dismisses the keyboard. The rectangle starts at the
		// keyboard's height from the bottom of the screen and covers the rest of it.
		if (keyboard != null && TouchScreenKeyboard.visible && (Input.GetMouseButtonDown(0) || Input.touchCount > 0))
		{
			if (new Rect(0f, TouchScreenKeyboard.area.height, Screen.width, (float)Screen.height - TouchScreenKeyboard.area.height).Contains((Input.touchCount <= 0) ? ((Vector2)Input.mousePosition) : Input.GetTouch(0).position))
			{
				keyboard.active = false;
				keyboard = null;
			}
		}
		else if (keyboard != null && keyboard.done)
		{
			// When the user submits on the keyboard, the send button handler runs as if tapped.
			// sendOnce prevents a second send from the same draft.
			onTouchUpInsideButton(sendButton);
		}
		if (!forceClose)
		{
			show_chatButton = !Toolkit1.useOutsideTouchControl;
		}
		else
		{
			show_chatButton = false;
		}
		// destroy_number 7 or 5 freezes scrolling, the clocks, polling and outside-tap closing.
		if (LeaderBoardParsing.destroy_number == 7 || LeaderBoardParsing.destroy_number == 5)
		{
			return;
		}
		// Dragging adds each frame's finger movement to scrollHeight. The last three per-second
		// speeds are kept, and on release their average starts the fling coroutine. A new press
		// clears the queue and stops any fling.
		if (Input.GetMouseButtonDown(0))
		{
			_velocities1.Clear();
			running = false;
			touchBegin = Input.mousePosition.y;
		}
		else if (Input.GetMouseButton(0))
		{
			touchEnd = Input.mousePosition.y;
			float item = touchBegin - touchEnd;
			scrollHeight += item;
			// At most three samples are kept, so a fling uses only the end of a drag.
			if (_velocities1.Count == 3)
			{
				_velocities1.Dequeue();
			}
			_velocities1.Enqueue(item / Time.deltaTime);
			touchBegin = touchEnd;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			float num = 0f;
			foreach (float item2 in _velocities1)
			{
				num += item2;
			}
			if (_velocities1.Count > 0)
			{
				num /= (float)_velocities1.Count;
			}
			StartCoroutine(stable(num));
		}
		// The mute countdown drops one second whenever the wall-clock second changes and is split
		// into days, hours and minutes. Example: 3700 s left gives 0 d, 1 h, 1 min.
		if (block_timmer >= 0f && DateTime.Now.Second != blocksec)
		{
			blocksec = DateTime.Now.Second;
			block_timmer -= 1f;
			blockDay = block_timmer / 60f / 60f / 24f;
			blockHrs = (blockDay - (float)(int)blockDay) * 24f;
			blockmin = (blockHrs - (float)(int)blockHrs) * 60f;
			blockHrs = (int)blockHrs;
			blockmin = (int)blockmin;
			blockDay = (int)blockDay;
		}
		// secdiff = 61 means "not recording". While the panel is closed, the current time is
		// recorded once. On the first frame after opening, the time differences are added to every
		// legion and global message age and secdiff goes back to 61. Example: closed at 10:20:10
		// and opened at 10:25:40 adds 30 s, 5 min and 0 h.
		if (!once && secdiff == 61)
		{
			secdiff = DateTime.Now.Second;
			mindiff = DateTime.Now.Minute;
			hrsdiff = DateTime.Now.Hour;
		}
		else if (once && secdiff != 61)
		{
			// Negative differences wrap by 60 or 24, as if the clock had rolled over once.
			secdiff = DateTime.Now.Second - secdiff;
			if (secdiff < 0)
			{
				secdiff = 60 + secdiff;
			}
			mindiff = DateTime.Now.Minute - mindiff;
			if (mindiff < 0)
			{
				mindiff = 60 + mindiff;
			}
			hrsdiff = DateTime.Now.Hour - hrsdiff;
			if (hrsdiff < 0)
			{
				hrsdiff = 24 + hrsdiff;
			}
			if (dataForScroll != null)
			{
				for (int num2 = 0; num2 < dataForScroll.Count; num2++)
				{
					dataForScroll[num2].timeOfMsgSec += secdiff;
					dataForScroll[num2].timeOfMsgMin += mindiff;
					dataForScroll[num2].timeOfMsgHrs += hrsdiff;
				}
			}
			if (dataForScrollGlobal != null)
			{
				for (int num3 = 0; num3 < dataForScrollGlobal.Count; num3++)
				{
					dataForScrollGlobal[num3].timeOfMsgSec += secdiff;
					dataForScrollGlobal[num3].timeOfMsgMin += mindiff;
					dataForScrollGlobal[num3].timeOfMsgHrs += hrsdiff;
				}
			}
			secdiff = 61;
		}
		// While the panel is open, each change of wall-clock second adds one second to every
		// message's age, carrying into minutes, hours and days.
		if (dataForScroll != null && once && DateTime.Now.Second != mySecond)
		{
			for (int num4 = 0; num4 < dataForScroll.Count; num4++)
			{
				dataForScroll[num4].timeOfMsgSec += 1f;
				if (dataForScroll[num4].timeOfMsgSec > 59f)
				{
					dataForScroll[num4].timeOfMsgMin += 1f;
					dataForScroll[num4].timeOfMsgSec = 0f;
				}
				if (dataForScroll[num4].timeOfMsgMin > 59f)
				{
					dataForScroll[num4].timeOfMsgHrs += 1f;
					dataForScroll[num4].timeOfMsgMin = 0f;
				}
				if (dataForScroll[num4].timeOfMsgHrs > 23f)
				{
					dataForScroll[num4].timeOfMsgDay += 1f;
					dataForScroll[num4].timeOfMsgHrs = 0f;
				}
			}
		}
		if (dataForScrollGlobal != null && once && DateTime.Now.Second != mySecond)
		{
			for (int num5 = 0; num5 < dataForScrollGlobal.Count; num5++)
			{
				dataForScrollGlobal[num5].timeOfMsgSec += 1f;
				if (dataForScrollGlobal[num5].timeOfMsgSec > 59f)
				{
					dataForScrollGlobal[num5].timeOfMsgMin += 1f;
					dataForScrollGlobal[num5].timeOfMsgSec = 0f;
				}
				if (dataForScrollGlobal[num5].timeOfMsgMin > 59f)
				{
					dataForScrollGlobal[num5].timeOfMsgHrs += 1f;
					dataForScrollGlobal[num5].timeOfMsgMin = 0f;
				}
				if (dataForScrollGlobal[num5].timeOfMsgHrs > 23f)
				{
					dataForScrollGlobal[num5].timeOfMsgDay += 1f;
					dataForScrollGlobal[num5].timeOfMsgHrs = 0f;
				}
			}
		}
		if (once && DateTime.Now.Second != mySecond)
		{
			for (int num6 = 0; num6 < parseData.inbox.Count; num6++)
			{
				parseData.inbox[num6].timeOfMsgSec += 1f;
				if (parseData.inbox[num6].timeOfMsgSec > 59f)
				{
					parseData.inbox[num6].timeOfMsgMin += 1f;
					parseData.inbox[num6].timeOfMsgSec = 0f;
				}
				if (parseData.inbox[num6].timeOfMsgMin > 59f)
				{
					parseData.inbox[num6].timeOfMsgHrs += 1f;
					parseData.inbox[num6].timeOfMsgMin = 0f;
				}
				if (parseData.inbox[num6].timeOfMsgHrs > 23f)
				{
					parseData.inbox[num6].timeOfMsgDay += 1f;
					parseData.inbox[num6].timeOfMsgHrs = 0f;
				}
			}
		}
		// The second is recorded after all three lists have been ticked, so each list gets the
		// same tick.
		mySecond = DateTime.Now.Second;
		// While the panel is open, a touch to the right of the panel's width closes everything. A
		// touch in the chat button's column also plays the button sound. Each device factor uses
		// the panel width that Start used: 38% of scrnWidth, 427.5, 615.6 or 40.5% of the screen.
		if ((Input.GetMouseButtonDown(0) || Input.touchCount > 0) && once)
		{
			Vector2 vector = (Input.touchCount <= 0) ? ((Vector2)Input.mousePosition) : Input.GetTouch(0).position;
			if (SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone4")
			{
				if (new Rect((float)scrnWidth * 0.38f, 0f, scrnWidth, Screen.height).Contains(vector))
				{
					if (new Rect((float)scrnWidth * 0.38f, 0f - chatButton.position.y, chatButton.width, Screen.height).Contains(vector))
					{
						btnSound.Play();
					}
					chatButton.positionTo(0.2f, chatbuttonpos0, Easing.Exponential.easeOut);
					chatBoxtab.positionTo(0.2f, boxtabpos0, Easing.Exponential.easeOut);
					once = false;
					chattabBackGround.positionTo(0.2f, backgroundpos0, Easing.Exponential.easeOut);
					if (!InboxClicked)
					{
						chatBox.positionTo(0.2f, chatboxpos0, Easing.Exponential.easeOut);
						chatTab.positionTo(0.2f, chattabpos0, Easing.Exponential.easeOut);
					}
					if (seprationLine != null)
					{
						seprationLine.positionTo(0.2f, linepos0, Easing.Exponential.easeOut);
					}
					crossBtn.hidden = true;
				}
			}
			else if (SceneLoader.DEVICEFACTOR == "_iphone6")
			{
				if (new Rect(427.5f, 0f, 1125f, Screen.height).Contains(vector))
				{
					if (new Rect(427.5f, 0f - chatButton.position.y, chatButton.width, Screen.height).Contains(vector))
					{
						btnSound.Play();
					}
					chatButton.positionTo(0.2f, chatbuttonpos0, Easing.Exponential.easeOut);
					chatBoxtab.positionTo(0.2f, boxtabpos0, Easing.Exponential.easeOut);
					once = false;
					chattabBackGround.positionTo(0.2f, backgroundpos0, Easing.Exponential.easeOut);
					if (!InboxClicked)
					{
						chatBox.positionTo(0.2f, chatboxpos0, Easing.Exponential.easeOut);
						chatTab.positionTo(0.2f, chattabpos0, Easing.Exponential.easeOut);
					}
					if (seprationLine != null)
					{
						seprationLine.positionTo(0.2f, linepos0, Easing.Exponential.easeOut);
					}
					crossBtn.hidden = true;
				}
			}
			else if (SceneLoader.DEVICEFACTOR == "_iphone6p")
			{
				if (new Rect(615.6f, 0f, 1620f, Screen.height).Contains(vector))
				{
					if (new Rect(615.6f, 0f - chatButton.position.y, chatButton.width, Screen.height).Contains(vector))
					{
						btnSound.Play();
					}
					chatButton.positionTo(0.2f, chatbuttonpos0, Easing.Exponential.easeOut);
					chatBoxtab.positionTo(0.2f, boxtabpos0, Easing.Exponential.easeOut);
					once = false;
					chattabBackGround.positionTo(0.2f, backgroundpos0, Easing.Exponential.easeOut);
					if (!InboxClicked)
					{
						chatBox.positionTo(0.2f, chatboxpos0, Easing.Exponential.easeOut);
						chatTab.positionTo(0.2f, chattabpos0, Easing.Exponential.easeOut);
					}
					if (seprationLine != null)
					{
						seprationLine.positionTo(0.2f, linepos0, Easing.Exponential.easeOut);
					}
					crossBtn.hidden = true;
				}
			}
			else if (new Rect((float)Screen.width * 0.405f, 0f, Screen.width, Screen.height).Contains(vector))
			{
				if (new Rect((float)Screen.width * 0.405f, 0f - chatButton.position.y, chatButton.width, Screen.height).Contains(vector))
				{
					btnSound.Play();
				}
				chatButton.positionTo(0.2f, chatbuttonpos0, Easing.Exponential.easeOut);
				chatBoxtab.positionTo(0.2f, boxtabpos0, Easing.Exponential.easeOut);
				once = false;
				chattabBackGround.positionTo(0.2f, backgroundpos0, Easing.Exponential.easeOut);
				if (!InboxClicked)
				{
					chatBox.positionTo(0.2f, chatboxpos0, Easing.Exponential.easeOut);
					chatTab.positionTo(0.2f, chattabpos0, Easing.Exponential.easeOut);
				}
				if (seprationLine != null)
				{
					seprationLine.positionTo(0.2f, linepos0, Easing.Exponential.easeOut);
				}
				crossBtn.hidden = true;
			}
		}
		// When the chat button may not be shown (for example, while the toolkit has outside touch
		// control) and the panel is open, the panel is closed and the button hidden.
		if (!show_chatButton && once && !chatButton.hidden)
		{
			chatButton.positionTo(0.2f, chatbuttonpos0, Easing.Exponential.easeOut);
			chatBoxtab.positionTo(0.2f, boxtabpos0, Easing.Exponential.easeOut);
			once = false;
			chattabBackGround.positionTo(0.2f, backgroundpos0, Easing.Exponential.easeOut);
			if (!InboxClicked)
			{
				chatBox.positionTo(0.2f, chatboxpos0, Easing.Exponential.easeOut);
				chatTab.positionTo(0.2f, chattabpos0, Easing.Exponential.easeOut);
			}
			if (seprationLine != null)
			{
				seprationLine.positionTo(0.2f, linepos0, Easing.Exponential.easeOut);
			}
			chatButton.hidden = true;
			crossBtn.hidden = true;
		}
		if (show_chatButton && chatButton.hidden)
		{
			chatButton.hidden = false;
		}
		if (!show_chatButton && !once)
		{
			chatButton.hidden = true;
			crossBtn.hidden = true;
		}
		if (chatButton.hidden && !alert_buttonBg.hidden)
		{
			alert_button.hidden = true;
			alert_buttonBg.hidden = true;
		}
		// Polling runs only when the button may be shown, chat is not blocked and the parser
		// allows chat clicks.
		if (!show_chatButton || LeaderBoardParsing.destroy_number == 5 || !parseData.canClickonChatButton)
		{
			return;
		}
		// time builds up frame time, and every six seconds all three lists are fetched again.
		// Global chat is skipped while muted.
		if (time > 6f)
		{
			time = 0f;
			show_message_local();
			if (block_timmer < 0f)
			{
				show_message_global();
			}
			show_message_Inbox();
		}
		else
		{
			time += Time.deltaTime;
		}
		// Tracks the highest serial number seen at the head of each raw reply. If nothing has
		// arrived and no inbox request has been made yet, the fetch is repeated.
		if (parseData.localMessage != null)
		{
			locallist = (ArrayList)parseData.localMessage["data"];
		}
		if (parseData.localMessage != null && locallist != null && locallist.Count > 0)
		{
			int count = locallist.Count;
			localhash = (Hashtable)locallist[0];
			if (count > -1 && serial_number_local < int.Parse(localhash["serial_number"].ToString()))
			{
				serial_number_local = int.Parse(localhash["serial_number"].ToString());
			}
		}
		else if (dataForScroll.Count == 0 && !oneCall)
		{
			show_message_local();
		}
		// globallist is refreshed only once it has been assigned by an earlier reply.
		if (parseData.globlalMessage != null && globallist != null)
		{
			globallist = (ArrayList)parseData.globlalMessage["data"];
		}
		if (parseData.globlalMessage != null && parseData.globlalMessage.ToString() != string.Empty && parseData.globlalMessage["data"] != null && globallist != null && globallist.Count > 0)
		{
			globalhash = (Hashtable)globallist[0];
			if (serial_number_global < int.Parse(globalhash["serial_number"].ToString()))
			{
				serial_number_global = int.Parse(globalhash["serial_number"].ToString());
			}
		}
		else if (dataForScrollGlobal.Count == 0 && !oneCall)
		{
			show_message_global();
		}
		if (parseData.InboxMessages != null)
		{
			inboxlist = (ArrayList)parseData.InboxMessages["data"];
		}
		// The inbox cursor reads the raw InboxMessages reply, and the fetch is retried when that
		// reply is empty and oneCall is still false.
		if (parseData.inbox != null && parseData.inbox.ToString() != string.Empty && parseData.inbox.Count > 0 && parseData.InboxMessages["data"].ToString() != string.Empty)
		{
			inboxlist = (ArrayList)parseData.InboxMessages["data"];
			inboxhash = (Hashtable)inboxlist[0];
			if (serial_number_inbox < int.Parse(inboxhash["serial_number"].ToString()))
			{
				serial_number_inbox = int.Parse(inboxhash["serial_number"].ToString());
			}
		}
		else if (parseData != null && parseData.InboxMessages != null && parseData.InboxMessages.Count == 0 && !oneCall)
		{
			show_message_Inbox();
		}
	}

	/// <summary>
	/// The common toolkit's atlas. OnGUI draws rank icons and the report arrow from sub-rectangles
	/// of it.
	/// </summary>
	public Texture getRankImage()
	{
		return commonToolkit.textureMain;
	}

	/// <summary>
	/// The legion symbol toolkit's atlas, used for legion icons in the global list and the inbox.
	/// </summary>
	public Texture getPlatoonImage()
	{
		return platoonsymbolkit.textureMain;
	}

	/// <summary>
	/// Same closing sequence as the "backbutton" touch, for callers outside this class such as a
	/// back-key handler.
	/// </summary>
	public void closeChatOnBack()
	{
		closingChat = chatBoxtab.positionTo(0.2f, boxtabpos0, Easing.Exponential.easeOut);
		closingChat.onComplete += WindowAnimCompleted;
		once = false;
		chattabBackGround.positionTo(0.2f, backgroundpos0, Easing.Exponential.easeOut);
		if (!InboxClicked)
		{
			chatBox.positionTo(0.2f, chatboxpos0, Easing.Exponential.easeOut);
			chatTab.positionTo(0.2f, chattabpos0, Easing.Exponential.easeOut);
		}
		if (seprationLine != null)
		{
			seprationLine.positionTo(0.2f, linepos0, Easing.Exponential.easeOut);
		}
	}

	/// <summary>
	/// False while the toolkit is using outside touch control or forceClose is set. Update then
	/// hides the chat button and closes an open panel.
	/// </summary>
	public static bool show_chatButton = true;

	private string stringToEdit = string.Empty;

	/// <summary>
	/// Panel width base for some device factors. It stays 960 unless Start replaces it for short
	/// screens or lower Android devices.
	/// </summary>
	private int scrnWidth = 960;

	/// <summary>
	/// Multiplier for pixel offsets and sizes in OnGUI. Start sets it per device type, for example
	/// 2 for a 1536-pixel-high screen on the large-skin path.
	/// </summary>
	private float device_int = 1f;

	/// <summary>
	/// Scale for tab sprites and the selected tab caption. Start derives it from the panel width
	/// for most device factors.
	/// </summary>
	private float adjustmentFactor = 1f;

	/// <summary>
	/// Multiplies buttonPos for the selected tab sprites, lowering them slightly compared with the
	/// unselected ones.
	/// </summary>
	private float adjustmentFactor2 = 1f;

	/// <summary>
	/// Vertical scale of the tab sprites.
	/// </summary>
	private float adjustmentFactor3 = 1f;

	/// <summary>
	/// Scales the x position of the status and timestamp column in every list.
	/// </summary>
	private float _timeFactor = 1f;

	/// <summary>
	/// Scales the x position of the Accept button in legion join requests. Set to 0.5 or 0.4 for
	/// some device factors.
	/// </summary>
	private float sixPfactor = 1f;

	/// <summary>
	/// Set once the "Join a Legion" layout has been applied, so Hide_data runs only once for it.
	/// </summary>
	public bool isfirstTimeDone;

	private float widthFactorForMainWindow = 1f;

	private float heightFactorForMainWindow = 1f;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy. Other scripts reach the live chat through it.
	/// </summary>
	public static Load_chat instance;

	/// <summary>
	/// Substrings removed from outgoing messages by the send handler. The quote, backslash and
	/// apostrophe entries are never removed, because any message containing one skips the filter.
	/// </summary>
	private string[] filterword = new string[17]
	{
		"piss", "fuck", "suck", "tits", "feck", "Bastard", "bitch", "Dickhead", "asshole", "Whore",
		"Faggot", "Dick", "Cuckold", "Slut", "\"", "\\", "'"
	};

	/// <summary>
	/// Vertical anchor of the tab row, from the panel's bottom-left.
	/// </summary>
	private float buttonPos = 1f;

	private float textboxPosFactor = 1f;

	public UIToolkit ToolKitText;

	public UIToolkit platoonsymbolkit;

	public UIToolkit Toolkit1;

	public UIToolkit commonToolkit;

	/// <summary>
	/// Close button, shown only while the panel is open. Hidden again in WindowAnimCompleted or by
	/// the closing paths.
	/// </summary>
	private UIButton crossBtn;

	/// <summary>
	/// Toggle for opening the panel. Its hidden state also controls the unread badge.
	/// </summary>
	private UIButton chatButton;

	private UIButton sendButton;

	/// <summary>
	/// DB1 and DB2 are the invisible hit areas over the legion and global tabs. DB3 is the hit area
	/// over the text field.
	/// </summary>
	private UIButton dummyButton1;

	private UIButton dummyButton2;

	/// <summary>
	/// Transparent hit area over the text field. Touching it while the panel is open opens the
	/// native keyboard.
	/// </summary>
	private UIButton dummyButton3;

	/// <summary>
	/// Exists only when the profile shows a legion. Several methods check it for null to tell
	/// whether the legion header is present.
	/// </summary>
	private UIButton InfoButton;

	private UIButton inboxDummyButton;

	private UISprite buttoniconC;

	private UISprite platoonImage;

	private UISprite chatBox;

	private UISprite chatBoxtab;

	private UISprite chatTab;

	/// <summary>
	/// Selected and unselected sprites for the legion tab (1), global tab (2) and inbox tab (3).
	/// The hidden flags of the selected sprites are what the code reads to find the current tab.
	/// </summary>
	private UISprite chatTabselected1;

	private UISprite chatTabselected2;

	private UISprite chatTabUnselected1;

	private UISprite chatTabUnselected2;

	/// <summary>
	/// Separator under the panel header. Its height on the panel depends on whether a legion header
	/// is shown and which tab is active.
	/// </summary>
	private UISprite seprationLine;

	private UISprite chatTabUnselected3;

	private UISprite chatTabselected3;

	private UISprite chattabBackGround;

	private UISprite alert_buttonBg;

	private UISprite alert_button3bg;

	/// <summary>
	/// Static open flag of the panel. It is set when the chat button opens the panel and cleared by
	/// every closing path. It controls drawing, age ticking and outside-tap closing.
	/// </summary>
	public static bool once;

	private UITextInstance alert_button1;

	private UITextInstance alert_button2;

	private UITextInstance alert_button3;

	private UITextInstance alert_button;

	/// <summary>
	/// Set by Load_PersonalData. The input line is drawn only after the profile has loaded.
	/// </summary>
	private bool canTakeInput;

	private UIText text1;

	private UITextInstance platoon_text;

	private UITextInstance global_text;

	private UITextInstance inbox_text;

	private Vector2 pos;

	/// <summary>
	/// The native keyboard in use, or null. Nulled by sending and by tapping outside it.
	/// </summary>
	private TouchScreenKeyboard keyboard;

	/// <summary>
	/// Half-transparent white used when drawing every separator line texture.
	/// </summary>
	public Color chatSeparationLineColor = new Color(1f, 1f, 1f, 0.5f);

	/// <summary>
	/// Alpha 0 keeps the hit-area buttons invisible while they still receive touches.
	/// </summary>
	public Color dummyBtNColor = new Color(255f, 255f, 255f, 0f);

	/// <summary>
	/// Skin for every OnGUI label. The code indexes customStyles directly (1, 3, 9, 10, 12, 14, 15,
	/// 16, 17), so the skin assets must define at least 18 custom styles.
	/// </summary>
	public GUISkin guiSkin;

	private Dictionary<string, string> myDic;

	/// <summary>
	/// The parser on the same GameObject. It supplies the profile, all three message sources and
	/// the inbox list, and performs every send and response.
	/// </summary>
	private LeaderBoardParsing parseData;

	/// <summary>
	/// Legion chat entries in the order they were appended, including join requests. OnGUI draws
	/// them from the end of the list backwards.
	/// </summary>
	private List<scrollContent> dataForScroll;

	/// <summary>
	/// Global chat entries, drawn from the end of the list backwards.
	/// </summary>
	private List<scrollContent> dataForScrollGlobal;

	public Texture2D SeprationLine;

	public Texture2D redButton;

	public Texture2D yellowButton;

	public Texture rank_image;

	public Texture platoon_image;

	private UIUVRect myRect;

	/// <summary>
	/// Top offset of the legion header controls, set per device factor.
	/// </summary>
	private float platoonYpos;

	/// <summary>
	/// Per-tab drafts. The send handler empties the selected tab's draft, and OnGUI restores it
	/// into an empty keyboard.
	/// </summary>
	private string global_string = string.Empty;

	private string platoon_string = string.Empty;

	public Vector3 _scale115f = new Vector3(1.15f, 1.15f, 1.15f);

	/// <summary>
	/// Device-tuned pixel offsets: 1 shifts timestamps, 2 shifts separators, 3 is the gap between
	/// rows, and 4 shifts global-list text.
	/// </summary>
	private float _dFactor1;

	private float _dFactor2;

	private float _dFactor3;

	private float _dFactor4;

	/// <summary>
	/// Extra x offset for the input line on two screen widths. Otherwise 0.
	/// </summary>
	private float adjustingFactorForNewRes;

	public static bool info_clicked;

	public static bool loadPersonalProfileAgain;

	public AudioClip buttonSound;

	/// <summary>
	/// Closed-state positions recorded in Start. Opening moves each element 98% of the panel width
	/// to the right of its position, and closing returns it.
	/// </summary>
	private Vector3 chatbuttonpos0;

	private Vector3 boxtabpos0;

	private Vector3 backgroundpos0;

	private Vector3 chatboxpos0;

	private Vector3 chattabpos0;

	/// <summary>
	/// Closed-state separator position. Unlike the others, it is recomputed whenever the
	/// separator's height changes for a tab or header state.
	/// </summary>
	private Vector3 linepos0;

	/// <summary>
	/// GUI draw depth copied from the UI component in Start.
	/// </summary>
	private int depth;

	/// <summary>
	/// The closing slide of the panel. Its completion hides the close button.
	/// </summary>
	private UIAnimation closingChat;

	public AudioSource btnSound;

	/// <summary>
	/// The first legion entry's serial number, persisted between scenes. When it changes, the seen
	/// count resets to zero.
	/// </summary>
	private int platoon_last_serialno;

	private UISprite platoonSign;

	private UITextInstance sendText;

	private UITextInstance infoText;

	/// <summary>
	/// True once the profile has loaded. Opening the panel then applies the header-less layout to
	/// players without a legion.
	/// </summary>
	private bool personalInfoLOaded;

	private UISprite rankImage;

	private Hashtable localhash;

	private Hashtable globalhash;

	private Hashtable inboxhash;

	private ArrayList locallist;

	private ArrayList globallist;

	private ArrayList inboxlist;

	/// <summary>
	/// Global room id shared by every instance. 0 until the first global reply provides it, and
	/// reset in OnDestroy.
	/// </summary>
	public static int chatroomId;

	private int requestTodelete;

	/// <summary>
	/// Serial number of the legion entry that a "Response" message asked to remove. OnGUI removes
	/// that entry when it draws the legion list.
	/// </summary>
	private int serial_numberTodelete;

	/// <summary>
	/// Starting serial for global chat, taken from the element that supplied the room id.
	/// </summary>
	private int serialGlobalChatno;

	/// <summary>
	/// Guard against sending twice. Set when sending begins and cleared only by a successful send
	/// or an empty draft.
	/// </summary>
	private bool sendOnce;

	/// <summary>
	/// Number of legion messages seen, compared with dataForScroll.Count to work out the unread
	/// badge.
	/// </summary>
	private int platoon_count;

	/// <summary>
	/// Number or serial of inbox messages seen. It also serves as the starting serial when the
	/// inbox list is empty.
	/// </summary>
	private int inbox_count;

	public static bool platoonProfileByChat;

	private int inbox_msgCount;

	/// <summary>
	/// Senders reported in this session. A sender already listed gets a notification instead of a
	/// second report.
	/// </summary>
	private int[] userReported = new int[3];

	/// <summary>
	/// Per-frame factor that slows the fling speed in the stable coroutine.
	/// </summary>
	private float decelerationSpeed = 0.8f;

	/// <summary>
	/// True while a fling is scrolling. A new press clears it, and the REPORT button is ignored
	/// while it is true.
	/// </summary>
	private bool running = true;

	private Queue<float> _velocities = new Queue<float>(3);

	private UISprite arrow;

	private UITextureInfo arrowInfo;

	private UITextureInfo buttonbg;

	private UIButton yellowButton1;

	private UIButton yellowButton2;

	private UITextInstance upgrade;

	private UITextInstance downgrade;

	private Rect arrowrect;

	private Rect buttonrect;

	private Rect bgrect;

	/// <summary>
	/// Width multiplier for the timestamp and status labels. 1 unless a device type changes it.
	/// </summary>
	private float ipad_3 = 1f;

	/// <summary>
	/// Cursor glyph for the input line. It switches between "l" and empty every second.
	/// </summary>
	private string blink_coursr = "l";

	/// <summary>
	/// Seconds built up on Repaint events, reset every 2 s to make the cursor blink.
	/// </summary>
	private float blink_count;

	/// <summary>
	/// Text measuring and rendering helper added in Start. It sets message sizes and draws every
	/// wrapped label.
	/// </summary>
	private OSFontToTexture OFT;

	/// <summary>
	/// Subtracted from label y positions. Always 0, because Start multiplies 0 by device_int.
	/// </summary>
	private float font_margin;

	/// <summary>
	/// Set once a trailing dot has been added for a double space, so the dot is not added again
	/// every frame.
	/// </summary>
	private bool dotDisplay;

	/// <summary>
	/// The text shown in the input line, synced from the keyboard and cleared after a send.
	/// </summary>
	private string display_text = string.Empty;

	private float seperationLinePos;

	/// <summary>
	/// Holds the fraction 0.6 until Start replaces it with the pixel width.
	/// </summary>
	private float seperationLineWidth = 0.6f;

	/// <summary>
	/// Scroll offset shared by all three tabs. It stays at 0 or below, with more negative values
	/// showing later rows. Reset on tab changes and after sends.
	/// </summary>
	private float scrollHeight;

	/// <summary>
	/// Content heights of the three lists. Each is rebuilt while drawing and limits the scroll
	/// range on the next frame.
	/// </summary>
	private float totalHeightOfChat;

	private float totalHeightOfChatGlobal;

	private float totalHeightOfInbox;

	/// <summary>
	/// Last pointer y values. Their gap drives drag scrolling and closes the report pop-up after a
	/// drag of more than 60 × device_int.
	/// </summary>
	private float touchBegin;

	private float touchEnd;

	private Touch touch;

	/// <summary>
	/// Index in dataForScrollGlobal of the row whose report pop-up is open.
	/// </summary>
	private int person_number;

	/// <summary>
	/// GUI-space top-left of the report pop-up, next to the tapped row.
	/// </summary>
	private Vector2 touchPosition;

	/// <summary>
	/// Seconds since the last poll. The lists are fetched again once it passes 6.
	/// </summary>
	private float time;

	/// <summary>
	/// True while a report pop-up is open, which also disables the other row hit areas.
	/// </summary>
	private bool show_options;

	/// <summary>
	/// Static count of reports remembered in userReported, capped at 3.
	/// </summary>
	public static int noOfuserRepoted;

	/// <summary>
	/// Highest serial number seen at the head of each raw reply. −1 until data arrives.
	/// </summary>
	private int serial_number_local = -1;

	private int serial_number_global = -1;

	private int serial_number_inbox = -1;

	/// <summary>
	/// True while the inbox tab is showing. It selects the inbox body in OnGUI and keeps the input
	/// box closed.
	/// </summary>
	private bool InboxClicked;

	/// <summary>
	/// Static flag set by show_message_Inbox. Once set, Update's retry branches for empty replies
	/// stop.
	/// </summary>
	public static bool oneCall;

	/// <summary>
	/// Wall-clock second of the last age tick.
	/// </summary>
	private int mySecond;

	/// <summary>
	/// Seconds of global-chat mute left. Negative means not muted, and the countdown stops once it
	/// goes below 0.
	/// </summary>
	private float block_timmer = -1f;

	/// <summary>
	/// Mute time left, split into whole days, hours and minutes for the muted notice.
	/// </summary>
	private float blockDay;

	private float blockHrs;

	private float blockmin;

	/// <summary>
	/// Static. While set, Update keeps the chat button hidden and skips all other work.
	/// </summary>
	private float blocksec;

	public static bool forceClose;

	/// <summary>
	/// Elapsed-time parts added to message ages when the panel is reopened.
	/// </summary>
	private int mindiff;

	private int hrsdiff;

	/// <summary>
	/// 61 is the "not recording" marker used by the reopen catch-up in Update.
	/// </summary>
	private int secdiff = 61;

	/// <summary>
	/// The last three drag speeds in pixels per second. Their average starts the fling.
	/// </summary>
	private Queue<float> _velocities1 = new Queue<float>(3);

	private int ReloadDelete;

	private string reloadSerial = "0";

	private string serial_n0Reload = "0";
}
