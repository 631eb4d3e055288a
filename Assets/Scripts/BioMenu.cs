/// <summary>
/// Declares two enums; in GameType, TYPE_DefaultMode aliases SinglePlayer, so both equal 0.
/// </summary>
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
	MultiPlayer,
	BASIC,
	STORY_MODE,
	CAMPAIGN_MODE,
	EnvironmentalIntegration,
	TYPE_DefaultMode = SinglePlayer
}
