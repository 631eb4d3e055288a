/*
 * Option enums and byte keys for a Photon load-balancing client: authentication and encryption
 * modes, join, lobby and matchmaking kinds, property scope, event receivers and server roles.
 */
using ExitGames.Client.Photon;
using System;

namespace ExitGames.Client.Photon.LoadBalancing
{
	public enum AuthModeOption
	{
		Auth,
		AuthOnce,
		AuthOnceWss
	}

	public enum EncryptionMode
	{
		PayloadEncryption,
		DatagramEncryption = 10
	}

	public static class EncryptionDataParameters
	{
		/// <summary>
		/// Byte keys naming the mode entry and the two secret entries of encryption data.
		/// </summary>
		public const byte Mode = 0;

		public const byte Secret1 = 1;

		public const byte Secret2 = 2;
	}

	public enum JoinMode : byte
	{
		Default,
		CreateIfNotExists,
		JoinOrRejoin,
		RejoinOnly
	}

	public enum LobbyType : byte
	{
		Default,
		SqlLobby = 2,
		AsyncRandomLobby
	}

	public enum MatchmakingMode : byte
	{
		FillRoom,
		SerialMatching,
		RandomMatching
	}

	/// <summary>
	/// Flags enum, so GameAndActor (3) combines Game and Actor.
	/// </summary>
	[FlagsAttribute]
	public enum PropertyTypeFlag : byte
	{
		None = 0x00,
		Game = 0x01,
		Actor = 0x02,
		GameAndActor = Game | Actor,
	}

	public enum ReceiverGroup : byte
	{
		Others,
		All,
		MasterClient
	}

	public enum ServerConnection
	{
		MasterServer,
		GameServer,
		NameServer
	}

	public enum JoinType
	{
		CreateRoom,
		JoinRoom,
		JoinRandomRoom,
		JoinOrCreateRoom
	}
}
