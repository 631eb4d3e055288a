using UnityEngine;

/// <summary>
/// The settings the player picks: music, sound effects and drag sensitivity.
/// </summary>
public class SettingsLanlerio : MonoBehaviour
{
	public static bool isMusic = true;
	public static bool isSound = true;
	public static float dragSensitivity = 0.3f;
}
