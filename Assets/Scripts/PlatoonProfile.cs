using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A legion's profile, the Resources prefab "PlatoonProfile" (beside its own LeaderBoardParsing): the
/// legion's name, symbol and score and a row for each member, which opens that member's personal
/// profile. It shows the player's own legion (myPlatoon; none yet: CREATE and SEARCH), a leaderboard
/// row (Platoon_info, then Platoon_no) or a legion by id (Platoon_members). With show_options, the
/// commander may rename the own legion and a player without one may ask to join another. BACK goes
/// back to the leaderboard tab it came from, or closes.
/// </summary>
public class PlatoonProfile : MonoBehaviour
{
	public static bool destroy_me;
	public static bool show_options;
	/// <summary>Set while another legion than the player's own is shown.</summary>
	public static bool any_platoon;
	/// <summary>Set while the player's own legion is shown.</summary>
	public static bool personal_myInfo;
	/// <summary>The member whose profile was opened from here.</summary>
	public static int personal_number;

	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	public UIToolkit platoonSymbolkit;

	LeaderBoardParsing parseData;
	Hashtable board;
	Hashtable legion;
	UISprite window;
	UIText font;
	/// <summary>What the last draw put on the window, under BACK: taken off when the screen redraws.</summary>
	readonly List<UIObject> drawn = new List<UIObject>();

	void Awake()
	{
		parseData = GetComponent<LeaderBoardParsing>();
	}

	void Start()
	{
		destroy_me = false;
		font = new UIText(textToolkit, "Go_24", "Go_24.png");
		window = buttonToolkit.createBackground("Window.png", Screen.width * 0.9f, Screen.height * 0.85f, 1);
		window.positionCenter();
		addButton("BACK", 0.02f, 0.02f);
		drawn.Clear(); // BACK stays through a redraw
	}

	public void Platoon_info(Hashtable table)
	{
		board = table;
	}

	public void Platoon_no(int number)
	{
		Platoon_members(((Hashtable)((ArrayList)board["data"])[number])["id"].ToString());
	}

	public void myPlatoon()
	{
		personal_myInfo = true;
		any_platoon = false;
		parseData.onDataLoaded7 = delegate
		{
			string id = ((Hashtable)parseData.myPersonalPlatoon["data"])["id"].ToString();
			if (id != "0")
			{
				load(id);
			}
			else
			{
				LeaderBoardParsing.show_loading_icon = false;
				clear();
				addButton("CREATE", 0.4f, 0.2f);
				addButton("SEARCH", 0.4f, 0.6f);
			}
		};
		parseData.load_myData_personal();
	}

	public void Platoon_members(string id)
	{
		personal_myInfo = false;
		parseData.onDataLoaded7 = delegate { load(id); };
		parseData.load_myData_personal();
	}

	void load(string id)
	{
		parseData.onPlatoonLoaded = show;
		parseData.load_platoon_members(id);
	}

	/// <summary>The legion read: its name and score, a row a member, and the options.</summary>
	void show()
	{
		LeaderBoardParsing.show_loading_icon = false;
		clear();
		legion = (Hashtable)parseData.jsonPlatoonMembers["legion"];
		Hashtable me = (Hashtable)parseData.myPersonalProfile["data"];
		string myLegion = ((Hashtable)me["legion"])["id"].ToString();
		any_platoon = myLegion != legion["id"].ToString();
		UISprite symbol = platoonSymbolkit.addSprite(legion["symbol"].ToString(), 0, 0);
		drawn.Add(symbol);
		symbol.parentUIObject = window;
		symbol.positionFromTopLeft(0.12f, 0.05f);
		UITextInstance title = font.addTextInstance(legion["name"] + "   " + legion["members"] + "/50   " + legion["score"], 0, 0);
		drawn.Add(title);
		title.parentUIObject = window;
		title.positionFromTopLeft(0.14f, 0.2f);
		ArrayList members = (ArrayList)parseData.jsonPlatoonMembers["data"];
		for (int i = 0; i < members.Count; i++)
		{
			Hashtable member = (Hashtable)members[i];
			UIButton row = addButton(member["name"].ToString(), 0.25f + 0.08f * i, 0.05f);
			row.userData = i;
		}
		if (show_options && !any_platoon && me["status_in_legion"].ToString() == "Commander")
			addButton("EDIT NAME", 0.02f, 0.7f);
		else if (show_options && myLegion == "0")
			addButton("JOIN", 0.02f, 0.7f);
	}

	UIButton addButton(string label, float fromTop, float fromLeft)
	{
		UIButton button = UIButton.create(buttonToolkit, "Swap button.png", "Swap button.png", 0, 0);
		button.Name = label;
		button.parentUIObject = window;
		button.positionFromTopLeft(fromTop, fromLeft);
		button.onTouchUpInside += buttonPressed;
		UITextInstance text = font.addTextInstance(label, 0, 0);
		text.parentUIObject = button;
		text.positionCenter();
		drawn.Add(button);
		drawn.Add(text);
		return button;
	}

	void clear()
	{
		foreach (UIObject item in drawn)
			item.destroy();
		drawn.Clear();
	}

	void buttonPressed(UIButton sender)
	{
		if (sender.Name == "BACK")
		{
			Destroy(gameObject);
			if (myNewLeaderBoard.Platoon_loaded == 1 || myNewLeaderBoard.Platoon_loaded == 3)
				myNewLeaderBoard.load_leaderboard = myNewLeaderBoard.Platoon_loaded;
			SearchPlatoon.searchplatoon = false;
		}
		else if (sender.Name == "CREATE")
		{
			Instantiate(Resources.Load("CreatePlatoon"));
		}
		else if (sender.Name == "SEARCH")
		{
			Destroy(gameObject);
			Instantiate(Resources.Load("SearchPlatoon"));
		}
		else if (sender.Name == "EDIT NAME")
		{
			EditName.editplatoonName = legion;
			Destroy(gameObject);
			Instantiate(Resources.Load("EditName"));
		}
		else if (sender.Name == "JOIN")
		{
			parseData.sendJoinRequest(legion["id"].ToString());
			sender.hidden = true;
		}
		else
		{
			personal_number = (int)sender.userData;
			Destroy(gameObject);
			myNewLeaderBoard.personal_loaded = 1;
			PersonelProfile.medals_no = ((Hashtable)((ArrayList)parseData.jsonPlatoonMembers["data"])[personal_number])["medals"].ToString();
			muNewProfile.personal = (GameObject)Instantiate(Resources.Load("PersonalProfile"));
			muNewProfile.personal.SendMessage("Load_personal_data", parseData.jsonPlatoonMembers, SendMessageOptions.DontRequireReceiver);
			muNewProfile.personal.SendMessage("Load_personal_no", personal_number, SendMessageOptions.DontRequireReceiver);
			muNewProfile.personal.SendMessage("Load_Platoon_arraylist", legion, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Update()
	{
		if (destroy_me)
			Destroy(gameObject);
	}
}
