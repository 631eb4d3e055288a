/*
 * Movement and action state codes stored as bytes, for local (KeyState) and remote
 * (KeyStateRemote) players; the remote set adds action codes such as Fire and Duck.
 */
namespace Enums
{
	public enum KeyState : byte
	{
		Still = 0,
		Runing = 1,
		WalkBack = 2,
		RuningBack = 3,
		WalkStrafeLeft = 5,
		WalkStrafeRight = 6,
		RunStrafeLeft = 16,
		RunStrafeRight = 17,
		Left = 4,
		Right = 8,
		Free1 = 32,
		Free2 = 64,
		NoChange = 128,
		/// <summary>
		/// Masks: Vertical 3 = 1|2 and Horizontal 12 = 4|8, so Walking 15 covers both.
		/// </summary>
		Vertical = 3,
		Horizontal = 12,
		Walking = 15
	}

	public enum KeyStateRemote : byte
	{
		Still = 0,
		Runing = 1,
		WalkBack = 2,
		RuningBack = 3,
		WalkStrafeLeft = 5,
		WalkStrafeRight = 6,
		RunStrafeLeft = 16,
		RunStrafeRight = 17,
		Left = 4,
		Right = 8,
		Idle = 32,
		Free2 = 64,
		NoChange = 128,
		Vertical = 3,
		Horizontal = 12,
		Walking = 15,
		Fire = 7,
		Wave = 10,
		Charging = 11,
		Hit1 = 13,
		Hit2 = 26,
		Recover = 27,
		Duck = 28
	}
}
