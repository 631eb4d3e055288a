/*
 * Builds the store window for cash and gem packs, takes the player's pack tap to the StoreKit
 * plug-in, and credits GlobalScript when the plug-in reports a purchase. Start builds every button
 * once and then deactivates the object, so the store appears only through hideGameObject(false),
 * which also refreshes which half of the packs shows. Awake subscribes to the plug-in's static
 * events and OnDestroy removes those handlers.
 */
using Prime31;
using UnityEngine;

/// <summary>
/// The in-app store screen: packs of cash (inapptype CASH) or gems (COIN) bought through the billing
/// plug-in. A pack is granted only when its purchase succeeds; a failed or cancelled one grants
/// nothing and says so. inappCalled and inappFalse tell the popups below it (SpeedUp) that it opened
/// or closed.
/// </summary>
public class InAppPurchases : MonoBehaviour
{
	public static InAppPurchases instance;
	public static InAppPurchaseType inapptype;

	/// <summary>
	/// productIds, amounts and prices are parallel by index: 0 to 2 are cash packs and 3 to 5 are
	/// gem packs, an index split that showPacks and purchaseSuccessful depend on.
	/// </summary>
	static readonly string[] productIds = { "cash_pack_1", "cash_pack_2", "cash_pack_3", "gem_pack_1", "gem_pack_2", "gem_pack_3" };
	static readonly int[] amounts = { 5000, 15000, 40000, 50, 150, 400 };
	static readonly string[] prices = { "$0.99", "$2.99", "$6.99", "$0.99", "$2.99", "$6.99" };

	public UIToolkit buttonToolkit, textToolkit;
	public bool inappCalled, inappFalse;

	/// <summary>
	/// Sized from productIds, so a new product needs matching entries in amounts and prices too.
	/// </summary>
	UIButton[] packButtons = new UIButton[productIds.Length];
	UITextInstance[] packLabels = new UITextInstance[productIds.Length], packPrices = new UITextInstance[productIds.Length];
	UITextInstance title;

	void Awake()
	{
		instance = this;
		StoreKitManager.purchaseSuccessfulEvent += purchaseSuccessful;
		// A cancellation is shown with the same failure popup, its error text as the message.
		StoreKitManager.purchaseCancelledEvent += purchaseFailed;
	}

	void Start()
	{
		UIText font = new UIText(textToolkit, "Go_32", "Go_32.png");
		UISprite window = buttonToolkit.createBackground("WindowEquip.png", Screen.width * 0.8f, Screen.height * 0.7f, 2);
		window.positionCenter();
		title = font.addTextInstance(string.Empty, 0, 0);
		title.parentUIObject = window;
		title.positionFromTop(0.05f);
		for (int i = 0; i < productIds.Length; i++)
		{
			UIButton pack = UIButton.create(buttonToolkit, "shop_icon_bg.jpg", "shop_icon_bg.jpg");
			pack.Name = productIds[i];
			pack.userData = i;
			pack.parentUIObject = window;
			// Columns come from i % 3, so cash pack i and gem pack i + 3 share a spot; showPacks
			// keeps only one of them visible.
			pack.positionFromTopLeft(0.3f, 0.05f + 0.32f * (i % 3));
			pack.onTouchUpInside += packPressed;
			UITextInstance label = font.addTextInstance(string.Format("{0:N0} {1}", amounts[i], i < 3 ? "CASH" : "GEMS"), 0, 0);
			label.parentUIObject = pack;
			label.positionFromTop(0.1f);
			UITextInstance price = font.addTextInstance(prices[i], 0, 0);
			price.parentUIObject = pack;
			price.positionFromBottom(0.1f);
			packButtons[i] = pack;
			packLabels[i] = label;
			packPrices[i] = price;
		}
		UIButton close = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png");
		close.parentUIObject = window;
		close.positionFromBottom(0.05f);
		close.onTouchUpInside += delegate { hideGameObject(true); };
		UITextInstance closeText = font.addTextInstance("CLOSE", 0, 0);
		closeText.parentUIObject = close;
		closeText.positionCenter();
		showPacks();
		gameObject.SetActive(false);
	}

	public void hideGameObject(bool hide)
	{
		gameObject.SetActive(!hide);
		inappCalled = !hide;
		inappFalse = hide;
		// title is null until Start has run, and Start calls showPacks itself.
		if (!hide && title != null)
			showPacks();
	}

	void showPacks()
	{
		title.text = inapptype == InAppPurchaseType.CASH ? "BUY CASH" : "BUY GEMS";
		for (int i = 0; i < packButtons.Length; i++)
			packButtons[i].hidden = packLabels[i].hidden = packPrices[i].hidden = (i < 3) != (inapptype == InAppPurchaseType.CASH);
	}

	void packPressed(UIButton sender)
	{
		StoreKitBinding.purchaseProduct(productIds[(int)sender.userData], 1);
	}

	void purchaseSuccessful(StoreKitTransaction transaction)
	{
		// Unity's destroyed-object test: nothing is done for a screen already destroyed.
		if (!this)
			return;
		int i = System.Array.IndexOf(productIds, transaction.productIdentifier);
		// An unknown product identifier grants nothing.
		if (i < 0)
			return;
		if (i < 3)
			GlobalScript.Cash += amounts[i] * transaction.quantity;
		else
			GlobalScript.Coin += amounts[i] * transaction.quantity;
		GlobalScript.savedata(false);
		FacebookManager.instance.LogEvent("InApp Purchased");
		PBFireBaseAnalytics.Instance.LogEvent("InAppPurchased");
		showMessage("PURCHASE SUCCESSFUL", "Your pack has been added.");
	}

	void purchaseFailed(string error)
	{
		if (!this)
			return;
		showMessage("PURCHASE FAILED", error);
	}

	void showMessage(string header, string message)
	{
		GameObject popup = (GameObject)Instantiate(Resources.Load("Notification"));
		popup.GetComponent<NotificationScreenScript>().infoPopup(header, message, null);
	}

	void OnDestroy()
	{
		// Removed so the static events no longer call into this destroyed screen.
		StoreKitManager.purchaseSuccessfulEvent -= purchaseSuccessful;
		StoreKitManager.purchaseCancelledEvent -= purchaseFailed;
		if (instance == this)
			instance = null;
	}
}
