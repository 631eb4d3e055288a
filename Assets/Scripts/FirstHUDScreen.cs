/*
 * Shows the pre-mission HUD: a top bar with episode, mission and weapon labels, and a bottom bar
 * where the mission's long objective is typed out letter by letter next to a START button. Start
 * builds everything in one pass, choosing font sizes and scales from the SceneLoader device
 * values, and reads the objective text from the Constant.CSVEpisode1 table. Outside the tutorial
 * the typing coroutine starts at once. In the tutorial, level 6, the button stays hidden until
 * StartTextanimation is called. Pressing START shows the whole objective, stops the typing and
 * hands off to the CameraTransitions component on the "DemoCam" object.
 */
using UnityEngine;
using System.Collections;
public class FirstHUDScreen : MonoBehaviour
{
    public AudioClip sound;
    public UIToolkit buttonToolkit, buttonToolkit2;
    public UIToolkit textToolkit;
    UIText text1, text2,text3, text4;
    UITextInstance LongObjective, Mission, Weapon, Episode;
    public UIButton startbutton;
    public string longObj;
    public string episode;
    public string mission;
    public string weapon;
    /// <summary>
    /// Set in Start to GlobalScript.episode + 1, so it is 1-based, and used both for the "Episode:"
    /// label and for the objective table index.
    /// </summary>
    public static int episodeNo=0;
    /// <summary>
    /// Seconds between typed letters; animatetext reads it before each wait, so changing it affects
    /// the typing still in progress.
    /// </summary>
    float letterWaitTime;

    public static FirstHUDScreen instance;
    GameObject demoCam;
    public static bool stop_anim;
    public static bool gamestarted;
    UITextInstance buttonName;
    public string LongObj = string.Empty;
    /// <summary>
    /// Handle of the running typing coroutine, kept so buttonPressed can stop it; it stays null in
    /// the tutorial until StartTextanimation runs.
    /// </summary>
    Coroutine textAnimation;

    void Start()
    {
        // Level 6 switches on tutorial mode before anything else, because the end of Start reads
        // GlobalScript.isTutorial to decide between typing the objective and running the tutorial
        // step.
        if (GlobalScript.level == 6)
        {
            TutorialSteps.instance.isReached = true;
            GlobalScript.isTutorial = true;
            TutorialPopUps.CreateTutPop();
        }
        episodeNo =  GlobalScript.episode+1;
        instance = this;
        gamestarted = false;


        demoCam = GameObject.Find("DemoCam");


        // Both bars are 16% of the screen height; the top one is anchored at the top-left and the
        // bottom one at the bottom-left, and the labels below are parented to them.
        UISprite Background = buttonToolkit2.createBackground("White.png", Screen.width, Screen.height * 0.16f, new Color(0, 0, 0, 1), -2);
        Background.positionFromTopLeft(0, 0);
        UISprite newBackground = buttonToolkit2.createBackground("WindowChat.png", Screen.width, Screen.height * 0.16f, Color.black, -2);
        newBackground.positionFromBottomLeft(0, 0);

        ///iphoneScaling start

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            newBackground.scale = new Vector3(1, 1.4f, 1);
            Background.scale = new Vector3(1, 1.15f, 1);
        }

        ///iphoneScaling end

        UISprite lineMaker = buttonToolkit2.addSprite("Line.png", 0, 0, -3);
        // Each divider line is stretched to the bar width and sits on the inner edge: the bottom
        // of the top bar, and the top of the bottom bar.
        lineMaker.setSize(newBackground.width, lineMaker.height);
        lineMaker.parentUIObject = Background;
       lineMaker.positionFromBottomLeft(0, 0);


        UISprite lineMaker2 = buttonToolkit2.addSprite("Line.png", 0, 0, -3);
        lineMaker2.setSize(newBackground.width, lineMaker2.height);
        lineMaker2.parentUIObject = newBackground;
        lineMaker2.positionFromTopLeft(0, 0);

        episode = "Episode: " +episodeNo;
        mission = "Mission: " + GlobalScript.level;
        weapon = "Weapon: ";

        //For Episode and mission fonts

