/*
 * Builds a revive-offer screen in Start and resolves it when one of its two buttons is released.
 * Start loads a background prefab under this object, lays out a window with a title, divider
 * lines, a coin price and two message lines, and routes both buttons to buttonPressed, which tells
 * them apart by Name. Choosing die revives the scene's enemy_ji with true; choosing buy spends 10
 * coins and revives it with false. Both paths then destroy this object, except when coins are
 * short, where a purchase prompt appears and the screen stays open.
 */
using UnityEngine;

public class MedicalAid : MonoBehaviour
{
	public UIToolkit Toolkit1;
	public UIToolkit textToolkit;
	private UISprite horizontalLine,horizontalLine1,horizontalLine2,leaderBoardBackground;
	private UISprite helicopterImage;
	private UIButton die,buy;
	private UIText text1,text3;
	private string tempString;
	int coinCount;
	GameObject gm;
	public AudioClip sound;
	SoundController sc;
	
	void Start ()
	{	
		// coinCount only feeds the displayed price; buttonPressed checks and deducts a literal 10,
		// so the two must be changed together.
		coinCount =  10;

		gm = Instantiate(Resources.Load("gunkit")) as GameObject;
		gm.layer = gameObject.layer;
		UIToolkit toolkit = gm.GetComponentInChildren<UIToolkit>();
		toolkit.texturePackerConfigName = "Menu" + SceneLoader.DEVICEFACTOR +  "/Background";
		toolkit.loadTextureAndPrepareForUse();
		gm.transform.parent = transform;
		gm.transform.position = gm.transform.position + Vector3.forward * 2;

		UISprite backgroundSprite = toolkit.addSprite("Background.jpg",0,0,2);

		string[] str = {"Let death not come between you and them.", "You can be back on mission with Medical Aid."};
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");

		// These defaults apply when Device_Type matches no case below. The iPad cases repeat them,
		// while the iPhone cases use fixed sizes independent of Screen, e.g. 1024 * 0.8 by 768 *
		// 0.8 gives 819.2 by 614.4.
		float width = Screen.width * 0.8f;
		float height = Screen.height * 0.93f;
		switch(SceneLoader.Device_Type){
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			width = Screen.width * 0.8f;
			height = Screen.height * 0.93f;
			break;
		case DeviceResolutionType.Iphone:
		case DeviceResolutionType.IphoneWide:
			width = 1024 * 0.8f;
			height = 768 * 0.8f;
			break;
		case DeviceResolutionType.Iphone6:
			width = 1200f * 0.8f;
			height = 900f * 0.8f;
			break;
		case DeviceResolutionType.Iphone6p:
			
			width = 1536* 0.9f;
			height = 1152 * 0.9f;
			break;
		}
		leaderBoardBackground = Toolkit1.createBackground("Window.png", width, height, 1);
		
		leaderBoardBackground.positionCenter();
		
		
		UITextInstance titleText = text3.addTextInstance("MEDICAL  AID",0,0,1,0);
		titleText.color = new Color(240/255f, 230/255f, 140/255f,1);
		titleText.parentUIObject = leaderBoardBackground;
		titleText.positionFromTop(0.05f);
		
		horizontalLine = Toolkit1.addSprite("Line.png",0,0);
		horizontalLine.parentUIObject = leaderBoardBackground;
		horizontalLine.setSize(leaderBoardBackground.width*0.98f,horizontalLine.height);
		horizontalLine.positionFromTop(0.133f);
		
		horizontalLine1 = Toolkit1.addSprite("Line.png",0,0);
		horizontalLine1.parentUIObject = leaderBoardBackground;
		horizontalLine1.setSize(leaderBoardBackground.width*0.98f,horizontalLine1.height);
		horizontalLine1.positionFromBottom(0.32f);
		
		
		horizontalLine2 = Toolkit1.addSprite("Line.png",0,0);
		horizontalLine2.parentUIObject = leaderBoardBackground;
		horizontalLine2.setSize(leaderBoardBackground.width*0.98f,horizontalLine2.height);
		horizontalLine2.positionFromBottom(0.15f);
		
		
		
		helicopterImage = Toolkit1.addSprite("Window.png",0,0);
		helicopterImage.parentUIObject = leaderBoardBackground;
		helicopterImage.positionFromTopLeft(0.134f,0.02f);
		
		UISprite rank = Toolkit1.addSprite("Coins icon.png",0,0);
		rank.parentUIObject = leaderBoardBackground;
		rank.positionFromTopRight(0.145f, 0.094f);
		// The price text is parented to the coin icon, so its offset is measured from the icon
		// rather than the window.
		tempString = coinCount.ToString();
		UITextInstance healthPrice = text3.addTextInstance(tempString,0,0,1,0);
		healthPrice.parentUIObject = rank;
		healthPrice.positionFromRight(-0.8f);
		
		UITextInstance txt1 = text3.addTextInstance(str[0],0,0,1,0);
		txt1.parentUIObject = leaderBoardBackground;
		txt1.positionFromCenter(0.25f, 0.0f);
		
		UITextInstance txt2 = text3.addTextInstance(str[1],0,0,1,0);
		// Parenting the second message to the first positions it relative to the first line
		// instead of the window.
		txt2.parentUIObject = txt1;
		txt2.positionFromCenter(0.75f, 0.0f);
		die = UIButton.create(Toolkit1, "continue button.png", "Cancel button.png",0,0);
		die.parentUIObject = leaderBoardBackground;
		// Each button's Name must match the string compared in buttonPressed, since both buttons
		// share that one handler.
		die.Name = "die";
		die.onTouchUpInside += buttonPressed;
		die.positionFromBottomLeft(0.026f, 0.08f);
		die.touchDownSound = sound;
		
		UITextInstance buyButtonText = text3.addTextInstance("DIE",0,0,1,-1);
		buyButtonText.parentUIObject = die;
		buyButtonText.positionCenter();
		buyButtonText.color = new Color(0,0,0,255);
		
		buy = UIButton.create(Toolkit1,"Button yellow.png","Button yellow pressed.png",0,0);
		buy.parentUIObject = leaderBoardBackground;
		buy.Name = "buy";
		buy.onTouchUpInside += buttonPressed;
		buy.positionFromBottomRight(0.026f, 0.08f);
		buy.touchDownSound = sound;
		
		UITextInstance die1 = text3.addTextInstance("BUY",0,0,1,-1);
		die1.parentUIObject = buy;
		die1.positionCenter();
		die1.color = new Color(0,0,0,255);
	}
	
