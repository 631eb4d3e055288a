using UnityEngine;

/// <summary>The game's Photon glue, as far as the battle uses it: the match client, whose local player sends its health.</summary>
public class usePhoton : MonoBehaviour
{
	public static usePhoton instance;
	public GameClient GameInstance = new GameClient();

	void Awake()
	{
		instance = this;
	}
}