        switch (SceneLoader.Device_Type)
        {
            // text1 carries the episode, mission, weapon and START labels. iPad and iPhone 6 types
            // give it the 32 font, while the Iphone and IphoneWide types swap so text1 uses 24.
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:

                text1 = new UIText(textToolkit, "Go_32", "Go_32.png");
                text2 = new UIText(textToolkit, "Go_24", "Go_24.png");
                break;
            case DeviceResolutionType.Iphone:
                text2 = new UIText(textToolkit, "Go_32", "Go_32.png");
                text1 = new UIText(textToolkit, "Go_24", "Go_24.png"); 
                break;
            case DeviceResolutionType.IphoneWide:
                text2 = new UIText(textToolkit, "Go_32", "Go_32.png");
                text1 = new UIText(textToolkit, "Go_24", "Go_24.png"); 
                break;
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                text1 = new UIText(textToolkit, "Go_32", "Go_32.png");
                text2 = new UIText(textToolkit, "Go_24", "Go_24.png"); 
                break;
        }

        ///iphoneScaling start

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            text1.letterGapControl = 1.07f;
            text2.letterGapControl = 1.07f;
        }

        ///iphoneScaling end

        ///iphoneScaling start

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
            Episode = text1.addTextInstance(episode, 0, 0, 1.25f);
        else
           Episode = text1.addTextInstance(episode, 0, 0);

        ///iphoneScaling end

        Episode.parentUIObject = Background;
        // Positions are fractions of the parent bar: 0.1, 0.4 and 0.7 from the top stack the
        // episode, mission and weapon labels, all 2% in from the left.
        Episode.positionFromTopLeft(0.1f, 0.02f);
        Episode.color = GlobalScript.orangeNameColor;

        ///iphoneScaling start

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
            Mission = text1.addTextInstance(mission, 0, 0, 1.25f);
        else
           Mission = text1.addTextInstance(mission, 0, 0);

        ///iphoneScaling end

        Mission.parentUIObject = Background;
        Mission.positionFromTopLeft(0.4f, 0.02f);
        Mission.color = GlobalScript.orangeNameColor;

		if (GlobalScript.withDivine)
        {

            // The optional overlay is a green backdrop at 0.9 alpha, 68% of the screen height,
            // centred on screen.
            UISprite Div_background = buttonToolkit2.createBackground("White.png", Screen.width, Screen.height * 0.68f, new Color(0, 100.0f / 255.0f, 0, 0.9f), 2);
            Div_background.positionCenter();




        }



        longObj = "Long Objective";
        // A multiplayer enemy always gets "Bow"; otherwise the label follows the single-player
        // weapon, and any other enum value leaves just "Weapon: ".
        if (GlobalScript.ismultiplayerEnemy)
        {
            weapon += "Bow";
        }
        else
        {

            switch (PlayGameType.singlePlayWeapon)
            {
                case SinglePlayWeapon.Bow:

                    weapon += "Bow";
                    break;
                case SinglePlayWeapon.Spear:
                    weapon += "Spear";
                    break;
                case SinglePlayWeapon.Catapult:
                    weapon += "Catapult";
                    break;
            }
        }
            // The row index is level - 25 * (episodeNo - 1), which maps a level to its place
            // within a 25-level episode. Level 6 in episode 1 gives 25 - (25 - 6) = 6; level 30 in
            // episode 2 gives 25 - (50 - 30) = 5. This assignment overwrites the "Long Objective"
            // placeholder set above.
            longObj = Constant.CSVEpisode1[25 - (episodeNo * 25 - GlobalScript.level)][0][1];

        // The table text uses '#' where a comma should appear, so each '#' becomes a comma before
        // display.
        longObj = longObj.Replace("#", ",");

        ///iphoneScaling start

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
            Weapon = text1.addTextInstance(weapon, 0, 0, 1.25f);
        else
            Weapon = text1.addTextInstance(weapon, 0, 0);

        ///iphoneScaling end

        Weapon.parentUIObject = Background;
        Weapon.positionFromTopLeft(0.7f, 0.02f);
        Weapon.color = GlobalScript.creamColor;
        text4 = new UIText(textToolkit, "Go_24", "Go_24.png");
        // The objective wraps at 70% of the screen width, using its own 24-size font that is
        // independent of the device switch.
        text4.wrapMode = UITextLineWrapMode.MinimumLength;
        text4.lineWrapWidth = Screen.width * 0.7f;


        ///iphoneScaling start

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            text4.letterGapControl = 1.07f;
        }

        ///iphoneScaling end

        ///iphoneScaling start

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
            LongObjective = text4.addTextInstance(longObj, 0, 0, 1.2f);
        else if(SceneLoader.DEVICEFACTOR == "_iphone6")
            LongObjective = text4.addTextInstance(longObj, 0, 0, 1.4f);
        else
            LongObjective = text4.addTextInstance(longObj, 0, 0);

        ///iphoneScaling end

        float textheight = LongObjective.height;
        // The text height is measured while the instance still holds the full objective, and then
        // the text is cleared so animatetext can type it from empty.
        int totalLines = 1;
        LongObjective.text = string.Empty;
        LongObjective.parentUIObject = newBackground;
        // This centres one line vertically in the bottom bar. With a bar 100 high and text 20
        // high, (100 - 20) / 100 / 2 = 0.4 from the top.
        LongObjective.positionFromTopLeft(((newBackground.height - (textheight * totalLines)) / (newBackground.height * 1f))/2, 0.02f);
        LongObjective.color = GlobalScript.creamColor;




        // The START button keeps its sprite size on iPad types and shrinks to 80% on every iPhone
        // type.
        float factor = 1.0f;
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
                break;
            case DeviceResolutionType.Iphone:
			case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:

                 factor = 0.8f;

                break;

        }
       
        startbutton = UIButton.create(buttonToolkit, "profile button small.png", "profile button small.png", 0, 0, -3);
        startbutton.setSize(startbutton.width * factor, startbutton.height * factor);
        startbutton.parentUIObject = newBackground;
        startbutton.positionFromRight(0.01f);
        startbutton.showScaleAnim = true;
        // Only a touch that is released inside the button triggers buttonPressed.
        startbutton.onTouchUpInside += buttonPressed;
        

        ///iphoneScaling start
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            buttonName = text1.addTextInstance("START", 0, 0, 1.2f, -3);
        else
            buttonName = text1.addTextInstance("START", 0, 0, 1f, -3);

        ///iphoneScaling end

        buttonName.parentUIObject = startbutton;
        buttonName.positionCenter();
        buttonName.color = GlobalScript.creamColor;

        letterWaitTime = 0.06f;
        if (GlobalScript.isTutorial == false)
        {
            // Outside the tutorial, typing begins immediately and the button is visible while it
            // runs.
            textAnimation = StartCoroutine(animatetext());
        }
        else
        {
            // In the tutorial, the button and its label stay hidden and the objective stays empty
            // until StartTextanimation is called.
            startbutton.hidden = true;
            buttonName.hidden = true;
            TutorialSteps.instance.LungStep1();
        }

    }
    void OnDestroy()
    {
        // Clears the static handle so other code does not reach a destroyed HUD through it.
        instance = null;
    }
    /// <summary>
    /// Shows the START button and label that Start hid in tutorial mode, then begins typing the
    /// objective.
    /// </summary>
    public void StartTextanimation()
    {
        startbutton.hidden = false;
        buttonName.hidden = false;
        textAnimation = StartCoroutine(animatetext());



    }
    /// <summary>
    /// Appends one character per step and waits letterWaitTime between characters. It stops once
    /// the displayed length equals the objective length, so a full text set by buttonPressed also
    /// ends the loop.
    /// </summary>
    IEnumerator animatetext()
    {
        foreach (char letter in longObj.ToCharArray())
        {
            LongObjective.text += letter;
            yield return new WaitForSeconds(letterWaitTime);
            if (LongObjective.text.Length == longObj.Length)
                break;
        }
    }
    /// <summary>
    /// Waits 1.5 seconds and then deactivates this HUD object.
    /// </summary>
    IEnumerator completeText()
    {
        Debug.Log("completeText called wait 0.5s");
        yield return new WaitForSeconds(1.5f);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Setting the full objective before stopping the coroutine means the player always sees the
    /// complete text, whatever point the typing had reached.
    /// </summary>
    void buttonPressed(UIButton sender)
    {   
        letterWaitTime = 0;
        LongObjective.text = longObj;
        if (textAnimation != null)
            StopCoroutine(textAnimation);
        letterWaitTime = 0.00f;

        // Both calls need a CameraTransitions component on the object found as "DemoCam" in Start.
        demoCam.GetComponent<CameraTransitions>().ChangeColor();
        demoCam.GetComponent<CameraTransitions>().isRunning = true;
    }
}
