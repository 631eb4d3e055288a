using ExitGames.Client.Photon;

/// <summary>The local player in the match: tells the room the player's health.</summary>
public class LocalPlayer
{
	readonly GameClient client;

	public LocalPlayer(GameClient client)
	{
		this.client = client;
	}

	public void SendHealthInGame(Hashtable health)
	{
		client.loadBalancingPeer.OpRaiseEvent(GameClient.HealthEvent, health, true);
	}
}
