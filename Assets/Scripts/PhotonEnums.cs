/*
 * Collects networking enums, byte constants and two interfaces, none with behaviour of their own.
 * Several enums are byte-backed, so their values fit in one byte. Some values skip numbers, so not
 * every enum can be treated as a dense range starting at 0.
 */
using UnityEngine;

public enum AuthModeOption {
	Auth = 0,
	AuthOnce = 1,
	AuthOnceWss = 2
}

public enum ConnectionState {
	Disconnected = 0,
	Connecting = 1,
	Connected = 2,
	Disconnecting = 3,
	InitializingApplication = 4
}

public static class EncryptionDataParameters {
	public const byte Mode = 0;
	public const byte Secret1 = 1;
	public const byte Secret2 = 2;
}

/// <summary>
/// DatagramEncryption is 10, not 1, so these values cannot be used as consecutive indices.
/// </summary>
public enum EncryptionMode {
	PayloadEncryption = 0,
	DatagramEncryption = 10
}

public enum JoinMode : byte {
	Default = 0,
	CreateIfNotExists = 1,
	JoinOrRejoin = 2,
	RejoinOnly = 3
}

internal enum JoinType {
	CreateRoom = 0,
	JoinRoom = 1,
	JoinRandomRoom = 2,
	JoinOrCreateRoom = 3
}

/// <summary>
/// Value 1 is unnamed here, so casting the byte 1 to LobbyType gives a value that matches no
/// member.
/// </summary>
public enum LobbyType : byte {
	Default = 0,
	SqlLobby = 2,
	AsyncRandomLobby = 3
}

public enum MatchmakingMode : byte {
	FillRoom = 0,
	SerialMatching = 1,
	RandomMatching = 2
}

public enum OnSerializeRigidBody {
	OnlyVelocity = 0,
	OnlyAngularVelocity = 1,
	All = 2
}

public enum OnSerializeTransform {
	OnlyPosition = 0,
	OnlyRotation = 1,
	OnlyScale = 2,
	PositionAndRotation = 3,
	All = 4
}

public enum OwnershipOption {
	Fixed = 0,
	Takeover = 1,
	Request = 2
}

public enum PhotonLogLevel {
	ErrorsOnly = 0,
	Informational = 1,
	Full = 2
}

/// <summary>
/// GameAndActor is Game | Actor (1 | 2 = 3), so a HasFlag check against Game or Actor succeeds on
/// it.
/// </summary>
[System.Flags]
public enum PropertyTypeFlag : byte {
	None = 0,
	Game = 1,
	Actor = 2,
	GameAndActor = 3
}

public enum ReceiverGroup : byte {
	Others = 0,
	All = 1,
	MasterClient = 2
}

public enum ServerConnection {
	MasterServer = 0,
	GameServer = 1,
	NameServer = 2
}

public enum ViewSynchronization {
	Off = 0,
	ReliableDeltaCompressed = 1,
	Unreliable = 2,
	UnreliableOnChange = 3
}

public interface IPunObservable {
	void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info);
}

public interface IPunPrefabPool {
	GameObject Instantiate (string prefabId, Vector3 position, Quaternion rotation);
	void Destroy (GameObject gameObject);
}
