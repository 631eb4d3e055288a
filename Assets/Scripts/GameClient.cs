/// <summary>The match's Photon client (usePhoton.GameInstance), with the local player.</summary>
public class GameClient
{
	public LocalPlayer PlayerLocal = new LocalPlayer();
}
