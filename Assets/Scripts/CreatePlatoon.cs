/*
 * Builds the legion form from UIToolkit sprites and draws the typed name with OnGUI over the name
 * box. Buttons are told apart by their Name, which addButton sets to the label and buttonPressed
 * switches on. The static fields link the form to the symbol browser: pltoonSymbolSelected indexes
 * symbols, and browseSymbolUsed tells Update to redraw the pick. CREATE posts the name and symbol
 * as JSON and closes the form only when the server answers "true".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The form that creates a legion, the Resources prefab "CreatePlatoon": a name typed on the
/// keyboard (20 characters at most), a symbol picked on BrowseAllSymbols, and CREATE, which sends
/// them to the server; then the player's legion profile is read again. display_info is off while a
/// popup over the form is open, which draws its own texts.
/// </summary>
public class CreatePlatoon : MonoBehaviour
{
	/// <summary>
	/// Off while BrowseAllSymbols is open, so OnGUI stops drawing the name over it.
	/// </summary>
	public static bool display_info = true;
	public static int pltoonSymbolSelected;
	public static bool browseSymbolUsed;

	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	public UIToolkit platoonSymbolkit;
	public GUISkin mySkin;

	/// <summary>
	/// The symbol file names; pltoonSymbolSelected must stay within 0 to 35, and the file name
	/// itself is what CREATE sends.
	/// </summary>
	static readonly string[] symbols = {"Bear.png", "Chimpanzee.png", "Eagle.png", "Elephant.png", "Frog.png", "Goat.png",
		"Gorilla.png", "Griffon.png", "Hipo.png", "Lemur.png", "Leopard.png", "Owl.png", "Panthar.png", "Parrot.png", "Rino.png",
		"Tiger.png", "White_tiger.png", "Wolf.png", "Zebra.png", "bat.png", "crocodile.png", "dragon.png", "dyna soar.png", "fox.png",
		"horse.png", "hyena.png", "kangaroo.png", "kingfisher.png", "little dragon.png", "lizard.png", "lizard_upgrade.png", "panda.png",
		"scorpian.png", "snake.png", "spider.png", "wildebeest.png"};

	TouchScreenKeyboard keyboard;
	string platoonName = string.Empty;
	UISprite window, nameBox, symbol;
	UIText font;

	void Start()
	{
		// The statics outlive each form, so every opening starts visible, with no pending pick and
		// the first symbol.
		display_info = true;
		browseSymbolUsed = false;
		pltoonSymbolSelected = 0;
		font = new UIText(textToolkit, "Go_24", "Go_24.png");
		window = buttonToolkit.createBackground("Window.png", Screen.width * 0.65f, Screen.height * 0.5f, 1);
		window.positionCenter();
		nameBox = addButton("chat box.png", "name", 0.2f, 0.1f);
		nameBox.setSize(window.width * 0.5f, Screen.height * 0.07f);
		symbol = platoonSymbolkit.addSprite(symbols[pltoonSymbolSelected], 0, 0);
		symbol.parentUIObject = window;
		symbol.positionFromTopRight(0.2f, 0.1f);
		addButton("Button yellow.png", "SYMBOL", 0.45f, 0.6f);
		addButton("Button yellow.png", "CREATE", 0.75f, 0.1f);
		addButton("Button yellow.png", "CANCEL", 0.75f, 0.6f);
	}

	UIButton addButton(string image, string label, float fromTop, float fromLeft)
	{
		return addButton(buttonToolkit, window, font, image, label, fromTop, fromLeft, buttonPressed);
	}

	/// <summary>A button placed on the form's window, labelled unless it is the name box; the legion search form's too.</summary>
	internal static UIButton addButton(UIToolkit buttonToolkit, UISprite window, UIText font, string image, string label, float fromTop, float fromLeft, System.Action<UIButton> buttonPressed)
	{
		UIButton button = UIButton.create(buttonToolkit, image, image, 0, 0);
		button.Name = label;
		button.parentUIObject = window;
		button.positionFromTopLeft(fromTop, fromLeft);
		button.onTouchUpInside += buttonPressed;
		// The name box carries no label because OnGUI draws the typed name there instead.
		if (label != "name")
		{
			UITextInstance text = font.addTextInstance(label, 0, 0);
			text.parentUIObject = button;
			text.positionCenter();
		}
		return button;
	}

	void buttonPressed(UIButton sender)
	{
		if (sender.Name == "name")
		{
			// The keyboard opens holding the current name, so editing continues from it.
			keyboard = TouchScreenKeyboard.Open(platoonName);
		}
		else if (sender.Name == "SYMBOL")
		{
			display_info = false;
			Instantiate(Resources.Load("BrowseAllSymbols"));
		}
		else if (sender.Name == "CREATE" && platoonName.Trim() != string.Empty)
		{
			Dictionary<string, string> legion = new Dictionary<string, string>();
			legion.Add("legion_name", platoonName.Trim());
			legion.Add("symbol", symbols[pltoonSymbolSelected]);
			StartCoroutine(create(MiniJSON.jsonEncode(legion)));
		}
		else if (sender.Name == "CANCEL")
		{
			Destroy(gameObject);
		}
	}

	IEnumerator create(string json)
	{
		WWWForm form = new WWWForm();
		// The device id is the stored UID, or an empty string if none was saved; the legion id is
		// left empty for a new legion.
		form.AddField(SDF.deviceId, AppPrefsNew.GetString("UID", string.Empty));
		form.AddField(SDF.legionId, string.Empty);
		form.AddField(SDF.json, json);
		WWW www = new WWW(ServerUrls.url_CreateLegion, form);
		yield return www;
		// Any other answer, or a failed request, leaves the form open with no message.
		if (www.text == "true")
		{
			LeaderBoardParsing.storageTabel5 = null;
			Destroy(gameObject);
			// DontRequireReceiver lets the message go unanswered without an error.
			if (muNewProfile.platoon != null)
				muNewProfile.platoon.SendMessage("myPlatoon", SendMessageOptions.DontRequireReceiver);
		}
	}

	void Update()
	{
		if (browseSymbolUsed)
		{
			// Cleared at once, so each pick swaps the sprite a single time.
			browseSymbolUsed = false;
			symbol.setSpriteImage(symbols[pltoonSymbolSelected]);
		}
	}

	void OnGUI()
	{
		if (!display_info)
			return;
		GUI.skin = mySkin;
		if (keyboard != null)
		{
			// For example, 23 typed characters are cut back to the first 20, in the keyboard too.
			if (keyboard.text.Length > 20)
				keyboard.text = keyboard.text.Remove(20);
			platoonName = keyboard.text;
		}
		// The sprite's y is negated to place the label in GUI coordinates.
		GUI.Label(new Rect(nameBox.position.x, -nameBox.position.y, nameBox.width, nameBox.height), platoonName);
	}
}
