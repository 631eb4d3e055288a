using System.Collections;
using UnityEngine;

/// <summary>
/// The legion search, the Resources prefab "SearchPlatoon": a name typed on the keyboard, SEARCH,
/// and a row for each legion found, which opens that legion's profile (with its options, so the
/// player may ask to join). searchplatoon stays set while profiles are reached from here.
/// </summary>
public class SearchPlatoon : MonoBehaviour
{
	public static bool searchplatoon;

	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	public GUISkin mySkin;

	LeaderBoardParsing parseData;
	TouchScreenKeyboard keyboard;
	string searchText = string.Empty;
	UISprite window, searchBox;
	UIText font;

	void Start()
	{
		searchplatoon = true;
		parseData = gameObject.AddComponent<LeaderBoardParsing>();
		font = new UIText(textToolkit, "Go_24", "Go_24.png");
		window = buttonToolkit.createBackground("Window.png", Screen.width * 0.8f, Screen.height * 0.8f, 1);
		window.positionCenter();
		searchBox = addButton("chat box.png", "name", 0.05f, 0.05f);
		searchBox.setSize(window.width * 0.5f, Screen.height * 0.07f);
		addButton("Button yellow.png", "SEARCH", 0.05f, 0.6f);
		addButton("Back button.png", "BACK", 0.85f, 0.05f);
	}

	UIButton addButton(string image, string label, float fromTop, float fromLeft)
	{
		return CreatePlatoon.addButton(buttonToolkit, window, font, image, label, fromTop, fromLeft, buttonPressed);
	}

	void buttonPressed(UIButton sender)
	{
		if (sender.Name == "name")
		{
			keyboard = TouchScreenKeyboard.Open(searchText);
		}
		else if (sender.Name == "SEARCH")
		{
			parseData.searchPlatoon(searchText.Trim(), showFound);
		}
		else if (sender.Name == "BACK")
		{
			searchplatoon = false;
			Destroy(gameObject);
		}
		else
		{
			PlatoonProfile.show_options = true;
			muNewProfile.platoon = (GameObject)Instantiate(Resources.Load("PlatoonProfile"));
			muNewProfile.platoon.SendMessage("Platoon_info", sender.userData, SendMessageOptions.DontRequireReceiver);
			muNewProfile.platoon.SendMessage("Platoon_no", int.Parse(sender.Name), SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}

	/// <summary>A row for each legion found, named by its place in the list and labelled with its name.</summary>
	void showFound(Hashtable found)
	{
		ArrayList legions = (ArrayList)found["data"];
		for (int i = 0; i < legions.Count; i++)
		{
			UIButton row = addButton("Green bar 2.png", i.ToString(), 0.2f + 0.1f * i, 0.05f);
			row.userData = found;
			UITextInstance text = font.addTextInstance(((Hashtable)legions[i])["name"].ToString(), 0, 0);
			text.parentUIObject = row;
			text.positionFromLeft(0.05f);
		}
	}

	void OnGUI()
	{
		GUI.skin = mySkin;
		if (keyboard != null)
			searchText = keyboard.text;
		GUI.Label(new Rect(searchBox.position.x, -searchBox.position.y, searchBox.width, searchBox.height), searchText);
	}
}
