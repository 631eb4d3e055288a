using System;

public enum SinglePlayWeapon
{
	Bow,
	Spear = 2,
	Catapult,
	None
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
	None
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
	Vertical = 20,
	Horizontal = 3,
	All = 23,
	Down = 16
}
