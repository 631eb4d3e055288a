// Stand-in for Photon's ExitGames.Client.Photon.Hashtable, the key-value table its events carry.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object> { }
}
