using UnityEngine;

/// <summary>The multiplayer match being started: how many players it holds, and whether it is paused or over.</summary>
public class MultiplayerStart : MonoBehaviour
{
	public static int maxPlayers;
	public static bool GamePause, GameOver;
}
