// Stand-in for Photon Unity Networking's PhotonStream and PhotonMessageInfo: only named by the
// first commit's IPunObservable (Assets/Scripts/PhotonEnums.cs), which nothing implements.
public class PhotonStream { }

public struct PhotonMessageInfo { }