	public void buttonPressed(UIButton sender)
	{
		if(sender.Name.Equals("die"))
		{
			enemy_ji enemey = FindObjectOfType(typeof(enemy_ji)) as enemy_ji;
			if(enemey !=null)
				enemey.Revive(true);
			
			// Unparenting UICamera lets it survive the Destroy(gameObject) at the end of this
			// method.
			transform.Find("UICamera").parent =null; 
		}
		else if(sender.Name.Equals("buy"))
		{
			// The SoundController lookup runs once and is cached in sc for later presses.
			if(sc == null)
				sc = FindObjectOfType(typeof(SoundController)) as SoundController;
			sc.Stop(0);
			// The early return skips Destroy, keeping this screen open under the popup; confirming
			// the popup sets the coin purchase type and shows the in-app purchase screen.
			if(GlobalScript.Coin<10){
				GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
				NotificationScreenScript notification_script = notification.GetComponent<NotificationScreenScript>();
				notification_script.confirmPopup("INSUFFICIENT FUNDS","Not Enough Gems.\nWould you like to purchase?",() => {
					InAppPurchases.inapptype = InAppPurchaseType.COIN;
					InAppPurchases.instance.hideGameObject(false);});
				return;
			}else{
				// Coins are deducted before the revive, with false passed instead of the true used
				// by die.
				GlobalScript.Coin = GlobalScript.Coin - 10;
				enemy_ji enemey = FindObjectOfType(typeof(enemy_ji)) as enemy_ji;
				if(enemey !=null)
					enemey.Revive(false);
			}
		}
		// Reached after die, after a paid buy, and for any other sender Name.
		Destroy(gameObject);
	}
}
