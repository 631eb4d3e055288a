public enum EquippedGunsModes
{
	SwitchWeapon,
	Profile,
	Leaderboard,
	Armoury,
	Multiplayer,
	Next
}

public enum GameType
{
	SinglePlayer,
	MultiPlayer
}
