/*
 * Runs a guided menu tutorial as a chain of coroutines, each of which walks the player through one
 * real menu button. Start builds the shared pieces once: a chat window (bg) with a portrait and a
 * message line, a dimming layer, and an arrow hung on an invisible pivot. Then it starts mapSP.
 * Each step waits for its screen's singleton and disables that screen's buttons. It slides bg in
 * from 3000 units above, lays a copy button over the real one, re-enables only the real one, and
 * pulses the arrow at it. Once its exit condition holds, it tears its pieces down and starts the
 * next step. The order is mapSP, startUpgradeTutorial, equippedUpgrade, upgradeItems, speedUp,
 * notification, headerBack and nextClick, which destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuTutorial : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, cleared in OnDestroy; ShowTutorial uses it to avoid spawning a second
    /// tutorial while one exists.
    /// </summary>
    public static MenuTutorial instance;
    public UIToolkit buttonToolkit;
    public UIToolkit textToolkit;
    public UIToolkit othersToolKit;
    public UIToolkit arrowToolkit;
    /// <summary>
    /// Set to othersToolKit in Start and used for every dimming layer, icon and the chat window.
    /// </summary>
    public UIToolkit tempToolkit;
    /// <summary>
    /// Multiplier on the vertical anchor of the chat window: 1 by default, 0.68359375 on iPhone
    /// device types. For example, 0.38 * 0.68359375 = 0.259765625 of the screen from the top.
    /// </summary>
    float posLeftY = 1;
    /// <summary>
    /// Arrow sizes captured once in Start and used as offsets when the arrow is placed next to a
    /// target button; arrowW is 80% of the arrow's width.
    /// </summary>
    float arrowW, arrowH;
    Camera cam;
    /// <summary>
    /// arrowtemp is an invisible, zero-size pivot and arrow is its visible child. Moving and
    /// rotating arrowtemp places the arrow, while startPointing scales arrow itself.
    /// </summary>
    UISprite arrowtemp, arrow;
    
    UISprite bg;
    UISprite colonel;
    UISprite border;
    UIText text1, text2, text3;
    UITextInstance message;
    /// <summary>
    /// Resting position of bg for the current step. Each step slides bg to it from 3000 units
    /// above, and on exit sends it to 2000 units above it.
    /// </summary>
    Vector3 bgPos;
    /// <summary>
    /// Target alpha for the dimming layers; it stays 0 until mapSP first sets it to 0.65.
    /// </summary>
    float blackAlfa;

    /// <summary>
    /// Polled by mapSP and backPressed by headerBack. Nothing in this class sets either true, so
    /// those waits end only when other code does.
    /// </summary>
    public bool levelSelected;
    public bool backPressed;

    /// <summary>
    /// Set when a hint popup is found at full scale; decides whether one extra frame is waited
    /// before polling for the popup to close.
    /// </summary>
    bool popUpShown;
    /// <summary>
    /// Read by startPointing on each restart; setting it false ends the arrow's pulse loop at its
    /// next cycle.
    /// </summary>
    bool isPointing;

    public static void ShowTutorial()
    {
        // The guard relies on instance, which the new object assigns in its own Start, not here.
        if (instance == null)
        {
            // The spawned prefab carries this component; the reference is not kept because Start
            // registers the instance.
            GameObject menuTutorialGo = (GameObject)GameObject.Instantiate(Resources.Load("MenuTutorial"));
            FacebookManager.instance.LogEvent("Tutorial Started");
            PBFireBaseAnalytics.Instance.LogEvent("TutorialStarted");
        }
    }

    void OnDestroy()
    {
        // Clearing the static lets ShowTutorial create a fresh tutorial after this one is
        // destroyed, including by nextClick's final Destroy.
        instance = null;
    }

    void Update()
    {
        // The pref defaults to true, so the tutorial stays alive unless IsStartingTut was stored
        // as false; it is checked every frame.
        if(!AppPrefsNew.GetBool("IsStartingTut", true))
        {
            DestroyImmediate(this.gameObject);
        }


    }

    void Start()
    {
        Debug.Log("Inside the start of the menu tutorial");
        // Resets the stored step to 0 before mapSP later sets it to 1.
        AppPrefsNew.SetInt("TutorialStep", 0);
        Debug.Log("Flushing");

        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                posLeftY = 0.68359375f;
                break;

            default:
                break;
        } 

        // Pushes the three toolkits back along z by different amounts, 0.6 for text, 0.5 for
        // buttons and 0.1 for others, which fixes their layering order against each other.
        buttonToolkit.transform.localPosition -= Vector3.forward * 0.5f;
        textToolkit.transform.localPosition -= Vector3.forward * 0.6f;
        tempToolkit = othersToolKit;
        othersToolKit.transform.localPosition -= Vector3.forward * 0.1f;
        instance = this;
        cam = transform.Find("UICamera").GetComponent<Camera>();
        // The pivot is made fully transparent and zero-sized so only its child arrow is ever seen.
        arrowtemp = arrowToolkit.addSprite("arrow 3.png", 0, 0, -3);
        arrowtemp.color = new Color(0, 0, 0, 0);
        arrowtemp.setSize(0, 0);
        arrow = arrowToolkit.addSprite("arrow 3.png", 0, 0, -3);
        arrow.parentUIObject = arrowtemp;
        // The arrow's left edge sits on the pivot, so rotating the pivot swings the arrow around
        // that end.
        arrow.positionFromLeft(0f);
        arrowW = arrow.width * 0.8f;
        arrowH = arrow.height;
        arrow.hidden = true;
        text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
        text2 = new UIText(textToolkit, "Tall_24", "Tall_24.png");
        text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
        // The same four DEVICEFACTOR values select phone-specific text spacing and layout
        // throughout this class.
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            text1.letterGapControl = 1.07f;
            text2.letterGapControl = 1.07f;
            text3.letterGapControl = 1.07f;

        }
        float width = 0f;
        float height = 0f;
        // Chat window size: on iPad it is 60% by 15% of the screen, so at 2048 x 1536 it is 1228.8
        // x 230.4. Each fixed phone size is 60% by 15% of a fixed resolution, for example 614.4 x
        // 115.2 of 1024 x 768. Other device types leave it at 0 x 0.
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
                width = Screen.width * 0.6f;
                height = Screen.height * 0.15f;
                break;

            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
                width = 614.4f;
                height = 115.2f;
                break;

            case DeviceResolutionType.Iphone6:
                width = 720f;
                height = 135f;
                break;

            case DeviceResolutionType.Iphone6p:
                width = 1036.8f;
                height = 194.4f;
                break;

            default:
                break;
        }

        bg = tempToolkit.createBackground("WindowChat.png", width, height, -1);
       
        colonel = tempToolkit.addSprite("Colonel image.png", 0, 0, -2);
        colonel.parentUIObject = bg;
        colonel.positionFromBottomLeft(0.07f, 0.03f);
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            message = text1.addTextInstance("Tap to upgrade your gun.", 0, 0, 1.5f, 0);
        }
        else
        {
            message = text1.addTextInstance("Tap to upgrade your gun.", 0f, 0f, 1f, 0);
        }

        // A 2560-wide screen overrides the scale chosen just above. The first text instance is
        // destroyed so only the 1.2-scale one remains.
        if (Screen.width == 2560)
        {
            message.destroy();
            message = text1.addTextInstance("Tap to upgrade your gun.", 0f, 0f, 1.2f, 0);
        }
            message.parentUIObject = bg;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            message.positionFromCenter(0.05f, 0.12f);
        }
        else
        {
            message.positionFromCenter(0.05f, 0.1f);
        }
        message.color = GlobalScript.creamColor;
        message.alignMode = UITextAlignMode.Left;
        if (message._Shadow != null)
            message.UpdateShadowPosition();
        // Placed before scaling; the position is redone in mapSP anyway.
        bg.positionFromTop(0.3f);

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || (SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR != "_tizen1.6") || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            bg.scale = new Vector3(1.15f, 1.1f, 1.3f);
        }
        bgPos = bg.localPosition;
        // Parks the window 3000 units above its slot so it is off screen until mapSP slides it in.
        bg.localPosition += Vector3.up * 3000;
        StartCoroutine(mapSP());
    }

    /// <summary>
    /// First step: it waits until the header, the map screen and its scroller exist and locks their
    /// buttons. Then it points the arrow at the map's play button until levelSelected becomes true.
    /// </summary>
    IEnumerator mapSP()
    {
        while (UpperHeader.instance == null)
            yield return null;
        disableToolkitButtons(UpperHeader.instance.buttonToolkit);
        disableToolkitButtons(UpperHeader.instance.commonToolkit);
        UpperHeader.instance.offersToolkit.useOutsideTouchControl=true ;
        // Waits are sequential: the map screen is awaited only after the header has been locked.
        while (MapSelectionLanlerio.instance == null)
            yield return null;
        disableToolkitButtons(MapSelectionLanlerio.instance.buttonToolkit);
        yield return new WaitForSeconds(1.2f);
        while (GUIScrolling.instance == null)
            yield return null;
        MapSelectionLanlerio.instance.buttonToolkit.useOutsideTouchControl = true;
        MapSelectionLanlerio.instance.commonToolkit.useOutsideTouchControl = true;
        // Uses the first entry of clone, so at least one clone must exist by now.
        MapSelectionLanlerio.instance.clone[0].GetComponent<GUIScrolling>().ButtonToolkit.useOutsideTouchControl = true;
        MapSelectionLanlerio.instance.clone[0].GetComponent<GUIScrolling>().commonToolkit.useOutsideTouchControl = true;
        yield return new WaitForSeconds(1.2f);
        if (SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR != "_tizen1.6" || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            bg.localScale = new Vector3(1.35f, 1.35f, 1.35f);
            colonel.scale = new Vector3(0.9f, 0.9f, 0.9f);
            message.positionFromCenter(0.01f, 0.13f);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone6p")
        {
            if (Screen.width == 2560)
            {
                Debug.Log(">> BG LOCALSCALE 2560 <<");
                bg.localScale = new Vector3(1.55f, 1.55f, 1.55f);
                colonel.scale = new Vector3(0.9f, 0.9f, 0.9f);
                message.positionFromCenter(0.05f, 0.13f);
            }
            else
            {
                bg.localScale = new Vector3(1.35f, 1.35f, 1.35f);
                colonel.scale = new Vector3(0.9f, 0.9f, 0.9f);
                message.positionFromCenter(0.03f, 0.1f);
            }
        }

        // Runs after the device branches, so any screen narrower than 960 ends up at the 1.25
        // scale whatever DEVICEFACTOR said.
        if (Screen.width < 960)
        {
            bg.localScale = new Vector3(1.25f, 1.25f, 1.25f);
            colonel.scale = new Vector3(0.9f, 0.9f, 0.9f);
            message.positionFromCenter(0.01f, 0.13f);
        }

        Debug.Log(">> BG LOCALSCALE: " + bg.localScale);

        message.text = "Wow! That was a great battle.\nLet's continue our winning streak.";
        // The slide-in pattern used by every step: anchor the window, store the anchored spot in
        // bgPos, lift it by 3000, then tween back over one second.
        bg.positionFromTopRight(0.38f * posLeftY, 0.04f);
        bgPos = bg.localPosition;
        bg.localPosition += Vector3.up * 3000;
        bg.positionTo(1, bgPos, Easing.Exponential.easeOut);

        UISprite black = tempToolkit.addSprite("WindowEquip.png", 0, 0);
        black.color = new Color(0, 0, 0, 0);
        // blackAlfa is still 0 here, so this tween keeps the layer transparent; the second alphaTo
        // below, after blackAlfa becomes 0.65, does the visible dimming.
        black.alphaTo(1, blackAlfa, Easing.Exponential.easeOut);
        // Four times the screen in each direction, so the layer covers the screen wherever it is
        // centered.
        black.setSize(4 * Screen.width, 4 * Screen.height);
        black.positionCenter();

        UIButton playbutton = UIButton.create(buttonToolkit, "profile button.png", "profile button.png", 0, 0);
        playbutton.setSize(playbutton.width * 0.95f, playbutton.height * 0.95f);
        // The copy stays parented to the real play button. Its tap is routed to the map screen's
        // playButtonPressed1 handler, with that screen's sound.
        playbutton.parentUIObject = MapSelectionLanlerio.instance.playbutton;
        playbutton.positionCenter();
        playbutton.onTouchUpInside += MapSelectionLanlerio.instance.playButtonPressed1;
        playbutton.touchDownSound = MapSelectionLanlerio.instance.sound;
        playbutton.showScaleAnim = true;

        UITextInstance buttontext = text3.addTextInstance("NEXT", 0, 0, 1, 0);
        buttontext.parentUIObject = playbutton;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            buttontext.scale = new Vector3(1.2f,1.2f,1.2f);
            buttontext.positionFromCenter(0.01f, -0.02f);
        }
        else
        {
        buttontext.positionFromCenter(0.03f, 0f);
        }
        buttontext.color = GlobalScript.creamColor;

        arrow.hidden = false;
        // Arrow placement: zero the pivot's rotation, attach it to the target, put it on the top
        // edge and move it up by 1.2 * arrowW and right by arrowH / 2. Then detach it and turn it
        // -90 degrees about z. With an arrow 100 wide and 60 tall that is 96 up and 30 right.
        arrowtemp.eulerAngles = Vector3.zero;
        arrowtemp.parentUIObject = playbutton;
        blackAlfa = 0.65f;
        black.alphaTo(1, blackAlfa, Easing.Exponential.easeOut);
        arrowtemp.positionFromTop(0f, 0);
        arrowtemp.localPosition += Vector3.up * arrowW * 1.2f + Vector3.right * arrowH / 2;
        arrowtemp.parentUIObject = null;
        arrowtemp.eulerAngles -= Vector3.forward * 90;
        isPointing = true;
        StartCoroutine(startPointing(arrow, -1));
        arrow.alphaTo(0.5f, 1, Easing.Exponential.easeOut);
        // Of the map screen's buttons, only its play button is re-enabled; disableToolkitButtons
        // turned the rest off.
        MapSelectionLanlerio.instance.playbutton.disable = false;
        AppPrefsNew.SetInt("TutorialStep", 1);
        AppPrefsNew.SetInt("MenuTutorial", 1);
        // Polls every frame; levelSelected must be set from outside for the tutorial to move on.
        while (!levelSelected)
        {

            yield return 0;
        }
        arrow.alphaTo(0.5f, 0, Easing.Exponential.easeOut);
        // Leaves by tweening to 2000 units above the resting spot; bgPos is then overwritten by
        // the next step's slide-in.
        bg.positionTo(1, bgPos + Vector3.up * 2000, Easing.Linear.easeIn);
        buttontext.destroy();
        playbutton.destroy();
        isPointing = false;
        black.destroy();
        TutorialPopUps.CreateTutPop();
        StartCoroutine(startUpgradeTutorial());
    }

    /// <summary>
    /// Waits one frame, locks the header again, and continues only if the equipped-guns screen
    /// exists. Otherwise the chain stops here with the object still alive.
    /// </summary>
    IEnumerator startUpgradeTutorial()    
    {
        Debug.Log("Inside the start upgrade tutorial");
        yield return 0;
        disableToolkitButtons(UpperHeader.instance.buttonToolkit);
        UpperHeader.instance.offersToolkit.useOutsideTouchControl = true;
        if (EquippedGuns.instance)
        {
            Debug.Log("is not equal to null");
            StartCoroutine(equippedUpgrade());
        }
    }

    public IEnumerator equippedUpgrade()
    {
        // yield return false only pauses for one frame; execution then carries on past this check.
        if (EquippedGuns.instance == null)
        {
            yield return false;
        }
        EquippedGuns equippedguns = EquippedGuns.instance;
        if (equippedguns == null)
        {
            yield return false;
        }
        disableToolkitButtons(equippedguns.buttonToolkit);
        yield return new WaitForSeconds(1);
        blackAlfa = 0.65f;
        UISprite black = tempToolkit.addSprite("WindowEquip.png", 0, 0);
        // Created with alpha 0.1 and hidden at once; it is revealed only after both hint popups
        // have closed.
        black.color = new Color(0, 0, 0, 0.1f);
        black.alphaTo(1, blackAlfa, Easing.Exponential.easeOut);
        black.setSize(4 * Screen.width, 4 * Screen.height);
        black.positionCenter();
        black.hidden = true;
        TutorialPopUps.CreateHintpopUpFullForMenu("As they say weapon waits for its warrior. Let me gift you one of our greatest catapults of all times - VALKYRIE. It's a small token of love from our people. You will need this Catapult to spoil King Mott's gameplan.");
        // Full scale is taken to mean the popup is open. If it has not reached full scale yet, one
        // frame is waited before the loop.
        if (TutorialPopUps.instance.transform.localScale == Vector3.one)
            popUpShown = true;
        if (!popUpShown)
            yield return null;
        // Waits only while the popup's scale is exactly Vector3.one, so it ends as soon as the
        // popup starts shrinking away.
        while (TutorialPopUps.instance.transform.localScale == Vector3.one)
            yield return null;
        black.hidden = true;
        yield return new WaitForSeconds(0.2f);

        popUpShown = false;
        TutorialPopUps.CreateHintpopUpFullForMenu2("Let's give it more teeth before some real action.");
        if (TutorialPopUps.instance.transform.localScale == Vector3.one)
            popUpShown = true;
        if (!popUpShown)
            yield return null;
        while (TutorialPopUps.instance.transform.localScale == Vector3.one)
            yield return null;
        
        yield return new WaitForSeconds(0.2f);

        // Brings the hidden layer back as a fade from 0.1 up to blackAlfa (0.65).
        black.alphaFromTo(1, 0.1f, blackAlfa, Easing.Exponential.easeOut);
        black.hidden = false;

        bg.positionFromTopRight(0.38f * posLeftY, 0.04f);
        // A 2560-wide screen replaces the anchor set on the line above with 0.55 * posLeftY from
        // the top and no side margin.
        if (Screen.width == 2560)
        {
            bg.positionFromTopRight(0.55f * posLeftY, 0f);
        }
        bgPos = bg.localPosition;
        bg.localPosition += Vector3.up * 3000;
        bg.positionTo(1, bgPos, Easing.Exponential.easeOut);
        Debug.Log(">> SceneLoader.SUB_DEVICEFACTOR: " + SceneLoader.SUB_DEVICEFACTOR);

        message.text = "Tap here to upgrade.";
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || (SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR != "_tizen1.6") || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            bg.scale = new Vector3(1.2f, 1.2f, 1.2f);
            message.positionFromCenter(0.05f, 0.07f);
        }
        float cashButtonY = 0.225f;
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
                cashButtonY = 0.225f;
                break;

            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                cashButtonY = 0.245f;
                break;

            default:
                break;
        }

        UIButton upgradebutton = UIButton.create(buttonToolkit, "Upgrade button.png", "Upgrade button.png", 0, 0);
        // The copy is centered on the real upgrade button and then detached, so it stays where the
        // real button was at this moment.
        upgradebutton.parentUIObject = equippedguns.upgradebutton;
        upgradebutton.positionCenter();
        upgradebutton.parentUIObject = null;
        upgradebutton.showScaleAnim = true;

        UITextInstance upgradetext = text3.addTextInstance("UPGRADE", 0, 0, 1, 0);
        upgradetext.parentUIObject = upgradebutton;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            upgradetext.scale = new Vector3(1.2f,1.2f,1.2f);
            upgradetext.positionFromCenter(-0.03f, -0.05f);
        }
        else
        {
        upgradetext.positionCenter();
        }
        upgradetext.color = GlobalScript.creamColor;


        // Only the real button is re-enabled. The copy has no touch handler here.
        equippedguns.upgradebutton.disable = false;
        arrow.hidden = false;
        arrow.alphaTo(0.5f, 1, Easing.Exponential.easeOut);
        arrowtemp.eulerAngles = Vector3.zero;
        arrowtemp.parentUIObject = upgradebutton;
        arrowtemp.positionFromTop(0f, 0);
        arrowtemp.localPosition += Vector3.up * arrowW * 1.2f + Vector3.right * arrowH / 2;
        arrowtemp.parentUIObject = null;
        arrowtemp.eulerAngles -= Vector3.forward * 90;
        isPointing = true;
        StartCoroutine(startPointing(arrow, -1));

        // Ends when the equipped-guns component is disabled or its object is deactivated, which
        // the real upgrade button is expected to cause.
        while (equippedguns.isActiveAndEnabled)
        {

            yield return 0;
        }
        arrow.alphaTo(0.5f, 0, Easing.Exponential.easeOut);
        bg.positionTo(1, bgPos + Vector3.up * 2000, Easing.Linear.easeIn);
        upgradetext.destroy();
        upgradebutton.destroy();
        isPointing = false;
        black.destroy();

        StartCoroutine(upgradeItems());
    }

    /// <summary>
    /// Waits for the upgrade screen, mirrors its cash button with a copy, and points at it until
    /// the speed-up screen becomes active.
    /// </summary>
    IEnumerator upgradeItems()
    {
        while (UpgradeItems.instance == null)
        {
            yield return 0;
        }
        disableToolkitButtons(UpgradeItems.instance.buttonToolkit);
        yield return new WaitForSeconds(1);
        message.text = "Tap here to upgrade the \nFirepower of your Catapult.";
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            message.positionFromCenter(0.07f, 0.1f);
        }
        bg.positionFromTopRight(0.38f * posLeftY, 0.04f);
        bgPos = bg.localPosition;
        bg.localPosition += Vector3.up * 3000;
        bg.positionTo(1, bgPos, Easing.Exponential.easeOut);

        UISprite black = tempToolkit.addSprite("WindowEquip.png", 0, 0);
        black.color = new Color(0, 0, 0, 0);
        // blackAlfa is still 0.65 from equippedUpgrade, so this layer fades to that value.
        black.alphaTo(1, blackAlfa, Easing.Exponential.easeOut);
        black.setSize(4 * Screen.width, 4 * Screen.height);
        black.positionCenter();

        UIButton cashbutton = UIButton.create(buttonToolkit, "Upgrade button.png", "Upgrade button.png", 0, 0);
        cashbutton.showScaleAnim = true;
        // The copy is 10% taller than the button sprite, with the coin icon at 35% of its size.
        cashbutton.setSize(cashbutton.width, cashbutton.height * 1.1f);
        cashbutton.parentUIObject = UpgradeItems.instance.cashbutton;
        cashbutton.positionCenter();
        cashbutton.parentUIObject = null;
        UISprite cashcoinicon = tempToolkit.addSprite("Coins icon.png", 0, 0, -2);
        cashcoinicon.setSize(cashcoinicon.width * 0.35f, cashcoinicon.height * 0.35f);
        cashcoinicon.parentUIObject = cashbutton;
        cashcoinicon.positionFromLeft(0.06f, 0.15f);
        UITextInstance upgradetext = text3.addTextInstance("UPGRADE", 0, 0, 1, 0, Color.white);
        upgradetext.parentUIObject = cashbutton;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            upgradetext.positionFromTop(0.2f,-0.015f);
            upgradetext.scale = new Vector3(1.2f,1.2f,1.2f);
        }
        else
        {
            upgradetext.positionFromTop(0.2f, 0.03f);
            // Only non-phone layouts copy the real button's label; the phone branch keeps the
            // literal text.
            upgradetext.text = UpgradeItems.instance.upgradetext.text;
        }
        upgradetext.color = GlobalScript.creamColor;
        // "234" is only a placeholder; both branches replace it with the real button's price text
        // and hidden state.
        UITextInstance cashtext = text3.addTextInstance("234", 0, 0, 1, 0, Color.white);
        cashtext.parentUIObject = cashbutton;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {    
            cashtext.positionFromBottom(0.25f, 0.02f);
            cashtext.text = UpgradeItems.instance.cashtext.text;
            cashtext.hidden = UpgradeItems.instance.cashtext.hidden;
            cashtext.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        else
        {
            cashtext.text = UpgradeItems.instance.cashtext.text;

            cashtext.positionFromBottom(0.2f, 0.05f);
            cashtext.text = UpgradeItems.instance.cashtext.text;
            cashtext.hidden = UpgradeItems.instance.cashtext.hidden;
        }
        cashtext.color = GlobalScript.creamColor;
        // Removes the popup created by TutorialPopUps.CreateTutPop earlier in the chain; the
        // instance is assumed to exist at this point.
        Object.Destroy(TutorialPopUps.instance.gameObject);

        // The pivot's rotation is not reset here, so it keeps the -90 degrees from
        // equippedUpgrade. It is anchored to the real cash button rather than the copy.
        arrowtemp.parentUIObject = UpgradeItems.instance.cashbutton;
        arrowtemp.positionFromTop(0f, 0);
        arrowtemp.localPosition += Vector3.up * arrowW * 1.2f + Vector3.right * arrowH / 2;
        arrowtemp.parentUIObject = null;
        arrow.alphaTo(0.5f, 1, Easing.Exponential.easeOut);
        isPointing = true;
        StartCoroutine(startPointing(arrow, -1));
        UpgradeItems.instance.cashbutton.disable = false;

        // Relies on SpeedUp.instance already existing while its object is inactive; the loop ends
        // when that object is activated.
        while (!SpeedUp.instance.gameObject.activeSelf)
        {

            yield return 0;
        }
        yield return new WaitForSeconds(0.5f);
        Debug.Log("after the speed instance");
        arrow.alphaTo(0.5f, 0, Easing.Exponential.easeOut);
        bg.positionTo(1, bgPos + Vector3.up * 2000, Easing.Linear.easeIn);
        // Locks the upgrade screen's buttons again, since its cash button was re-enabled for this
        // step.
        disableToolkitButtons(UpgradeItems.instance.buttonToolkit);
        black.destroy();
        cashcoinicon.destroy();
        isPointing = false;
        upgradetext.destroy();
        cashtext.destroy();
        cashbutton.destroy();
        StartCoroutine(speedUp());
    }

    /// <summary>
    /// Points at the speed-up screen's button until that screen deactivates, then stores
    /// UpgradeTutorial = 1 and moves on.
    /// </summary>
    IEnumerator speedUp()
    {
        disableToolkitButtons(SpeedUp.instance.buttonToolkit);
        yield return new WaitForSeconds(1);
        message.text = "Tap to speed up the upgrade.";
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5")
            message.positionFromCenter(0.05f, 0.1f);
        else if (SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
            message.positionFromCenter(0.05f, 0.14f);
        // A 2560-wide screen overrides the device-based message positions above.
        if (Screen.width == 2560)
            message.positionFromCenter(0.01f, 0.02f);
        bg.positionFromTop(0.36f);
        bgPos = bg.localPosition;
        bg.localPosition += Vector3.up * 3000;
        bg.positionTo(1, bgPos, Easing.Exponential.easeOut);

        blackAlfa = 0.6f;

        UISprite black = tempToolkit.addSprite("WindowEquip.png", 0, 0);
        black.color = new Color(0, 0, 0, 0.5f);
        black.alphaTo(1, blackAlfa, Easing.Exponential.easeOut);
        black.setSize(4 * Screen.width, 4 * Screen.height);
        black.positionCenter();

        UIButton speedupbutton = UIButton.create(buttonToolkit, "Speed up button.png", "Speed up button.png", 0, 0, -1);
        speedupbutton.setSize(speedupbutton.width * 1.2f, speedupbutton.height * 1.2f);
        // Only the button copy itself is parented here. The label, price and gem icon below are
        // parented straight to the real speed-up button and stay attached to it.
        speedupbutton.parentUIObject = SpeedUp.instance.speedupbutton;

        speedupbutton.positionCenter();
        speedupbutton.showScaleAnim = true;
        UITextInstance speeduptext = text3.addTextInstance("SPEED UP", 0, 0, 1, 0);
        speeduptext.parentUIObject = SpeedUp.instance.speedupbutton;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            speeduptext.scale = new Vector3(1.1f,1.1f,1.1f);
            speeduptext.positionFromCenter(0f, -0.1f);
        }
        else
        {
            speeduptext.positionFromCenter(0f, -0.1f);
        }
        speeduptext.color = GlobalScript.creamColor;
        speeduptext.alignMode = UITextAlignMode.Center;
        // Produces the placeholder text "0", replaced a few lines down by the real button's price.
        UITextInstance speedupcoins = text3.addTextInstance(string.Empty + 0, 0, 0, 1, 0);
        speedupcoins.parentUIObject = SpeedUp.instance.speedupbutton;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            speedupcoins.scale = new Vector3(1.2f,1.2f,1.2f);
            speedupcoins.positionFromRight(0.22f);
        }
        else
        {
            speedupcoins.positionFromRight(0.23f);
        }
        speedupcoins.text = SpeedUp.instance.speedupcoins.text;
        speedupcoins.color = GlobalScript.creamColor;
        UISprite coinicon = tempToolkit.addSprite("Gems.png", 0, 0, -3);
        coinicon.setSize(coinicon.width * 0.42f, coinicon.height * 0.42f);
        coinicon.parentUIObject = SpeedUp.instance.speedupbutton;
        coinicon.positionFromRight(0.05f, 0.05f);
        arrowtemp.eulerAngles = Vector3.zero;
        arrowtemp.parentUIObject = SpeedUp.instance.speedupbutton;
        arrowtemp.positionFromTop(0f);
        // Offset is 1.0 * arrowW upward instead of 1.2, so the arrow sits closer to this button
        // than in the other steps.
        arrowtemp.localPosition += Vector3.up * arrowW * 1f + Vector3.right * arrowH / 2;
        arrowtemp.parentUIObject = null;
        arrowtemp.eulerAngles -= Vector3.forward * 90;
        arrow.alphaTo(0.5f, 1, Easing.Exponential.easeOut);
        SpeedUp.instance.speedupbutton.disable = false;
        isPointing = true;
        StartCoroutine(startPointing(arrow, -1));
        // Ends when the speed-up screen's object is deactivated.
        while (SpeedUp.instance.gameObject.activeSelf)
        {
            yield return 0;
        }
        Debug.Log("destroying the speed up tutoria;");
        arrow.alphaTo(0.5f, 0, Easing.Exponential.easeOut);
        bg.positionTo(1, bgPos + Vector3.up * 2000, Easing.Linear.easeIn);

        AppPrefsNew.SetInt("UpgradeTutorial", 1);
        speedupcoins.destroy();
        speeduptext.destroy();
        speedupbutton.destroy();
        isPointing = false;
        coinicon.destroy();
        black.destroy();
        StartCoroutine(notification());
    }

    /// <summary>
    /// Waits for the notification screen to report a popup. Touch is then blocked for one second,
    /// and the chain moves on once that screen starts destroying itself.
    /// </summary>
    IEnumerator notification()
    {
        while (NotificationScreenScript.popupcount < 1)
        {

            yield return 0;
        }
        // isTouchActive is a static shared by all toolkits, so touch is off everywhere for that
        // second.
        UIToolkit.isTouchActive = false;
        yield return new WaitForSeconds(1);
        UIToolkit.isTouchActive = true;
        while (!NotificationScreenScript.instance.destroyStarted)
        {
            yield return 0;
        }
        isPointing = false;
        disableToolkitButtons(UpgradeItems.instance.buttonToolkit);
        StartCoroutine(headerBack());
    }

    /// <summary>
    /// Points at the header's back button with the arrow below it, and waits for backPressed.
    /// </summary>
    IEnumerator headerBack()
    {
        yield return new WaitForSeconds(1);
        message.text = "Go back to start the battle.";
        if (SceneLoader.DEVICEFACTOR == "_iphone4")
        {
            message.positionFromCenter(0.05f, 0.1f);
            colonel.scale = new Vector3(0.9f, 0.9f, 0.9f);
        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone5")
        {
            message.positionFromCenter(0.05f, 0.1f);
            colonel.scale = new Vector3(0.9f, 0.9f, 0.9f);

        }
        else if (SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            message.positionFromCenter(0.05f, 0.15f);
            colonel.scale = new Vector3(0.9f, 0.9f, 0.9f);
        }

        // Non-phone anchor; on iPhone device types the switch below replaces it with 0.26 from the
        // top and 0.02 from the left.
        bg.positionFromTopLeft(0.22f, 0.04f);
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                bg.positionFromTopLeft(0.26f, 0.02f);
                break;

            default:
                break;
        }
        bgPos = bg.localPosition;
        bg.localPosition += Vector3.up * 3000;
        bg.positionTo(1, bgPos, Easing.Exponential.easeOut);
        blackAlfa = 0.65f;
        UISprite black = tempToolkit.addSprite("WindowEquip.png", 0, 0);
        black.color = new Color(0,0,0,0);
        black.alphaTo(1, blackAlfa, Easing.Exponential.easeOut);
        black.setSize(4 * Screen.width, 4 * Screen.height);
        black.positionCenter();

        UIButton backbutton = UIButton.create(buttonToolkit, "Back button.png", "Back button pressed.png", 0, 0);
        backbutton.parentUIObject = UpperHeader.instance.backbutton;
        backbutton.positionCenter();
        backbutton.parentUIObject = null;
        // Entering with the pivot at -90 degrees from speedUp, this turns it to 0. The arrow then
        // goes on the back button's bottom edge, arrowW * 1.7 below it and arrowH / 2 to the left.
        // The second +90 leaves it at 90 degrees, pointing the opposite way to earlier steps. With
        // arrowW 80 the drop is 136.
        arrowtemp.eulerAngles += Vector3.forward * 90;
        arrowtemp.parentUIObject = UpperHeader.instance.backbutton;
        arrowtemp.positionFromBottom(0f);
        arrowtemp.localPosition -= Vector3.up * arrowW * 1.7f + Vector3.right * arrowH / 2;
        arrowtemp.parentUIObject = null;
        arrowtemp.eulerAngles += Vector3.forward * 90;
        arrow.alphaTo(0.5f, 1, Easing.Exponential.easeOut);
        isPointing = true;
        StartCoroutine(startPointing(arrow, -1));
        UpperHeader.instance.backbutton.disable = false;
        while (!backPressed)
        {
            yield return 0;
        }
        arrow.alphaTo(0.5f, 0, Easing.Exponential.easeOut);
        bg.positionTo(1, bgPos + Vector3.up * 2000, Easing.Linear.easeIn);
        isPointing = false;
        backbutton.destroy();
        black.destroy();
        StartCoroutine(nextClick());
    }

    /// <summary>
    /// Final step: it logs the mission-two start and locks the header and equipped-guns screens. It
    /// points at a wide NEXT copy over that screen's play button, then destroys the tutorial once
    /// that screen is disabled.
    /// </summary>
    public IEnumerator nextClick()
    {
        FacebookManager.instance.LogEvent("Tutorial Mission Two Started");
        PBFireBaseAnalytics.Instance.LogEvent("TutorialMissionTwoStarted");
        if (EquippedGuns.instance == null)
        {
            yield return false;
        }
        while (UpperHeader.instance == null)
            yield return 0;
        disableToolkitButtons(UpperHeader.instance.buttonToolkit);
        UpperHeader.instance.offersToolkit.useOutsideTouchControl=true;

        EquippedGuns equippedguns = EquippedGuns.instance;
        // yield break ends the coroutine here, so no later step or final Destroy runs when the
        // screen is missing.
        if (equippedguns == null)
        {
            yield break;
        }
        disableToolkitButtons(equippedguns.buttonToolkit);
        yield return new WaitForSeconds(1);

        blackAlfa = 0.65f;

        // Created with a depth argument of 2, unlike the other dimming layers.
        UISprite black = tempToolkit.addSprite("WindowEquip.png", 0, 0,2);
        black.color = new Color(0, 0, 0, 0);
        black.alphaTo(1, blackAlfa, Easing.Exponential.easeOut);
        black.setSize(4 * Screen.width, 4 * Screen.height);
        black.positionCenter();
        bg.positionFromTopRight(0.5f, 0.04f);
        bgPos = bg.localPosition;
        bg.localPosition += Vector3.up * 3000;
        bg.positionTo(1, bgPos, Easing.Exponential.easeOut);

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            message.text = "You are ready for action. Click \n next.";
            message.positionFromCenter(0.1f, 0.12f);
        }
        else
        {
            message.text = "You are ready for action. Click next.";
        }
        // A 2560-wide screen uses the two-line text and phone position whatever the device factor.
        if (Screen.width == 2560)
        {
            message.text = "You are ready for action. Click \n next.";
            message.positionFromCenter(0.1f, 0.12f);

        }
        Debug.Log("before creation of the button");
        UIButton button = UIButton.create(buttonToolkit, "profile button.png", "profile button.png", 0, 0);
        // The copy takes the width of the equipped-guns background and the height of its own
        // sprite.
        button.setSize(EquippedGuns.instance.backg.width, button.height);
        button.parentUIObject = EquippedGuns.instance.playbuttonSing;
        button.positionCenter();
        button.showScaleAnim = true;

        Debug.Log("before the button icon");
        // Uses entry 2 of the screen's icon name list, so that list needs at least three entries.
        UISprite buttonicon = tempToolkit.addSprite(EquippedGuns.instance.buttonnamesSIconStore[2], 0, 0, -3);
        buttonicon.parentUIObject = button;
        buttonicon.setSize(buttonicon.width * 0.9f, buttonicon.height * 0.9f);
        buttonicon.positionFromBottom(0.14f);
        buttonicon.color = GlobalScript.creamColor;
        UITextInstance buttonname = text3.addTextInstance("NEXT", 0, 0, 1, 0);
        buttonname.parentUIObject = button;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            buttonname.scale = new Vector3(1.2f,1.2f,1.2f);
            buttonname.positionFromTop(0.2f);
        }
        else
        {
            buttonname.positionFromTop(0.2f);
        }
        buttonname.color = GlobalScript.creamColor;

        EquippedGuns.instance.playbuttonSing.disable = false;
        
        arrow.hidden = false;
        arrow.alphaTo(0.5f, 1, Easing.Exponential.easeOut);
        arrowtemp.eulerAngles = Vector3.zero;
        arrowtemp.parentUIObject = button;
        arrowtemp.positionFromTop(0f, 0);
        arrowtemp.localPosition += Vector3.up * arrowW * 1.2f + Vector3.right * arrowH / 2;
        arrowtemp.parentUIObject = null;
        arrowtemp.eulerAngles -= Vector3.forward * 90;
        isPointing = true;
        StartCoroutine(startPointing(arrow, -1));
        // Stores TutStep = 3 under a key distinct from the TutorialStep key set earlier.
        AppPrefsNew.SetInt("TutStep", 3);
        Debug.Log("checking if the button is pressed play button");
        while (equippedguns.isActiveAndEnabled)
        {

            yield return 0;
        }
        Debug.Log("checking if the button is pressed play button after");
        arrow.alphaTo(0.5f, 0, Easing.Exponential.easeOut);
        bg.positionTo(1, bgPos + Vector3.up * 2000, Easing.Linear.easeIn);
        button.destroy();
        buttonicon.destroy();
        buttonname.destroy();
        isPointing = false;
        black.destroy();
        // Destroying the object stops its remaining coroutines, including the arrow pulse, and
        // OnDestroy clears instance.
        Destroy(gameObject);
    }

    /// <summary>
    /// Pulses the arrow: each run waits a frame, then scales its x to 1.0 when dir is positive or
    /// 0.7 otherwise over 0.7 seconds. On completion it restarts with dir flipped. Starting from -1
    /// the arrow shrinks to 0.7, grows to 1.0, and so on until isPointing is false at a restart.
    /// </summary>
    IEnumerator startPointing(UISprite arrow, int dir)
    {
        yield return 0;
        if (isPointing)
        {
            UIAnimation a = arrow.scaleTo(0.7f, new Vector3(0.7f + 0.3f * (dir > 0 ? 1 : 0), 1, 1), Easing.Linear.easeOut); 
            a.onComplete += delegate {
                StartCoroutine(startPointing(arrow, dir * -1));
            };
        }
    }

    /// <summary>
    /// Disables every touchable in the toolkit. Nothing here turns them back on, so each step
    /// re-enables only the one real button it points at.
    /// </summary>
    void disableToolkitButtons(UIToolkit toolkit)
    {
        List<ITouchable> touchables = toolkit.touchableSprites;
        foreach (ITouchable touchable in touchables)
        {
            touchable.disable = true;
        }
    }

    /// <summary>
    /// Builds a standalone chat window with its own portrait and centered text in text3, sized from
    /// the same device table as Start. It writes its own rest position into the shared bgPos. The
    /// window is left 3000 units above that position, and no slide-in is started here.
    /// </summary>
    public void createMessagePop(string message)
    {
        float width = 0f;
        float height = 0f;
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
                width = Screen.width * 0.6f;
                height = Screen.height * 0.15f;
                break;

            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
                width = 614.4f;
                height = 115.2f;
                break;

            case DeviceResolutionType.Iphone6:
                width = 720f;
                height = 135f;
                break;

            case DeviceResolutionType.Iphone6p:
                width = 1036.8f;
                height = 194.4f;
                break;

            default:
                break;
        }

        UISprite bg = tempToolkit.createBackground("WindowChat.png", width, height, 1);

        UISprite colonel = tempToolkit.addSprite("Colonel image.png", 0, 0);
        colonel.parentUIObject = bg;
        colonel.positionFromBottomLeft(0.07f, 0.03f);
        UITextInstance message1 = text3.addTextInstance(message,0,0,1,0);
        message1.alignMode = UITextAlignMode.Center;
        message1.parentUIObject = bg;
        message1.positionFromCenter(0.1f, 0.1f);
        bg.positionFromTop(0.3f);
        bgPos = bg.localPosition;
        bg.localPosition += Vector3.up * 3000;
    }
}
