using UnityEngine;

/// <summary>
/// The menu's top bar, the Resources prefab "UpperHeader": the back button, the player's cash, gems
/// and energy (the power pane), the Facebook and offers buttons. It keeps which menu screen is up
/// (menuFlowScreen) and the hub that opened the store or upgrade screen (prevMenuFlowScreen); back
/// returns from the screen up to the one before it, and moves the menu tutorial on from its back step.
/// </summary>
public class UpperHeader : MonoBehaviour
{
	public static UpperHeader instance;
	public static MenuFlowScreens menuFlowScreen = MenuFlowScreens.BioMenu;
	public static MenuFlowScreens prevMenuFlowScreen = MenuFlowScreens.BioMenu;

	public UIToolkit buttonToolkit, commonToolkit, offersToolkit, textToolkit;
	public Camera uiCam;

	public UIButton backbutton;
	UIButton fbButton, offersButton;
	UITextInstance cashText, coinText, energyText, powerPaneText;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UIText font = new UIText(textToolkit, "Go_32", "Go_32.png");
		backbutton = UIButton.create(buttonToolkit, "Back button.png", "Back button pressed.png");
		backbutton.Name = "back";
		backbutton.positionFromTopLeft(0.01f, 0.01f);
		backbutton.onTouchUpInside += backPressed;

		cashText = addCounter("Cash icon.png", 0.3f, font);
		coinText = addCounter("Gem icon.png", 0.5f, font);
		energyText = addCounter("Energy icon.png", 0.7f, font);
		powerPaneText = font.addTextInstance(string.Empty, 0, 0);
		powerPaneText.parentUIObject = energyText;
		powerPaneText.positionFromTopLeft(1f, 0f);

		fbButton = UIButton.create(buttonToolkit, "facebook icon.png", "facebook icon.png");
		fbButton.userData = (int)ModeItem.Facebook;
		fbButton.positionFromTopRight(0.01f, 0.01f);
		fbButton.onTouchUpInside += BIOMenu.instance.lowerpanelButtonPressed;

		offersButton = UIButton.create(offersToolkit, "Offers button.png", "Offers button.png");
		offersButton.Name = "offers";
		offersButton.positionFromTopRight(0.01f, 0.1f);
		offersButton.onTouchUpInside += delegate { OffersPopUp.Show(); };
	}

	UITextInstance addCounter(string icon, float fromLeft, UIText font)
	{
		UISprite sprite = commonToolkit.addSprite(icon);
		sprite.positionFromTopLeft(0.01f, fromLeft);
		UITextInstance text = font.addTextInstance("0", 0, 0);
		text.parentUIObject = sprite;
		text.positionFromLeft(1.1f);
		return text;
	}

	void Update()
	{
		cashText.text = string.Format("{0:N0}", GlobalScript.Cash);
		coinText.text = string.Format("{0:N0}", GlobalScript.Coin);
		energyText.text = GlobalScript.energy.ToString();
		offersButton.hidden = GlobalScript.pDisc <= 0;
	}

	public void ToggleFbIcons(bool show)
	{
		fbButton.hidden = !show;
	}

	/// <summary>Shows the energy just spent ("-2") on the power pane, fading out.</summary>
	public void showPowerPaneAnimation(int spent)
	{
		powerPaneText.text = "-" + spent;
		powerPaneText.alphaFromTo(1.5f, 1f, 0f, Easing.Exponential.easeIn);
	}

	void backPressed(UIButton sender)
	{
		if (MenuTutorial.instance != null)
			MenuTutorial.instance.backPressed = true;
		switch (menuFlowScreen)
		{
		case MenuFlowScreens.Store:
			StoreItemsLanlerio.instance.hideGameObject(true);
			showHub();
			break;
		case MenuFlowScreens.Upgrade:
			UpgradeItems.instance.hideGameObject(true);
			showHub();
			break;
		case MenuFlowScreens.SquadSelector:
			SquadSelectionScript.instance.hideGameObject(true);
			EquippedGuns.instance.hideGameObject(false);
			break;
		case MenuFlowScreens.EquippedItems:
			EquippedGuns.instance.hideGameObject(true);
			if (BIOMenu.gameType == GameType.SinglePlayer)
				MapSelectionLanlerio.instance.hideGameObject(false);
			else
				BIOMenu.instance.hideGameObject(false);
			break;
		case MenuFlowScreens.MapSelection:
			MapSelectionLanlerio.instance.hideGameObject(true);
			BIOMenu.instance.hideGameObject(false);
			break;
		}
	}

	/// <summary>The hub the store or upgrade screen was opened from.</summary>
	void showHub()
	{
		ToggleFbIcons(true);
		if (prevMenuFlowScreen == MenuFlowScreens.SquadSelector)
			SquadSelectionScript.instance.hideGameObject(false);
		else
			EquippedGuns.instance.hideGameObject(false);
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
