using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// The game's wrapper over the Facebook SDK: app events.
/// </summary>
public class FacebookManager : MonoBehaviour
{
	static FacebookManager manager;

	public static FacebookManager instance
	{
		get
		{
			if (!manager)
			{
				GameObject go = new GameObject("FacebookManager");
				DontDestroyOnLoad(go);
				manager = go.AddComponent<FacebookManager>();
			}
			return manager;
		}
	}

	void Awake()
	{
		if (!FB.IsInitialized) FB.Init();
	}

	public void LogEvent(string eventName, float? valueToSum = null, Dictionary<string, object> parameters = null)
	{
		FB.LogAppEvent(eventName, valueToSum, parameters);
	}

	public void shareToFB(FacebookRequestContent content, Action<bool> onShared)
	{
		FB.ShareLink(content.title, content.message);
		if (onShared != null) onShared(true);
	}
}
