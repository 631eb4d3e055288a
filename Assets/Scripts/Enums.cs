/*
 * Declares shared enums, one struct and one interface, none of which hold any logic. Members
 * without an explicit value count on from the previous one, starting at 0 unless set. Several
 * enums add aliases that share a value with an earlier member. System supplies the Serializable
 * attribute used on four of the enums.
 */
using System;

/// <summary>
/// Starts at 1, so default(EnvironmentType) is 0, which names no member. None is 7.
/// </summary>
public enum EnvironmentType
{
	EnvironmentOne = 1,
	EnvironmentTwo,
	EnvironmentThree,
	EnvironmentFour,
	EnvironmentFive,
	EnvironmentSix,
	None,
	Jungles,
	AutumnMuddyField,
	OpenFieldNightTime,
	AFortifiedCampOnTopOfKajHill,
	T8GrassLand,
	T8Desert,
	T8Ocean,
	T8Moon,
	L2,
	L3,
	L4,
	L5
}

/// <summary>
/// Unity serializes enums as integers, so reordering members changes saved inspector values.
/// </summary>
[Serializable]
public enum MultiplayerCondition
{
	JOIN,
	CREATE
}

public enum DeviceResolutionType
{
	Ipad,
	IpadRetina,
	Iphone,
	IphoneWide,
	Iphone6,
	Iphone6p,
	Native,
	AppleTablet,
	AndroidNormal,
	androidTab,
	ddpi,
	ddpi_tab,
	mdpi_tab,
	/// <summary>
	/// iPad shares value 0 with Ipad, so turning 0 back into a name may give either one.
	/// </summary>
	iPad = Ipad
}

/// <summary>
/// Members take declaration order, so inserting one shifts every later value.
/// </summary>
public enum RoomPropertySan
{
	GameTime,
	time,
	TeamA,
	TeamB,
	SceneNumber,
	ScoreA,
	ScoreB,
	RewardID,
	Open,
	Mode,
	AIBOTs,
	RankGroup,
	LowerDevice,
	Tank,
	SyncTime,
	PlayerLevel
}

public enum MultiPlayType
{
	OneOnOne,
	FreeToAll,
	/// <summary>
	/// None is 2 here, 3 in MultiPlayLevel, 4 in ProtectionType and GameMode, and 6 in FogType, so
	/// None values do not match across enums.
	/// </summary>
	None
}

public enum MultiPlayLevel
{
	LevelOne,
	LevelTwo,
	LevelThree,
	None
}

public enum FogType
{
	LB,
	E002Y,
	E002B,
	E001Y,
	E001B,
	E005Y,
	None
}

public enum ProtectionType
{
	wood,
	dirt,
	sand,
	dust,
	None
}

public enum GameMode
{
	FreeToAll,
	TeamDeathMatch,
	KnockOut,
	MissileMission,
	None
}

public enum NotificationScreenTypes
{
	LoginWindow,
	EnergyScreen,
	UpgradeScreen,
	UpgradeCompleteScreen,
	InfoPopup,
	ConfirmPopup,
	RewardPopup,
	RewardingVideoPopup,
	Button,
	feedBackWindow,
	ratePopup,
	Gamecenter,
	NetworkError,
	WeekendRewardPopup,
	inGameInAppPop,
	GameQuit,
	RECCONECTING_POPUP,
	ALWAYS_ONE,
	ADSLOGIN
}

public enum RewardShowType
{
	Grenade,
	Cash,
	Coin
}

/// <summary>
/// Shares the first three values with RewardShowType and adds surp as 3.
/// </summary>
public enum RewardShowType1
{
	Grenade,
	Cash,
	Coin,
	surp
}

public enum UIAnimationProperty
{
	Position,
	Scale,
	EulerAngles,
	Alpha,
	Color
}

[Serializable]
public enum FadingStatus
{
	/// <summary>
	/// FadeOut is 0, so default(FadingStatus) is FadeOut; FADE_IN and IN are aliases of FadeIn.
	/// </summary>
	FadeIn = 1,
	FadeOut = 0,
	FADE_IN = FadeIn,
	IN = FadeIn
}

[Serializable]
public enum MenuStates
{
	Start,
	MultiPlayer,
	JoinScreen,
	Recommedation,
	MissionScreen
}

[Serializable]
public enum SplashType
{
	/// <summary>
	/// Same layout as FadingStatus: BackGround (0) is the default, and the other three names all
	/// equal 1.
	/// </summary>
	Splash = 1,
	BackGround = 0,
	SpritesSplash = Splash,
	CINEMASPLASH = Splash
}

/// <summary>
/// A default WeaponRecomDetails holds weaponNum 0, weaponType Bow and popUpType Upgrade, since each
/// of those enums starts at 0.
/// </summary>
public struct WeaponRecomDetails
{
	public int weaponNum;

	public SinglePlayWeapon weaponType;

	public RecomType popUpType;
}

public enum RecomType
{
	Upgrade,
	Switch,
	Purchase
}

public interface IRespawnable
{
	void respawn();
}

public enum DecalMode
{
	MESH_COLLIDER,
	MESH_FILTER
}

public enum InAppProperty
{
	productId,
	title,
	price,
	description,
	currencyCode,
	value
}

public enum InAppPurchaseType
{
	CASH,
	COIN
}

public enum MenuFlowScreens
{
	EquippedItems,
	Store,
	Upgrade,
	MapSelection,
	MultiplayerModeSelection,
	LevelSelection,
	InAppPurchase,
	LeaderBoard,
	Profile,
	BioMenu,
	SquadSelector,
	ArenaSelector,
	MultiMatchMaking,
	FacebookMain,
	/// <summary>
	/// None sits at 14 here, and MainMenu through WEAPON_RECOMENDED_INFO_SCREEN continue from 15.
	/// </summary>
	None,
	MainMenu,
	ChallengeFriends,
	GAME_SCREEN_HOME,
	MISSION_MODE,
	DIVISION_MODE,
	PAGE_CHOOSE_YOUR_DIVISION,
	PAGE_CHOOSE_YOUR_LEAGUE,
	VETS_CONTACT_SCREEN,
	WEAPON_RECOMENDED_INFO_SCREEN
}
