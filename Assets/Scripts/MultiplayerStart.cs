using UnityEngine;

/// <summary>The multiplayer match being started: how many players it holds (by its type: two for one on one), and whether it is paused or over.</summary>
public class MultiplayerStart : MonoBehaviour
{
	public static int maxPlayers { get { return PlayGameType.multiPlayType == MultiPlayType.OneOnOne ? 2 : 0; } }
	public static bool GamePause, GameOver;
}
