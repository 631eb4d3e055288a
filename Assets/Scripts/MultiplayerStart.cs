using UnityEngine;

/// <summary>The multiplayer match being started: how many players it holds.</summary>
public class MultiplayerStart : MonoBehaviour
{
	public static int maxPlayers;
}
