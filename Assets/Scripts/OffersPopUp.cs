using System.Collections;
using UnityEngine;

/// <summary>
/// The offer popup, the Resources prefab "OffersPopUp", opened from the header while the server
/// offers a discount: the item on offer (GlobalScript.wptp, showcase index itNo * 2 - 1) at
/// GlobalScript.pDisc percent off, bought in gems through the store's offer purchase
/// (StoreItemsLanlerio.upgradeButtonPressed2), which marks the offer bought (refreshButtonStatus).
/// </summary>
public class OffersPopUp : MonoBehaviour
{
	public static OffersPopUp instance;

	public UIToolkit buttonToolkit, textToolkit;
	UIButton buy;
	UITextInstance buyText;
	int price;

	public static void Show()
	{
		if (instance == null && GlobalScript.pDisc > 0)
			Instantiate(Resources.Load("OffersPopUp"));
	}

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		int category = GlobalScript.wptp, item = GlobalScript.itNo * 2 - 1;
		Hashtable props = StoreItemProperties.getItemProperties(category, item);
		int original = int.Parse(props["price"].ToString());
		price = original - original * GlobalScript.pDisc / 100;
		UIText font = new UIText(textToolkit, "Go_32", "Go_32.png");
		UISprite window = buttonToolkit.createBackground("WindowEquip.png", Screen.width * 0.6f, Screen.height * 0.6f, 2);
		window.positionCenter();
		UITextInstance text = font.addTextInstance(props["name"] + "\n" + GlobalScript.pDisc + "% OFF: " + price + " GEMS", 0, 0);
		text.parentUIObject = window;
		text.positionFromTop(0.2f);
		buy = addButton(window, "BUY", 0.6f);
		buyText = buy.label;
		buy.onTouchUpInside += buyPressed;
		addButton(window, "CLOSE", 0.1f).onTouchUpInside += delegate { Destroy(gameObject); };
		refreshButtonStatus((bool)props["p"] ? ButtonPurchaseStatus.Equipped : ButtonPurchaseStatus.Purchase);
	}

	UIButton addButton(UISprite window, string label, float fromLeft)
	{
		UIButton button = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png");
		button.parentUIObject = window;
		button.positionFromBottomLeft(0.05f, fromLeft);
		button.label = new UIText(textToolkit, "Go_32", "Go_32.png").addTextInstance(label, 0, 0);
		button.label.parentUIObject = button;
		button.label.positionCenter();
		return button;
	}

	void buyPressed(UIButton sender)
	{
		GlobalScript.purchasedFromOffer = true;
		StoreItemsLanlerio.instance.upgradeButtonPressed2(sender, price.ToString());
		GlobalScript.purchasedFromOffer = false;
	}

	/// <summary>The offer's button: BUY while it can be bought, EQUIPPED once it is.</summary>
	public void refreshButtonStatus(ButtonPurchaseStatus status)
	{
		buy.disabled = status == ButtonPurchaseStatus.Equipped;
		buyText.text = status == ButtonPurchaseStatus.Equipped ? "EQUIPPED" : "BUY";
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
