using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>The local player in the match: what it sends to the room is kept in sent.</summary>
public class LocalPlayer
{
	public readonly List<Hashtable> sent = new List<Hashtable>();

	public void SendHealthInGame(Hashtable health)
	{
		sent.Add(health);
	}
}
