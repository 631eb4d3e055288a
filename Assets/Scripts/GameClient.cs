using ExitGames.Client.Photon.LoadBalancing;

/// <summary>The match's Photon client (usePhoton.GameInstance), with the local player; the codes of the events the game raises in the room.</summary>
public class GameClient : LoadBalancingClient
{
	public const byte HealthEvent = 1, HitEvent = 2, RespawnEvent = 3;

	public LocalPlayer PlayerLocal;

	public GameClient()
	{
		PlayerLocal = new LocalPlayer(this);
	}
}
