/*
 * Wraps Firebase Analytics event logging behind a singleton made on first use; each LogEvent
 * overload passes its arguments straight to FirebaseAnalytics.
 */
using Firebase.Analytics;
using UnityEngine;

/// <summary>
/// The game's wrapper over Firebase Analytics.
/// </summary>
public class PBFireBaseAnalytics : MonoBehaviour
{
	static PBFireBaseAnalytics instance;

	public static PBFireBaseAnalytics Instance
	{
		get
		{
			// The Unity bool test also fails for a destroyed component, so a fresh one is built
			// then.
			if (!instance)
			{
				GameObject go = new GameObject("PBFireBaseAnalytics");
				// Kept across scene loads so later reads find the same instance.
				DontDestroyOnLoad(go);
				instance = go.AddComponent<PBFireBaseAnalytics>();
			}
			return instance;
		}
	}

	public void LogEvent(string eventName)
	{
		FirebaseAnalytics.LogEvent(eventName);
	}

	public void LogEvent(string eventName, string parameterName, string value)
	{
		FirebaseAnalytics.LogEvent(eventName, parameterName, value);
	}

	public void LogEvent(string eventName, string parameterName, long value)
	{
		FirebaseAnalytics.LogEvent(eventName, parameterName, value);
	}

	public void LogEvent(string eventName, Parameter[] parameters)
	{
		FirebaseAnalytics.LogEvent(eventName, parameters);
	}
}
