/*
 * Analytics event names kept twice: FacebookEvents holds spaced strings and FireBaseEvents holds
 * the same events with the spaces removed, under matching member names.
 */
using Facebook.MiniJSON;
using UnityEngine;

/// <summary>
/// The string, not the member name, identifies the event, so editing a value starts a new event
/// name while renaming a member does not.
/// </summary>
public static class FacebookEvents
{
	public const string LevelCleared = "Level Cleared";

	public const string LevelFailed = "Level Failed";

	public const string InAppStoreClicked = "InApp Store Clicked";

	public const string OfferPackClicked = "Offer Pack Clicked";

	public const string ShopClicked = "Shop Clicked";

	public const string UpgradeClicked = "Upgrade Clicked";

	public const string InterstitialAdWatched = "Interstitial Ad Watched";

	/// <summary>
	/// The value omits the word Rewarded: 'Video PopUp Shown'.
	/// </summary>
	public const string RewardedVideoPopUpShown = "Video PopUp Shown";

	public const string RewardedVideoOpened = "Rewarded Video Opened";

	public const string RewardedVideoClicked = "Rewarded Video Clicked";

	public const string FBShared = "FB Shared";

	public const string FBSendGift = "FB Send Gift";

	public const string FBRequestGift = "FB Request Gift";

	public const string TutorialCompleted = "Tutorial Completed";

	public const string TutorialStarted = "Tutorial Started";

	public const string TutorialMissionOneCompleted = "Tutorial Mission One Completed";

	public const string TutorialMissionTwoStarted = "Tutorial Mission Two Started";

	/// <summary>
	/// Spelled Singleplayer with a lowercase p, unlike MultiPlayer.
	/// </summary>
	public const string SinglePlayerPlayed = "Singleplayer Played";

	public const string MultiPlayerPlayed = "MultiPlayer Played";

	public const string StoreItemPurchased = "StoreItem Purchased";

	public const string InAppPurchased = "InApp Purchased";
}

/// <summary>
/// Each value is the FacebookEvents value with its spaces removed, e.g. 'Level Cleared' becomes
/// 'LevelCleared'; add a new event to both classes under the same member name.
/// </summary>
public static class FireBaseEvents
{
	public const string LevelCleared = "LevelCleared";

	public const string LevelFailed = "LevelFailed";

	public const string InAppStoreClicked = "InAppStoreClicked";

	public const string OfferPackClicked = "OfferPackClicked";

	public const string ShopClicked = "ShopClicked";

	public const string UpgradeClicked = "UpgradeClicked";

	public const string InterstitialAdWatched = "InterstitialAdWatched";

	/// <summary>
	/// Also omits Rewarded, matching the Facebook value.
	/// </summary>
	public const string RewardedVideoPopUpShown = "VideoPopUpShown";

	public const string RewardedVideoOpened = "RewardedVideoOpened";

	public const string RewardedVideoClicked = "RewardedVideoClicked";

	public const string FBShared = "FBShared";

	public const string FBSendGift = "FBSendGift";

	public const string FBRequestGift = "FBRequestGift";

	public const string TutorialCompleted = "TutorialCompleted";

	public const string TutorialStarted = "TutorialStarted";

	public const string TutorialMissionOneCompleted = "TutorialMissionOneCompleted";

	public const string TutorialMissionTwoStarted = "TutorialMissionTwoStarted";

	/// <summary>
	/// Keeps the lowercase p of the Facebook value.
	/// </summary>
	public const string SinglePlayerPlayed = "SingleplayerPlayed";

	public const string MultiPlayerPlayed = "MultiPlayerPlayed";

	public const string StoreItemPurchased = "StoreItemPurchased";

	public const string InAppPurchased = "InAppPurchased";
}
