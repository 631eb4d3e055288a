/*
 * Syncs the player's progress with the game server through WWW requests, each run as a coroutine
 * on one persistent object. Every request posts a form with the user key and, for uploads, a
 * JSON-encoded Hashtable: UserData gathers GlobalScript's fields for a save, and SaveProfileData
 * gathers the profile stats. GetUserData decodes the reply and hands it to ApplyUserData, which
 * writes it back into GlobalScript and the prefs. A save can chain a fetch, so local state is
 * reloaded from what the server holds. Failures are only logged and nothing is retried.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the player's progress on the game server, keyed by GlobalScript.playerId (or the device id
/// when there is none): SaveDataOnServer sends it up, GetUserDataForGameCenter brings it back into
/// GlobalScript and the prefs (after a profile switch or a restart); GetServerData reads the server's settings
/// for the client (ServerDataParser) as the game starts. SaveProfileData sends what the profile and leaderboard screens show.
/// </summary>
public class ServerDataManage : MonoBehaviour
{
	static ServerDataManage manager;

	public static ServerDataManage instance
	{
		get
		{
			// Unity's null check is also true once the object has been destroyed, so a fresh host
			// is made then; DontDestroyOnLoad keeps its coroutines running across scene loads.
			if (!manager)
			{
				GameObject go = new GameObject("ServerDataManage");
				DontDestroyOnLoad(go);
				manager = go.AddComponent<ServerDataManage>();
			}
			return manager;
		}
	}

	static string UserKey
	{
		// Falls back to the device id while no player id is set, so the one key field carries
		// either.
		get { return string.IsNullOrEmpty(GlobalScript.playerId) ? DeviceUUID.deviceID : GlobalScript.playerId; }
	}

	static WWWForm Form(Hashtable data)
	{
		WWWForm form = new WWWForm();
		// Every request names the user; the JSON field is added only when there is data, so reads
		// post the key alone.
		form.AddField(SDF.deviceId, UserKey);
		if (data != null)
			form.AddField(SDF.json, MiniJSON.jsonEncode(data));
		return form;
	}

	public void SaveDataOnServer(bool getCallbackToo)
	{
		StartCoroutine(SaveData(getCallbackToo));
	}

	IEnumerator SaveData(bool getCallbackToo)
	{
		WWW www = new WWW(ServerUrls.url_SaveUserData, Form(UserData()));
		yield return www;
		// A failed save is only logged and skips the read-back; after a success with
		// getCallbackToo, GetUserDataForGameCenter reloads the server's copy into GlobalScript.
		if (!string.IsNullOrEmpty(www.error))
			Debug.Log("SaveDataOnServer failed: " + www.error);
		else if (getCallbackToo)
			GetUserDataForGameCenter();
	}

	public void SaveProfileData()
	{
		Hashtable profile = new Hashtable();
		profile["name"] = AppPrefsNew.GetString("N", NotificationScreenScript.playername);
		profile["rank"] = GlobalScript.rank;
		profile["rankIndex"] = GlobalScript.RankIndex;
		profile["medals"] = GlobalScript.totalMedals;
		profile["level"] = GlobalScript.expLevel;
		profile["Country"] = GlobalScript.Country;
		profile["battles"] = GlobalScript.battles;
		profile["kill"] = GlobalScript.totalKills;
		profile["deathBlows"] = GlobalScript.death_Blows;
		profile["deaths"] = GlobalScript.totalDeaths;
		profile["tanks_captured"] = GlobalScript.tanks_captured;
		profile["tanks_destroyed"] = GlobalScript.tanks_destroyed;
		// Send only logs an error; nothing from the reply is read back.
		StartCoroutine(Send(new WWW(ServerUrls.url_UpdateUserProfile, Form(profile))));
	}

	IEnumerator Send(WWW www)
	{
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
			Debug.Log("Server request failed: " + www.error);
	}

	public void GetUserDataForGameCenter()
	{
		StartCoroutine(GetUserData());
	}

	/// <summary>The server's settings for the client, into ServerDataParser, as the game starts.</summary>
	public void GetServerData()
	{
		StartCoroutine(ReadServerData());
	}

	IEnumerator ReadServerData()
	{
		WWW www = new WWW(ServerUrls.url_GetServerData, Form(null));
		yield return www;
		// The reply is decoded before the error check, but showvideo changes only when the request
		// succeeded and the reply is a JSON object; a missing or non-string "showvideo" sets it to
		// null through the as cast.
		Hashtable data = MiniJSON.jsonDecode(www.text) as Hashtable;
		if (string.IsNullOrEmpty(www.error) && data != null)
			ServerDataParser.showvideo = data["showvideo"] as string;
	}

	IEnumerator GetUserData()
	{
		WWW www = new WWW(ServerUrls.url_GetUserData, Form(null));
		yield return www;
		// On a network error the coroutine stops here and _serverDataFetched stays as it was.
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log("GetUserDataForGameCenter failed: " + www.error);
			yield break;
		}
		Hashtable data = MiniJSON.jsonDecode(www.text) as Hashtable;
		// An empty or non-object reply leaves GlobalScript unchanged, yet the fetch is still
		// marked done below.
		if (data != null && data.Count > 0)
			ApplyUserData(data);
		GlobalScript._serverDataFetched = true;
	}

	static Hashtable UserData()
	{
		Hashtable d = new Hashtable();
		d["Cash"] = GlobalScript.Cash;
		d["Coin"] = GlobalScript.Coin;
		d["totalMedals"] = GlobalScript.totalMedals;
		d["expLevel"] = GlobalScript.expLevel;
		d["expCurrentValue"] = GlobalScript.expCurrentValue;
		d["prevExpLevel"] = GlobalScript.prevExpLevel;
		d["currentExpLevel"] = GlobalScript.currentExpLevel;
		d["RankIndex"] = GlobalScript.RankIndex;
		d["rank"] = GlobalScript.rank;
		d["energy"] = GlobalScript.energy;
		d["level"] = GlobalScript.level;
		d["_levelWon"] = GlobalScript._levelWon;
		d["_lastMission"] = GlobalScript._lastMission;
		d["playedTillEpisode"] = GlobalScript.playedTillEpisode;
		d["missionsUnlockedUpto"] = GlobalScript.missionsUnlockedUpto;
		// The six equipped indices travel as one array in this fixed order; ApplyUserData reads
		// them back by the same positions.
		d["grid"] = new int[] { GlobalScript.selectionGridBowInt, GlobalScript.selectionGridArmorInt, GlobalScript.selectionGridSpearInt,
			GlobalScript.selectionGridCatapultInt, GlobalScript.selectionGridSquadInt, GlobalScript.selectionGridAssaultInt };
		d["bow"] = GlobalScript.purchasedBowValues;
		d["armor"] = GlobalScript.purchasedArmorValues;
		d["spear"] = GlobalScript.purchasedSpearValues;
		d["cat"] = GlobalScript.purchasedCatValues;
		d["squad"] = GlobalScript.purchasedSquadValues;
		d["weapons"] = GlobalScript.purchasedWeaponValues;
		d["missions"] = GlobalScript.missionStatusList;
		d["episodes"] = GlobalScript.episodeStatusList;
		return d;
	}

	/// <summary>
	/// A missing key keeps the current value, so a partial reply updates only what it holds.
	/// </summary>
	static int Int(Hashtable d, string key, int current)
	{
		return d.ContainsKey(key) ? Convert.ToInt32(d[key]) : current;
	}

	static float Float(Hashtable d, string key, float current)
	{
		return d.ContainsKey(key) ? Convert.ToSingle(d[key]) : current;
	}

	/// <summary>
	/// Copies only the overlap of the reply and the existing jagged array, never resizing it: with
	/// a 3-row target and 4 incoming rows of 2 values, rows 0 to 2 get their first 2 entries and
	/// everything else keeps its value. A null list changes nothing.
	/// </summary>
	static void Fill(int[][] target, ArrayList rows)
	{
		if (rows == null) return;
		for (int i = 0; i < rows.Count && i < target.Length; i++)
		{
			ArrayList row = (ArrayList)rows[i];
			for (int j = 0; j < row.Count && j < target[i].Length; j++)
				target[i][j] = Convert.ToInt32(row[j]);
		}
	}

	static List<string> Strings(ArrayList items)
	{
		List<string> list = new List<string>();
		foreach (object item in items) list.Add(item.ToString());
		return list;
	}

	/// <summary>Writes the fetched values into GlobalScript and into the prefs savedata and loaddata use.</summary>
	static void ApplyUserData(Hashtable d)
	{
		GlobalScript.Cash = Int(d, "Cash", GlobalScript.Cash);
		GlobalScript.Coin = Int(d, "Coin", GlobalScript.Coin);
		GlobalScript.totalMedals = Int(d, "totalMedals", GlobalScript.totalMedals);
		GlobalScript.expLevel = Int(d, "expLevel", GlobalScript.expLevel);
		GlobalScript.expCurrentValue = Float(d, "expCurrentValue", GlobalScript.expCurrentValue);
		GlobalScript.prevExpLevel = Float(d, "prevExpLevel", GlobalScript.prevExpLevel);
		GlobalScript.currentExpLevel = Float(d, "currentExpLevel", GlobalScript.currentExpLevel);
		GlobalScript.RankIndex = Int(d, "RankIndex", GlobalScript.RankIndex);
		// The rank is taken only when the reply holds a string; otherwise the current rank stays.
		if (d["rank"] is string rank) GlobalScript.rank = rank;
		GlobalScript.level = Int(d, "level", GlobalScript.level);
		GlobalScript._levelWon = Int(d, "_levelWon", GlobalScript._levelWon);
		GlobalScript._lastMission = Int(d, "_lastMission", GlobalScript._lastMission);
		GlobalScript.playedTillEpisode = Int(d, "playedTillEpisode", GlobalScript.playedTillEpisode);
		GlobalScript.missionsUnlockedUpto = Int(d, "missionsUnlockedUpto", GlobalScript.missionsUnlockedUpto);
		// The grid is applied only when it has exactly the six entries UserData writes, read in
		// the same order.
		if (d["grid"] is ArrayList grid && grid.Count == 6)
		{
			GlobalScript.selectionGridBowInt = Convert.ToInt32(grid[0]);
			GlobalScript.selectionGridArmorInt = Convert.ToInt32(grid[1]);
			GlobalScript.selectionGridSpearInt = Convert.ToInt32(grid[2]);
			GlobalScript.selectionGridCatapultInt = Convert.ToInt32(grid[3]);
			GlobalScript.selectionGridSquadInt = Convert.ToInt32(grid[4]);
			GlobalScript.selectionGridAssaultInt = Convert.ToInt32(grid[5]);
		}
		Fill(GlobalScript.purchasedBowValues, d["bow"] as ArrayList);
		Fill(GlobalScript.purchasedArmorValues, d["armor"] as ArrayList);
		Fill(GlobalScript.purchasedSpearValues, d["spear"] as ArrayList);
		Fill(GlobalScript.purchasedCatValues, d["cat"] as ArrayList);
		Fill(GlobalScript.purchasedSquadValues, d["squad"] as ArrayList);
		Fill(GlobalScript.purchasedWeaponValues, d["weapons"] as ArrayList);
		// Mission and episode lists are replaced only by non-empty ones, and their reached flags
		// are raised only then.
		if (d["missions"] is ArrayList missions && missions.Count > 0)
		{
			GlobalScript.missionStatusList.Clear();
			foreach (object episode in missions) GlobalScript.missionStatusList.Add(Strings((ArrayList)episode));
			GlobalScript.missionDataReached = true;
		}
		if (d["episodes"] is ArrayList episodes && episodes.Count > 0)
		{
			GlobalScript.episodeStatusList = Strings(episodes);
			GlobalScript.episodeDataReached = true;
		}
		// Runs after the grid and the tables are applied, so each equipped row copies the fetched
		// upgrade levels of the fetched selection; squads go to row 5, matching the category
		// numbers in StoreItemProperties, and row 4 is not written here.
		for (int i = 0; i < 5; i++)
		{
			GlobalScript.equippedWeaponValues[0, i] = GlobalScript.purchasedBowValues[GlobalScript.selectionGridBowInt][i];
			GlobalScript.equippedWeaponValues[1, i] = GlobalScript.purchasedArmorValues[GlobalScript.selectionGridArmorInt][i];
			GlobalScript.equippedWeaponValues[2, i] = GlobalScript.purchasedSpearValues[GlobalScript.selectionGridSpearInt][i];
			GlobalScript.equippedWeaponValues[3, i] = GlobalScript.purchasedCatValues[GlobalScript.selectionGridCatapultInt][i];
			GlobalScript.equippedWeaponValues[5, i] = GlobalScript.purchasedSquadValues[GlobalScript.selectionGridSquadInt][i];
		}

		// These prefs keys are prefixed with playerId itself, not with UserKey.
		string pid = GlobalScript.playerId;
		AppPrefsNew.SetInt(pid + "_cash", GlobalScript.Cash);
		AppPrefsNew.SetInt(pid + "_coin", GlobalScript.Coin);
		AppPrefsNew.SetInt(pid + "M", GlobalScript.totalMedals);
		AppPrefsNew.SetFloat(pid + "_xpval", GlobalScript.expCurrentValue);
		AppPrefsNew.SetInt(pid + "_xpl", GlobalScript.expLevel);
		AppPrefsNew.SetFloat(pid + "_xppl", GlobalScript.prevExpLevel);
		AppPrefsNew.SetFloat(pid + "_xpcl", GlobalScript.currentExpLevel);
		AppPrefsNew.SetInt(pid + "i", GlobalScript.RankIndex);
		AppPrefsNew.SetString(pid + "s", GlobalScript.rank);
		AppPrefsNew.SetInt(pid + "A", GlobalScript.selectionGridAssaultInt);
		// Energy changes only when the reply carries it, and saveenergy then stores it.
		if (d.ContainsKey("energy"))
		{
			GlobalScript.energy = Convert.ToInt32(d["energy"]);
			GlobalScript.saveenergy();
		}
		// Flush writes all the prefs set above at once.
		AppPrefsNew.Flush();
	}
}
