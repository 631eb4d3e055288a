// Stand-in for Photon Unity Networking's PhotonStream and PhotonMessageInfo: only named by the
// first commit's IPunObservable (002_UnityStandardAssets/src/Enums.cs), which nothing implements.
public class PhotonStream { }

public struct PhotonMessageInfo { }
