/*
 * Declares enums for single-player weapons and modes, popups, video rewards and swipe input;
 * System supplies the Flags attribute on SwipeDirection.
 */
using System;

public enum SinglePlayWeapon
{
	Bow,
	Spear = 2,
	Catapult,
	None,
	SpearLauncher = Spear,
	SPEAR_WEAPON = Spear,
	CATAPULT = Catapult,
	CATAPULT_WEAPON = Catapult,
	/// <summary>
	/// Members after an alias count on from it: KNIFE follows CATAPULT_WEAPON (3), so KNIFE is 4
	/// like None, SniperRifle is 5 and RPGRocket is 6.
	/// </summary>
	KNIFE,
	SniperRifle,
	RPGRocket
}

public enum SinglePlayGameType
{
	TypeOne = 1,
	TypeTwo,
	TypeThree,
	TypeFour,
	TypeFive,
	TypeSix,
	TypeSeven,
	TypeEight,
	TypeNine,
	TypeTen,
	TypeEleven,
	TypeTwelve,
	TypeThirteen,
	TypeFourteen,
	TypeFifteen,
	TypeSixteen,
	TypeSeventeen,
	TypeEighteen,
	TypeNineteen,
	TypeTwenty,
	/// <summary>
	/// TypeOne starts at 1, so None is 21 and the named modes follow from 22.
	/// </summary>
	None,
	tutorialOne,
	Assasination,
	TAPRUSH,
	AfterWar,
	AttackEasyMode,
	AutumnAutumnSunsetL1,
	AutumnMuddy,
	AutumnMuddyL1,
	AutumnMuddyL2,
	AutumnMuddyL3,
	AutumnMuddyL4,
	AutumnSunset,
	WintersowL1,
	WintersowL2,
	BATTERING_RAM,
	BENEATH_TOWER_BOAT,
	TOP_TOWER_BOAT,
	CATAPULT_BENEATH_TOWER,
	CATAPULT_BOAT,
	CATAPULT_BRIDGE,
	CATAPULT_JUNGLE,
	CATAPULT_RIVER,
	CATAPULT_TOP_TOWER,
	CatapultDemoBig,
	DefendTheFort,
	DefendTheVillage,
	DemonicTower,
	KnightBowAndArrowPowerMode,
	QuestDamageMode,
	QuestMode,
	// The infantry's receiver (SoldierDamageController) names the river level so.
	CATAPULT = CATAPULT_RIVER
}

public enum PopUpType
{
	Continue,
	YesNo
}

public enum VideoRewardTypes
{
	coins,
	energy,
	none
}

public enum SwipeDetectionStatus
{
	Waiting,
	Failed,
	Done
}

[Flags]
public enum SwipeDirection
{
	Left = 1,
	Right,
	Up = 4,
	/// <summary>
	/// Composite masks: Vertical 20 is Up|Down (4|16), Horizontal 3 is Left|Right, and All 23 is
	/// all four bits.
	/// </summary>
	Vertical = 20,
	Horizontal = 3,
	All = 23,
	Down = 16
}
