using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Countdown timers with ids (energy refill, item upgrades). Each timer's end is kept in the prefs
/// as a wall-clock time, so timers go on across restarts; start() reads them back.
/// </summary>
public class TimerManager : MonoBehaviour
{
	static TimerManager manager;
	Dictionary<int, TimerInfo> timers;

	public static TimerManager instance
	{
		get
		{
			if (!manager)
			{
				GameObject go = new GameObject("TimerManager");
				DontDestroyOnLoad(go);
				manager = go.AddComponent<TimerManager>();
				manager.start();
			}
			return manager;
		}
	}

	static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

	/// <summary>Reads the saved timers back, each with the time it has left.</summary>
	public void start()
	{
		timers = new Dictionary<int, TimerInfo>();
		foreach (string entry in AppPrefsNew.GetString("Timers").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string[] f = entry.Split('|');
			TimerInfo timer = new TimerInfo();
			timer.duration = (int)Math.Max(0, long.Parse(f[1]) - Now);
			timer.startTime = Time.realtimeSinceStartup;
			timer.datastring = f[2];
			timer.upgradingstring = f[3];
			timer.value = int.Parse(f[4]);
			timer.currentItem = int.Parse(f[5]);
			timer.currentSelection = int.Parse(f[6]);
			timer.counter = timer.duration;
			timers[int.Parse(f[0])] = timer;
		}
	}

	public int createNewTimer(int duration, string datastring, string upgradingstring, int value, int currentItem, int currentSelection)
	{
		int id = AppPrefsNew.GetInt("TimerId", 0);
		AppPrefsNew.SetInt("TimerId", id + 1);
		TimerInfo timer = new TimerInfo();
		timer.startTime = Time.realtimeSinceStartup;
		timer.duration = duration;
		timer.counter = duration;
		timer.datastring = datastring;
		timer.upgradingstring = upgradingstring;
		timer.value = value;
		timer.currentItem = currentItem;
		timer.currentSelection = currentSelection;
		timers[id] = timer;
		Save(true);
		return id;
	}

	public TimerInfo getTimer(int id)
	{
		TimerInfo timer;
		return timers.TryGetValue(id, out timer) ? timer : null;
	}

	public int getRunningTimersCount()
	{
		int count = 0;
		foreach (TimerInfo timer in timers.Values)
			if (timer.counter > 0) count++;
		return count;
	}

	/// <summary>The id of the one running timer other than exceptId, or -1.</summary>
	public int getSingleRunningTimerIndex(int exceptId)
	{
		foreach (KeyValuePair<int, TimerInfo> pair in timers)
			if (pair.Key != exceptId && pair.Value.counter > 0) return pair.Key;
		return -1;
	}

	/// <summary>Takes a finished timer out, once the screen that started it is done with it.</summary>
	public void removeTimer(int id)
	{
		timers.Remove(id);
		Save(true);
	}

	/// <summary>
	/// Counts every timer down. A finished energy timer ("E") ends, and its value becomes the new
	/// energy, which starts the next refill while energy is short; a finished upgrade timer whose key
	/// still names it stays at 0 until the upgrade screen shows, which completes it and refreshes.
	/// </summary>
	void Update()
	{
		Save(false);
		foreach (KeyValuePair<int, TimerInfo> pair in new List<KeyValuePair<int, TimerInfo>>(timers))
		{
			TimerInfo timer = pair.Value;
			timer.counter = Mathf.Max(0, Mathf.CeilToInt(timer.duration - (Time.realtimeSinceStartup - timer.startTime)));
			if (timer.counter == 0 && timer.datastring == "E")
			{
				timers.Remove(pair.Key);
				AppPrefsNew.SetInt(GlobalScript.playerId + "EF", -1);
				Save(true);
				GlobalScript.energy = timer.value;
				GlobalScript.saveenergy();
			}
			else if (timer.counter == 0 && UpgradeItems.instance && UpgradeItems.instance.isActiveAndEnabled && AppPrefsNew.GetInt(GlobalScript.playerId + timer.datastring + timer.upgradingstring, -1) == pair.Key)
			{
				StoreItemProperties.upgradeComplete(pair.Key);
				UpgradeItems.instance.refreshAfterTimerComplete();
			}
		}
	}

	void OnApplicationPause(bool paused)
	{
		if (paused) Save(true);
	}

	void Save(bool flush)
	{
		List<string> entries = new List<string>();
		foreach (KeyValuePair<int, TimerInfo> pair in timers)
		{
			TimerInfo t = pair.Value;
			long end = Now + (long)Math.Ceiling(t.duration - (Time.realtimeSinceStartup - t.startTime));
			entries.Add(string.Join("|", pair.Key, end, t.datastring, t.upgradingstring, t.value, t.currentItem, t.currentSelection));
		}
		AppPrefsNew.SetString("Timers", string.Join(";", entries.ToArray()));
		if (flush) AppPrefsNew.Flush();
	}
}
