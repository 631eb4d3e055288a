using UnityEngine;

/// <summary>
/// The main menu's mode menu: SINGLE PLAYER opens the map of missions, MULTIPLAYER the equipped-items
/// hub (then the squad and arena screens); the Facebook button (here, in the header and on the hub)
/// signs in. It keeps whether the player is signed in and shows the menu's items on the turntable
/// (ToggleBowVisibility). On entry it creates the chat if missing and, for a player still in the starting
/// tutorial, starts the menu walkthrough; back from a battle whose result asked for it, it shows an interstitial ad.
/// The mode picked is in BIOMenu.GameType.cs.
/// </summary>
public partial class BIOMenu
{
	public static BIOMenu instance;

	public UIToolkit buttonToolkit, textToolkit;
	public bool _userLoggedIn;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		_userLoggedIn = FacebookManager.instance.isSessionValid();
		UIText font = new UIText(textToolkit, "Go_32", "Go_32.png");
		string[] labels = { "SINGLE PLAYER", "MULTIPLAYER" };
		for (int i = 0; i < labels.Length; i++)
		{
			UIButton button = UIButton.create(buttonToolkit, "profile button.png", "profile button.png");
			button.userData = i == 0 ? (int)ModeItem.SinglePlayer : (int)ModeItem.MultiPlayer;
			button.positionFromBottomLeft(0.05f, 0.2f + 0.35f * i);
			button.onTouchUpInside += lowerpanelButtonPressed;
			UITextInstance text = font.addTextInstance(labels[i], 0, 0);
			text.parentUIObject = button;
			text.positionCenter();
		}
		hideGameObject(false);
		if (GameObject.Find("ShowChat(Clone)") == null)
			Instantiate(Resources.Load("ShowChat"));
		if (AppPrefsNew.GetBool("IsStartingTut", true))
			MenuTutorial.ShowTutorial();
		if (GlobalScript.onceintad || GlobalScript.multiad)
			EvnoRenAds.Instance.ShowInterstitial();
	}

	public void hideGameObject(bool hide)
	{
		gameObject.SetActive(!hide);
		if (!hide)
			UpperHeader.menuFlowScreen = UpperHeader.prevMenuFlowScreen = MenuFlowScreens.BioMenu;
	}

	/// <summary>A mode button; its userData is a ModeItem.</summary>
	public void lowerpanelButtonPressed(UIButton sender)
	{
		switch ((ModeItem)(int)sender.userData)
		{
		case ModeItem.SinglePlayer:
			gameType = GameType.SinglePlayer;
			hideGameObject(true);
			MapSelectionLanlerio.instance.hideGameObject(false);
			break;
		case ModeItem.MultiPlayer:
			gameType = GameType.MultiPlayer;
			hideGameObject(true);
			EquippedGuns.instance.hideGameObject(false);
			break;
		case ModeItem.Facebook:
			FacebookManager.instance.CallFBLoginForPublish(delegate
			{
				_userLoggedIn = FacebookManager.instance.isSessionValid();
			});
			break;
		}
	}

	/// <summary>Shows the item of the category on the turntable, or hides them all.</summary>
	public void ToggleBowVisibility(bool val, int category)
	{
		GameObject[] items = UpdateStorePosition.instance.storeItems;
		if (val)
		{
			items[category].SetActive(true);
		}
		else
		{
			foreach (GameObject item in items)
				item.SetActive(false);
		}
	}

	/// <summary>Offers a rewarded video for cash, as the upgrade screen does.</summary>
	public void showrewardvideo()
	{
		GameObject notification = (GameObject)Instantiate(Resources.Load("Notification"));
		notification.GetComponent<NotificationScreenScript>().rewardingvideoPopup("DON'T MISS OUT!", "EARN THIS:", 500, 1, false);
		GlobalScript.instance.videoRewardType = VideoRewardTypes.coins;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
