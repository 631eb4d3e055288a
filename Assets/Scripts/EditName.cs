/*
 * Shows a popup for typing a new name and sends it to the server. It sets the player's profile
 * name, or, when editplatoonName holds a platoon record, that platoon's name. Start saves every
 * scene toolkit's outside-touch setting and blocks them all, then unblocks its own three kits;
 * enableToolkitTouches restores the saved values on Cancel or OK. Typing uses the native touch
 * keyboard. OnGUI copies its text into stringPlatoonName, capped at 20 characters, and draws it
 * over the chat box, while Update closes the keyboard on a touch outside it. OK posts the name as
 * JSON with the stored UID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EditName : MonoBehaviour {

    public UIToolkit Toolkit1;
    public UIToolkit textToolkit;
    public UIToolkit storeToolkit;
    /// <summary>
    /// When non-null, the popup edits the platoon whose "id" entry is sent; when null, it edits the
    /// player's own name.
    /// </summary>
    public static Hashtable editplatoonName;

    private TouchScreenKeyboard keyboard;
    private UIText text1;
    private string stringPlatoonName = string.Empty;
    static public string new_name_is = string.Empty;

    Dictionary<string, string> myDic;
    private int depth;
    public AudioClip buttonSound;

    /// <summary>
    /// Parallel to toolkits: kitstouch[i] holds the outside-touch value toolkits[i] had before this
    /// popup opened.
    /// </summary>
    private bool[] kitstouch;
    private Object[] toolkits;
    UISprite leaderBoardBackground;
    UISprite platoon_tab;
    public GUISkin mySkin;
	void Start ()
    {
        // Must run before the next three lines, which unblock this popup's own kits; in the other
        // order those kits would stay blocked.
        disableToolkitTouches();

        Toolkit1.useOutsideTouchControl = false;
        textToolkit.useOutsideTouchControl = false;
        storeToolkit.useOutsideTouchControl = false;
        // Both this object and the store kit move towards the camera along z so the popup draws in
        // front of the screen beneath it.
        storeToolkit.transform.position -= Vector3.forward * 1.2f;
        // Kept for GUI.depth in OnGUI so the text label uses this UI's draw depth.
        depth = gameObject.GetComponent<UI>().drawDepth;
        gameObject.transform.position -= Vector3.forward * 1.1f;
        // Only the _ipad3 device factor swaps the inspector skin for a dedicated one.
        if (SceneLoader.DEVICEFACTOR == "_ipad3")
            mySkin = (GUISkin)Resources.Load("NewGuiSkin_ipad3");
        myDic = new Dictionary<string, string>();
        text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
        edit_name();
	}
    void disableToolkitTouches()
    {
        toolkits = FindObjectsOfType(typeof(UIToolkit));
        kitstouch = new bool[toolkits.Length];

        for (int i = 0; i < toolkits.Length; i++)
        {
            kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
            ((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
        }
    }
    void enableToolkitTouches()
    {
        for (int i = 0; i < kitstouch.Length; i++)
        {
            // Toolkits destroyed since the popup opened are skipped.
            if (toolkits[i] != null)
            {
                ((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
            }
        }
    }
    public void edit_name()
    {
        // The outer window's width is a fraction of the screen on iPads and a fixed pixel width
        // per iPhone class, and the left offset centres it. For example, an 827.52-wide window on
        // a 1136-wide screen starts at (1136-827.52)/2/1136, about 0.136 of the width. Other
        // device factors create no outer window.
        if (SceneLoader.DEVICEFACTOR == "_ipad2" || SceneLoader.DEVICEFACTOR == "_ipad3")
        {
            leaderBoardBackground = Toolkit1.createBackground("Window.png", Screen.width*0.967f, 0.7f * Screen.height, 1);
            leaderBoardBackground.positionFromTopLeft(0.12f, (Screen.width - leaderBoardBackground.width) / 2.0f / Screen.width);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
        {
            leaderBoardBackground = Toolkit1.createBackground("Window.png", 827.52f, 0.7f * Screen.height, 1);
            leaderBoardBackground.positionFromTopLeft(0.12f, (Screen.width - leaderBoardBackground.width) / 2.0f / Screen.width);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            leaderBoardBackground = Toolkit1.createBackground("Window.png", 969.75f, 0.7f * Screen.height, 1);
            leaderBoardBackground.positionFromTopLeft(0.12f, (Screen.width - leaderBoardBackground.width) / 2.0f / Screen.width);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone6p")
        {
            leaderBoardBackground = Toolkit1.createBackground("Window.png", 1396.44f, 0.7f * Screen.height, 1);
            leaderBoardBackground.positionFromTopLeft(0.12f, (Screen.width - leaderBoardBackground.width) / 2.0f / Screen.width);
        }
       
        UISprite popup_background = Toolkit1.createBackground("Window.png", Screen.width*0.65f, 0.30f * Screen.height, 1);
        popup_background.parentUIObject = leaderBoardBackground;
        popup_background.positionCenter();

        UITextInstance heading1_tab = text1.addTextInstance("Enter new Platoon name here", 0, 0,1);
        heading1_tab.color = new Color(1, 1, 1, 1);
        heading1_tab.parentUIObject = popup_background;
        heading1_tab.positionFromTopRight(0.15f, 0.19f);

        platoon_tab = Toolkit1.createBackground("chat box.png",Screen.width*0.35f , Screen.height * 0.07f, 1);
        platoon_tab.parentUIObject = popup_background;
        platoon_tab.positionFromTopRight(0.32f, 0.15f);

        // An invisible button the size of the chat box catches taps on the text field and opens
        // the keyboard.
        UIButton dummyTextPlatooN = UIButton.create(Toolkit1, "chat box.png", "chat box.png", 0, 0);
        dummyTextPlatooN.setName("DummyPlatooNameBtn");
        dummyTextPlatooN.onTouchUpInside += buttonPressed;
        dummyTextPlatooN.setSize(platoon_tab.width, platoon_tab.height);
        dummyTextPlatooN.color = new Color(1, 1, 1, 0);
        dummyTextPlatooN.parentUIObject = popup_background;
        dummyTextPlatooN.positionFromTopRight(0.32f, 0.15f);

         UIButton price = UIButton.create(Toolkit1, "Button yellow.png", "Button yellow pressed.png", 0, 0);
         price.parentUIObject = popup_background;
        // The OK button is named "price" and handled under that name.
        price.Name = "price";
        price.onTouchUpInside += buttonPressed;
        price.touchDownSound = buttonSound;
        price.setSize(price.width * 0.8f, price.height * 0.6f);
        price.positionFromBottomRight(0.15f, 0.2f);
        UITextInstance ok = text1.addTextInstance("Ok", 0, 0, 1f);
        ok.parentUIObject = price;
        ok.positionCenter();
        ok.color = new Color(0f, 0f, 0f, 255f);

        UIButton cancel = UIButton.create(Toolkit1, "Button yellow.png", "Button yellow pressed.png", 0, 0);
        cancel.parentUIObject = popup_background;
        cancel.Name = "cancel";
        cancel.onTouchUpInside += buttonPressed;
        cancel.touchDownSound = buttonSound;
        cancel.setSize(cancel.width * 0.8f, cancel.height * 0.6f);
        cancel.positionFromBottomRight(0.15f, 0.43f);
        UITextInstance cancel1 = text1.addTextInstance("Cancel", 0, 0, 1f);
        cancel1.parentUIObject = cancel;
        cancel1.positionCenter();
        cancel1.color = new Color(0f, 0f, 0f, 255f);

        UISprite colonel = storeToolkit.addSprite("Colonel image.png", 0, 0);
        colonel.parentUIObject = popup_background;
        colonel.positionFromLeft(0.1f);
    }


    void buttonPressed(UIButton sender)
    {
        // hideInput hides the keyboard's own input line, so the OnGUI label is the only visible
        // text. Loading the current name lets editing continue from where it stopped.
        if (sender.Name == "DummyPlatooNameBtn")
        {
            TouchScreenKeyboard.hideInput = true;
            if (keyboard == null)
            {
                keyboard = TouchScreenKeyboard.Open(string.Empty);
            }
            keyboard.text = stringPlatoonName;
            keyboard.active = true;
        }
        else if (sender.Name == "cancel")
        {
            // Cancel restores touches, removes the popup and sets CreatePlatoon.display_info; only
            // for a profile edit does it reopen the PersonalProfile screen.
            if (keyboard != null)
            {
                keyboard.active = false;
                keyboard = null;
            }
            CreatePlatoon.display_info = true;
            enableToolkitTouches();
            Destroy(gameObject);
            if (editplatoonName == null)
            {
                muNewProfile.personal = (GameObject)Instantiate(Resources.Load("PersonalProfile"));
                muNewProfile.personal.SendMessage("load_Mypersonal_data", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (sender.Name == "price")
        {
            if (keyboard != null)
            {
                keyboard.active = false;
                keyboard = null;
            }
            new_name_is = stringPlatoonName;
            enableToolkitTouches();
            // A blank or whitespace-only name sends nothing and leaves the popup open, though
            // touches elsewhere have already been restored.
            if (stringPlatoonName.Trim() != string.Empty)
            {
                if (editplatoonName != null)
                {
                    savePlatoonNAme();
                }
                else
                {
                    save_name();
                }
            }
        }
    }

    void savePlatoonNAme()
    {

        // Sends {"legion_name": name} with the platoon id; the popup is destroyed when the request
        // completes, whatever the reply.
        myDic.Clear();
        myDic.Add("legion_name", stringPlatoonName);
        string json_data = MiniJSON.jsonEncode(myDic);

        StartCoroutine(DataToURLPlatoon(json_data, editplatoonName["id"].ToString()));
    }

    public IEnumerator DataToURLPlatoon(string json_data, string legionid)
    {
        WWWForm form = new WWWForm();
        string uid = AppPrefsNew.GetString("UID", string.Empty);
        form.AddField("device_id", uid);
        form.AddField("legion_id", string.Empty + legionid);
        form.AddField("json", json_data);

        WWW www = new WWW(ServerUrls.url_CreateLegion, form);
        yield return www;

        www.Dispose();
        www = null;

        Destroy(gameObject);
        editplatoonName = null;
        CreatePlatoon.display_info = true;
    }

    public void save_name()
    {
        // Clearing before Add avoids a duplicate-key exception when OK is pressed again after an
        // earlier attempt.
        if (myDic.ContainsKey("name"))
        {
            myDic.Clear();
        }
        myDic.Add("name", stringPlatoonName);
        string json_data = MiniJSON.jsonEncode(myDic);
        StartCoroutine(DataToURL(json_data, stringPlatoonName));
    }

    public IEnumerator DataToURL(string json_data, string name)
    {

        WWWForm form = new WWWForm();
        string uid = AppPrefsNew.GetString("UID", string.Empty);
        form.AddField("device_id", uid);
        form.AddField("json", MiniJSON.jsonEncode(myDic));

        WWW www = new WWW(ServerUrls.url_UpdateUserProfile, form);
        yield return www;
        string responseText = www.text;

        www.Dispose();
        www = null;

        // Only the exact reply "true" closes the popup, clears the cached leaderboard table and
        // reopens the profile; any other reply leaves the popup on screen.
        if (responseText == "true")
        {
            Destroy(gameObject);
            LeaderBoardParsing.storageTabel5 = null;

            muNewProfile.personal = (GameObject)Instantiate(Resources.Load("PersonalProfile"));
            muNewProfile.personal.SendMessage("load_Mypersonal_data", SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnGUI()
    {
        GUI.depth = depth;        
        GUI.skin = mySkin;
        GUI.color = Color.black;
        if (keyboard != null)
        {
            // Input is cut to 20 characters on every GUI pass, and while the keyboard is open the
            // label ends with "|" as a cursor.
            if (keyboard.text.Length > 20)
            {
                keyboard.text = keyboard.text.Remove(20);
            }
            stringPlatoonName = keyboard.text;
            // The sprite's y is negated for the GUI rectangle, and the label is placed 20 pixels
            // in and 5 down from the chat box's position.
            GUI.Label(new Rect(platoon_tab.position.x + 20, -platoon_tab.position.y + 5, platoon_tab.width * 0.76f, platoon_tab.height * 0.85f), keyboard.text + "|", mySkin.customStyles[7]);
        }
        else
        {
            GUI.Label(new Rect(platoon_tab.position.x + 20, -platoon_tab.position.y + 5, platoon_tab.width * 0.76f, platoon_tab.height * 0.85f), stringPlatoonName, mySkin.customStyles[8]);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (keyboard != null)
        {
            if (Input.GetMouseButtonDown(0) || Input.touchCount > 0)
            {
                // Touch positions count y from the bottom, so this rectangle is the screen above
                // the keyboard's height. A press there closes the keyboard, and the typed text
                // stays in stringPlatoonName.
                Vector2 position = Input.touchCount > 0 ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
                if (new Rect(0, TouchScreenKeyboard.area.height, Screen.width, Screen.height - TouchScreenKeyboard.area.height).Contains(position))
                {
                    keyboard.active = false;
                    keyboard = null;
                }
            }
        }
    }
}
