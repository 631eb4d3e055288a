using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The social screens' link to the game server (a component beside the chat, leaderboard and
/// profile screens): it requests the player's profile, the leaderboards, a legion's members, the
/// legion and global chats and the inbox, keeps each reply as the screens read it (a table whose
/// "data" holds the records) and raises the screen's callback when new data arrives. It also sends
/// the chat messages, reports, join requests and their answers. The player is the stored "UID".
/// </summary>
public class LeaderBoardParsing : MonoBehaviour
{
	public delegate void DataLoaded();

	/// <summary>Kept across screens: the last legion members read (1) and the player's own profile (5).</summary>
	public static Hashtable storageTable1;
	public static Hashtable storageTable2;
	public static Hashtable storageTabel3;
	public static Hashtable storageTabel4;
	public static Hashtable storageTabel5;
	/// <summary>While set, the loader shows (unless a screen on top asks to hide it).</summary>
	public static bool show_loading_icon;
	public static bool display_delay_time;
	public static int delay_time1;
	public static int Secdelay_time1;
	/// <summary>5: the chat opened before the profile arrived, so the chat does not poll.</summary>
	public static int destroy_number;

	public DataLoaded onDataLoaded;
	public DataLoaded onDataLoaded2;
	public DataLoaded onDataLoaded3;
	public DataLoaded onDataLoaded4;
	public DataLoaded onDataLoaded7;
	public DataLoaded onDataLoadedforInbox;
	public DataLoaded onDataLoadedChatLocal;
	public DataLoaded onDataLoadedChatGlobal;
	public DataLoaded onPlatoonLoaded;

	public Hashtable myPersonalProfile;
	public Hashtable myPersonalPlatoon;
	public Hashtable jsonTournamentPlatoon;
	public Hashtable jsonTournamentPersonal;
	public Hashtable jsonAllTimePlatoon;
	public Hashtable jsonAllTimePersonal;
	public Hashtable jsonPlatoonMembers;
	public Hashtable localMessage;
	public Hashtable globlalMessage;
	public Hashtable InboxMessages;
	public List<Inbox> inbox = new List<Inbox>();
	public int inboxMsgCount;
	/// <summary>The leaderboard load_data asks for: 0 tournament legions, 1 tournament players, 2 all-time legions, 3 all-time players.</summary>
	public int load_detail_number;
	/// <summary>The tournament's time left.</summary>
	public float day, hrs, min, sec;
	public bool canClickonChatButton;
	public bool hideloader;

	static readonly string[] clientMessages = { " left the legion.", "A new member joined the legion." };

	void Update()
	{
		if (show_loading_icon && !hideloader)
		{
			if (!LoaderIndicator.instance)
				LoaderIndicator.ShowLoader(0);
		}
		else if (LoaderIndicator.instance)
		{
			LoaderIndicator.HideLoader();
		}
	}

	WWWForm Form()
	{
		WWWForm form = new WWWForm();
		form.AddField(SDF.deviceId, AppPrefsNew.GetString("UID", string.Empty));
		return form;
	}

	void Send(string url, WWWForm form, Action<string> onReply)
	{
		StartCoroutine(Request(url, form, onReply));
	}

