using UnityEngine;

/// <summary>
/// Placeholder for the first commit's multiplayer result screen (003_GoogleMobileAds/src/WonMultiPlayer.cs),
/// which joins the build with the multiplayer work: only what the battle scripts read. This file goes
/// once that one compiles.
/// </summary>
public class WonMultiPlayer : MonoBehaviour
{
	public static WonMultiPlayer instance;
	public static bool gameOverMulti, playerLeft;
}
