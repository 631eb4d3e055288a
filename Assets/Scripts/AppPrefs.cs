using System.Linq;
using UnityEngine;

/// <summary>
/// Read-only view of the prefs store, for logging what it holds.
/// </summary>
public static class AppPrefs
{
	public static string GetAllData()
	{
		return string.Join(", ", PlayerPrefs.Keys.OrderBy(k => k).Select(k =>
			k + "=" + (PlayerPrefs.GetString(k, null) ?? PlayerPrefs.GetFloat(k).ToString())));
	}
}