	IEnumerator Request(string url, WWWForm form, Action<string> onReply)
	{
		WWW www = new WWW(url, form);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log("Server request failed: " + www.error);
			show_loading_icon = false;
			if (myNewLeaderBoard.instance)
			{
				myNewLeaderBoard.instance.enableToolkitTouches();
				myNewLeaderBoard.instance.connectionTime_out();
			}
		}
		else if (onReply != null)
			onReply(www.text);
	}

	static void Raise(DataLoaded callback)
	{
		if (callback != null)
			callback();
	}

	/// <summary>The player's profile; its legion is kept as myPersonalPlatoon.</summary>
	public void load_myData_personal()
	{
		Send(ServerUrls.url_GetUserProfile, Form(), delegate(string text)
		{
			myPersonalProfile = text.hashtableFromJson();
			myPersonalPlatoon = new Hashtable();
			myPersonalPlatoon["data"] = ((Hashtable)myPersonalProfile["data"])["legion"];
			canClickonChatButton = true;
			Raise(onDataLoaded7);
		});
	}

	/// <summary>The leaderboard of load_detail_number, with the player's own profile when not read yet; the player's own
	/// legion or profile becomes the board's own record ("own"), as the screen keeps it per tab.</summary>
	public void load_data()
	{
		int board = load_detail_number;
		if (myPersonalProfile == null)
		{
			DataLoaded then = onDataLoaded7;
			onDataLoaded7 = delegate { onDataLoaded7 = then; Raise(then); load_data(); };
			load_myData_personal();
			return;
		}
		WWWForm form = Form();
		form.AddField(SDF.leaderBoardType, board);
		Send(ServerUrls.url_GetLeaderBoard, form, delegate(string text)
		{
			Hashtable table = text.hashtableFromJson();
			float left = Convert.ToSingle(table["time_left"]);
			day = (int)(left / 86400f);
			hrs = (int)(left % 86400f / 3600f);
			min = (int)(left % 3600f / 60f);
			sec = (int)(left % 60f);
			Hashtable own = new Hashtable();
			own["data"] = table["own"];
			switch (board)
			{
			case 0:
				jsonTournamentPlatoon = table;
				myPersonalPlatoon = own;
				Raise(onDataLoaded);
				break;
			case 1:
				jsonTournamentPersonal = table;
				myPersonalProfile = own;
				Raise(onDataLoaded2);
				break;
			case 2:
				jsonAllTimePlatoon = table;
				myPersonalPlatoon = own;
				Raise(onDataLoaded3);
				break;
			default:
				jsonAllTimePersonal = table;
				myPersonalProfile = own;
				Raise(onDataLoaded4);
				break;
			}
		});
	}

	/// <summary>A legion's members ("data") and the legion itself ("legion"), kept in storageTable1.</summary>
	public void load_platoon_members(string legionId)
	{
		WWWForm form = Form();
		form.AddField(SDF.legionId, legionId);
		Send(ServerUrls.url_GetLegionMembers, form, delegate(string text)
		{
			jsonPlatoonMembers = storageTable1 = text.hashtableFromJson();
			Raise(onPlatoonLoaded);
		});
	}

	/// <summary>The legions whose name holds the text; the reply comes to the callback.</summary>
	public void searchPlatoon(string name, Action<Hashtable> onFound)
	{
		WWWForm form = Form();
		form.AddField(SDF.name, name);
		Send(ServerUrls.url_SearchLegion, form, delegate(string text) { onFound(text.hashtableFromJson()); });
	}

	/// <summary>Asks to join the legion; its commander answers in the chat or the inbox.</summary>
	public void sendJoinRequest(string legionId)
	{
		WWWForm form = Form();
		form.AddField(SDF.legionId, legionId);
		Send(ServerUrls.url_JoinLegion, form, null);
	}

	/// <summary>The legion chat's messages after the serial number, newest first; kept only when there are some.</summary>
	public void getLegionChat(int serialNumber)
	{
		WWWForm form = Form();
		form.AddField(SDF.serialNumber, serialNumber);
		Send(ServerUrls.url_GetLegionChat, form, delegate(string text)
		{
			Hashtable table = text.hashtableFromJson();
			if (((ArrayList)table["data"]).Count == 0)
				return;
			localMessage = table;
			Raise(onDataLoadedChatLocal);
		});
	}

	/// <summary>The global chat's messages after the serial number (room 0: the room and its last serial; muted: the time left).</summary>
	public void getGlobalChat(int serialNumber, string chatRoomId)
	{
		WWWForm form = Form();
		form.AddField(SDF.serialNumber, serialNumber);
		form.AddField(SDF.chatRoomId, chatRoomId);
		Send(ServerUrls.url_GetGlobalChat, form, delegate(string text)
		{
			Hashtable table = text.hashtableFromJson();
			if (((ArrayList)table["data"]).Count == 0)
				return;
			globlalMessage = table;
			Raise(onDataLoadedChatGlobal);
		});
	}

	public void setLegionChat(string message)
	{
		WWWForm form = Form();
		form.AddField(SDF.json, message);
		Send(ServerUrls.url_SetLegionChat, form, null);
	}

	public void setGlobalChat(string message)
	{
		WWWForm form = Form();
		form.AddField(SDF.json, message);
		Send(ServerUrls.url_SetGlobalChat, form, null);
	}

	public void reportUser(string reportedUserId, string message, string userId)
	{
		WWWForm form = Form();
		form.AddField(SDF.reportedUserId, reportedUserId);
		form.AddField(SDF.message, message);
		form.AddField(SDF.userId, userId);
		Send(ServerUrls.url_ReportUser, form, null);
	}

	/// <summary>The inbox's messages after the serial number, added to inbox in order.</summary>
	public void getInBoxMessages(int serialNumber)
	{
		WWWForm form = Form();
		form.AddField(SDF.serialNumber, serialNumber);
		Send(ServerUrls.url_GetInbox, form, delegate(string text)
		{
			InboxMessages = text.hashtableFromJson();
			foreach (Hashtable message in (ArrayList)InboxMessages["data"])
			{
				string serial = message["serial_number"].ToString();
				if (!inbox.Exists(m => m.serial_number == serial))
					inbox.Add(ReadInbox(message));
			}
			inboxMsgCount = inbox.Count;
			Raise(onDataLoadedforInbox);
		});
	}

	Inbox ReadInbox(Hashtable message)
	{
		Inbox item = new Inbox();
		item.serial_number = message["serial_number"].ToString();
		item.MessageType.type = message["message_type"].ToString();
		string name = Text(message, "sender_user_name");
		string rank = Text(message, "rank");
		string legion = message.ContainsKey("legion_name") ? message["legion_name"].ToString() : null;
		string body = Text(message, "message_body");
		GUIStyle style = GUI.skin.label;
		switch (item.MessageType.type)
		{
		case "Text":
			item.TextMessage.name = name;
			item.TextMessage.rankName = rank;
			item.TextMessage.platoon_name = legion;
			item.TextMessage.label = body;
			item.TextMessage.nameH = style.CalcSize(new GUIContent(name)).y;
			item.TextMessage.Platoon_nameH = legion == null ? 0f : style.CalcSize(new GUIContent(legion)).y;
			item.TextMessage.height = style.CalcSize(new GUIContent(body)).y;
			break;
		case "Request":
		case "client_msg":
			item.RequestMessage.name = name;
			item.RequestMessage.rankName = rank;
			item.RequestMessage.platoon_name = legion;
			item.RequestMessage.legionId = Text(message, "legion_id");
			item.RequestMessage.serial_number = item.serial_number;
			item.RequestMessage.label = body;
			break;
		case "Award":
			item.tourAward.quantity = Text(message, "quantity");
			item.tourAward.description = body;
			item.tourAward.serial_number = item.serial_number;
			break;
		case "Broadcast":
			item.BroadcastMessage.target = Text(message, "target");
			item.BroadcastMessage.description = body;
			StartCoroutine(LoadImage(item, Text(message, "image")));
			break;
		}
		float age = message.ContainsKey("message_time") ? Convert.ToSingle(message["message_time"]) : 0f;
		item.timeOfMsgDay = (int)(age / 86400f);
		item.timeOfMsgHrs = (int)(age % 86400f / 3600f);
		item.timeOfMsgMin = (int)(age % 3600f / 60f);
		item.timeOfMsgSec = (int)(age % 60f);
		return item;
	}

	static string Text(Hashtable message, string key)
	{
		return message.ContainsKey(key) && message[key] != null ? message[key].ToString() : string.Empty;
	}

	IEnumerator LoadImage(Inbox item, string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
			item.BroadcastMessage.image = www.texture;
	}

	/// <summary>Closes an inbox message on the server: an award claimed, a request refused, a reload done.</summary>
	public void giveResponseToInboxMsg(string serialNumber)
	{
		WWWForm form = Form();
		form.AddField(SDF.serialNumber, serialNumber);
		Send(ServerUrls.url_InboxResponse, form, null);
	}

	/// <summary>Yes to a join request in the inbox: the asker joins the legion.</summary>
	public void giveResponseToLegionJoinReq(string answer, string legionId, string serialNumber)
	{
		WWWForm form = Form();
		form.AddField(SDF.answer, answer);
		form.AddField(SDF.legionId, legionId);
		form.AddField(SDF.serialNumber, serialNumber);
		Send(ServerUrls.url_LegionJoinResponse, form, null);
	}

	/// <summary>A commander's answer to a join request in the legion chat.</summary>
	public void giveResponseToLegionJoininigRequestbyuser(string answer, string userId, string name, string legionId, int serialNumber)
	{
		WWWForm form = Form();
		form.AddField(SDF.answer, answer);
		form.AddField(SDF.userId, userId);
		form.AddField(SDF.name, name);
		form.AddField(SDF.legionId, legionId);
		form.AddField(SDF.serialNumber, serialNumber);
		Send(ServerUrls.url_LegionRequestResponse, form, null);
	}

	/// <summary>The text of a message the clients send by number (msg_id); English only.</summary>
	public string getMessageInLanguage(int msgId, string language, string first, string second)
	{
		return msgId >= 1 && msgId <= clientMessages.Length ? first + clientMessages[msgId - 1] + second : string.Empty;
	}
}
