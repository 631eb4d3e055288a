using UnityEngine;

/// <summary>
/// The game's Photon glue, the Resources prefab "UsePhoton": it outlives the menu's scene, connects
/// the match client and puts the player in a room (StartGame), tells the room of the hits the player
/// lands and of the player's comeback, and goes with its connection (DestroyProperly).
/// </summary>
public class usePhoton : MonoBehaviour
{
	public static usePhoton instance;
	public string namePlayer;
	public GameClient GameInstance = new GameClient();

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void StartGame()
	{
		GameInstance.PlayerName = namePlayer;
		if (GameInstance.Connect())
			GameInstance.OpCreateRoom(null, (byte)MultiplayerStart.maxPlayers);
	}

	/// <summary>The player's arrow hit the remote player actorNr.</summary>
	public void DownLifeGranade(int actorNr)
	{
		GameInstance.loadBalancingPeer.OpRaiseEvent(GameClient.HitEvent, actorNr, true);
	}

	/// <summary>Brings the dead player back, here and for the room.</summary>
	public void Respawn()
	{
		enemy_ji director = FindObjectOfType(typeof(enemy_ji)) as enemy_ji;
		if (director != null)
			director.Revive(false);
		GameInstance.loadBalancingPeer.OpRaiseEvent(GameClient.RespawnEvent, null, true);
	}

	public void DestroyProperly()
	{
		GameInstance.Disconnect();
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
