using UnityEngine;

/// <summary>
/// The settings the player picks: music, sound effects and drag sensitivity.
/// </summary>
public class SettingsLanlerio : MonoBehaviour
{
	public static bool isMusic = true;
	public static bool isSound = true;
	public static float dragSensitivity = 0.3f;

	/// <summary>The settings screen, while it is up.</summary>
	public static SettingsLanlerio instance;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
