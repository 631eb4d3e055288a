// Stand-in for Photon's LoadBalancing client and its peer (ExitGames.Client.Photon.LoadBalancing):
// the match server can't be had. Connecting, and creating and joining a room, succeed on this
// machine; no other player ever joins; each event raised in a room is kept in SentEvents, not
// delivered. The LoadBalancing enums are the first commit's own (PhotonClasses.cs).
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class PhotonPeer
    {
        /// <summary>Sends the acknowledgements due to the server; with no server none is due.</summary>
        public bool SendAcksOnly() => false;
    }
}

namespace ExitGames.Client.Photon.LoadBalancing
{
    public class LoadBalancingPeer : PhotonPeer
    {
        internal Room room;
        /// <summary>The events raised in the room, in order: their code and content.</summary>
        public readonly List<KeyValuePair<byte, object>> SentEvents = new List<KeyValuePair<byte, object>>();

        /// <summary>Raises an event to the room's other players; false outside a room.</summary>
        public bool OpRaiseEvent(byte eventCode, object customEventContent, bool sendReliable)
        {
            if (room == null) return false;
            SentEvents.Add(new KeyValuePair<byte, object>(eventCode, customEventContent));
            return true;
        }
    }

    public class Room
    {
        public string Name { get; internal set; }
        public byte MaxPlayers { get; internal set; }
    }

    public class LoadBalancingClient
    {
        static int rooms;
        public LoadBalancingPeer loadBalancingPeer = new LoadBalancingPeer();
        public string PlayerName;
        public bool IsConnected { get; private set; }
        public Room CurrentRoom => loadBalancingPeer.room;

        public bool Connect()
        {
            IsConnected = true;
            return true;
        }

        /// <summary>Creates a room (named, or given a new name) and joins it; false when not connected.</summary>
        public bool OpCreateRoom(string roomName, byte maxPlayers)
        {
            if (!IsConnected) return false;
            loadBalancingPeer.room = new Room { Name = roomName ?? "room" + ++rooms, MaxPlayers = maxPlayers };
            return true;
        }

        public void Disconnect()
        {
            loadBalancingPeer.room = null;
            IsConnected = false;
        }
    }
}
