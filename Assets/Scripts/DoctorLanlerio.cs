/*
 * Builds a revive screen where the player either dies or spends 10 gems on medical aid. Start
 * stacks two background kits behind the button toolkit, lays out the panel, text and two buttons,
 * and fades every toolkit's tint in. Both buttons go to buttonPressed, which tells the enemy_ji
 * object in the scene how to revive, then fades the screen out and destroys it. Without enough
 * gems, a purchase prompt opens instead and the screen stays up.
 */
using UnityEngine;
using System.Collections;
public class DoctorLanlerio : MonoBehaviour {

    public UIToolkit ButtonToolkit;
    public UIToolkit TextToolkit;
    public AudioClip sound;

    UIText text1, text2, textC, text42;
    GameObject gm;
    SoundController sc;

    static System.Action un;

 // Use this for initialization
    void Start()
    {
        // Each background is its own "gunkit" instance pushed back along z, by 2 and then 1 unit,
        // so the plain background sits behind the helicopter panel, which sits behind the buttons.
        gm = (GameObject)Instantiate(Resources.Load("gunkit"));
        gm.layer = gameObject.layer;
        UIToolkit BackGround = gm.GetComponentInChildren<UIToolkit>();
        BackGround.texturePackerConfigName = "Menu" + SceneLoader.DEVICEFACTOR + "/Background";
        BackGround.loadTextureAndPrepareForUse();
        gm.transform.parent = transform;
        gm.transform.position += Vector3.forward * 2;
        UISprite back = BackGround.addSprite("Background.jpg", 0, 0, 2);


        GameObject gm1 = (GameObject)Instantiate(Resources.Load("gunkit"));
        gm1.layer = gameObject.layer;
       UIToolkit BackGround2 = gm1.GetComponentInChildren<UIToolkit>();
        BackGround2.texturePackerConfigName = "gun1";
        BackGround2.loadTextureAndPrepareForUse();
        // The gun1 config supplies the sprite layout, but the material's texture is replaced with
        // the device-specific medical_heli image.
        BackGround2.material.mainTexture = (Texture)Resources.Load("Menu"+SceneLoader.DEVICEFACTOR+"/medical_heli", typeof(Texture));
        gm1.transform.parent = transform;
        gm1.transform.position += Vector3.forward * 1;
        UISprite back2 = BackGround2.addSprite("Center panel.png", 0, 0, 1);

        StartCoroutine(fadeIn());
        UISprite Panel2 = ButtonToolkit.addSprite("Border lining with lower panel.png", 0, 0);
        Panel2.positionCenter();
        text42 = new UIText(TextToolkit, "Days_42", "Days_42.png");
        text1 = new UIText(TextToolkit, "Days_32S", "Days_32S.png");
        text2 = new UIText(TextToolkit, "Days_24", "Days_24.png");
        textC = new UIText(TextToolkit, "Days_28C", "Days_28C.png");
        UITextInstance MY3 = text42.addTextInstance("MEDICAL AID", 0, 0, 1f);
        MY3.parentUIObject = Panel2;
        MY3.positionFromTopLeft(0.033f, 0.1f);



        back2.parentUIObject = Panel2;
        // The center panel's top offset depends on device class: 0.17 for iPads, 0.15 for iPhones
        // and 0.09 for every other type.
        if (SceneLoader.Device_Type == DeviceResolutionType.Ipad || SceneLoader.Device_Type == DeviceResolutionType.IpadRetina)
            back2.positionFromTop(0.17f);
        else if (SceneLoader.Device_Type == DeviceResolutionType.Iphone || SceneLoader.Device_Type == DeviceResolutionType.IphoneWide || SceneLoader.Device_Type == DeviceResolutionType.Iphone6 || SceneLoader.Device_Type == DeviceResolutionType.Iphone6p)
            back2.positionFromTop(0.15f);
        else
            back2.positionFromTop(0.09f);
        
        UITextInstance down = text2.addTextInstance("Let death not come between you and them." + "\n" + "You can be back on mission with Medical Aid.", 0, 0, 1.0f, 0, Color.white);
        down.alignMode = UITextAlignMode.Center;
        down.parentUIObject = Panel2;
        down.positionFromBottom(0.19f, 0f);
        
        UIButton DieButton = UIButton.create(ButtonToolkit, "die button.png", "die button pressed.png", 0, 0);
        DieButton.parentUIObject = Panel2;
        DieButton.positionFromBottomLeft(0.032f, 0.016f);
        DieButton.touchDownSound = sound;
        // Both buttons share this handler and are told apart by Name, so "die" and "doctor" must
        // match the strings tested in buttonPressed.
        DieButton.onTouchUpInside += buttonPressed;
        DieButton.Name = "die";
        UITextInstance die1 = textC.addTextInstance("DIE", 0, 0, 1.0f);
        die1.parentUIObject = DieButton;
        die1.positionFromCenter(-0.06f, -0.06f);



        UIButton MedicalButton = UIButton.create(ButtonToolkit, "doctor button.png", "doctor button pressed.png", 0, 0);
        MedicalButton.parentUIObject = Panel2;
        MedicalButton.positionFromBottomRight(0.032f, 0.015f);
        MedicalButton.touchDownSound = sound;
        MedicalButton.onTouchUpInside += buttonPressed;
        MedicalButton.Name = "doctor";

        UITextInstance Medical1 = textC.addTextInstance("MEDICAL", 0, 0, 1.0f);
        Medical1.parentUIObject = MedicalButton;
        Medical1.positionFromCenter(-0.06f, 0.06f);

        UISprite coin = ButtonToolkit.addSprite("Coin icon.png", 0, 0);
        coin.parentUIObject = MedicalButton;
        coin.positionFromCenter(0.05f, -1.0f);

        UITextInstance coin2 = text1.addTextInstance("10", 0, 0, 1f);
        coin2.parentUIObject = coin;
        coin2.positionFromRight(-0.1f, -0.7f);
       
    }
    public void buttonPressed(UIButton sender)
{

    if (sender.Name == "die")
        {
            // Revive(true) is passed for dying and Revive(false) for medical aid.
            enemy_ji ji
         = FindObjectOfType(typeof(enemy_ji)) as enemy_ji;
            if (ji != null)
                ji.Revive(true);
            // Detaching the UICamera child keeps it from being destroyed along with this object at
            // the end of fadeOut.
            transform.Find("UICamera").parent = null;
       
            StartCoroutine(fadeOut(string.Empty)); }
    

        else if (sender.Name == "doctor")
        {
            // The SoundController is looked up on the first medical press and then cached.
            if (sc == null)
            {
                sc = FindObjectOfType(typeof(SoundController)) as SoundController;
            }
            sc.Stop(0);

            // The check and the deduction use the same 10 shown on the button; with 9 gems nothing
            // is deducted, and the prompt's confirm action opens the coin store.
            if (GlobalScript.Coin < 10)
            {
                GameObject MY1 = (GameObject)Instantiate(Resources.Load("Notification"));
                MY1.GetComponent<NotificationScreenScript>().confirmPopup("INSUFFICIENT FUNDS", "Not Enough Gems.\nWould you like to purchase?",
                () =>
                {

                    InAppPurchases.inapptype = InAppPurchaseType.COIN;
                    InAppPurchases.instance.hideGameObject(false);
                });
            }

            else
            {

                GlobalScript.Coin -= 10;
                enemy_ji ji
                = FindObjectOfType(typeof(enemy_ji)) as enemy_ji;
                if (ji != null)
                    ji.Revive(false);
                StartCoroutine(fadeOut(string.Empty));
            }

        }

}

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator fadeOut(string loadPrefab)
{
        // Blocks further touches on the button kit so a second press cannot start another fade.
        ButtonToolkit.useOutsideTouchControl = true;

    // Both fades move between alpha 0 and 125/255 (about 0.49). With fadingSpeed 1, fading out
    // steps down 0.008 per frame and takes about 62 frames, while fading in steps up 0.02 and
    // takes about 25.
    float alpha = 125.0f / 255.0f;
    
   
    // Includes inactive children, so the background kits parented under this object in Start fade
    // too.
    UIToolkit[] kits = gameObject.GetComponentsInChildren<UIToolkit>(true);
    while (alpha > 0.0f)
    {
        alpha -= 0.008f * SceneLoader.fadingSpeed;
        foreach (UIToolkit kit in kits)
        {
            Color col = kit.material.GetColor("_TintColor");
            col.a = alpha;
            kit.material.SetColor("_TintColor", col);
        }
        yield return null;
    }
    // Destroys the toolkits before the object itself; both callers pass an empty loadPrefab, so
    // nothing new is instantiated.
    foreach (UIToolkit kit in kits)
    {
        DestroyImmediate(kit);
    }
    if (!string.IsNullOrEmpty(loadPrefab))
        Instantiate(Resources.Load(loadPrefab));
    DestroyImmediate(gameObject);

}
    IEnumerator fadeIn()
    {

        float alpha = 0f;
    UIToolkit[] kits = gameObject.GetComponentsInChildren<UIToolkit>(true);
    // The last step is not clamped, so alpha can end slightly above 125/255.
    while (alpha < 125.0f/255.0f)
    {
        alpha += 0.02f * SceneLoader.fadingSpeed;
        foreach (UIToolkit kit in kits)
        {
            Color col = kit.material.GetColor("_TintColor");
            col.a = alpha;
            kit.material.SetColor("_TintColor", col);
        }
        yield return null;
    }
}

}
