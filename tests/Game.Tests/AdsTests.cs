using System;
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>The ads service in the menu scene: interstitials, the rewarded-video offer, the video and its payout.</summary>
public class AdsTests : EngineTest, IDisposable
{
	public AdsTests()
	{
		// A new start of the app: the rewarded video's handlers are not attached yet.
		EvnoRenAds.rewardBasedEventHandlersSet = false;
	}

	public void Dispose()
	{
		GameServer.Stop();
		Environment.SetEnvironmentVariable("GAME_SERVER_SHOWVIDEO", null);
	}

	static void Press(string control, int frames = 2) => MenuScene.Press(control, frames);

	/// <summary>The ads service, its ads requested, then the menu scene, with the ad audio source its SoundAnima holds.</summary>
	static EvnoRenAds Load(out MenuScene scene)
	{
		Spawn<EvnoRenAds>();
		Engine.Step(2);
		scene = MenuScene.Load();
		GameObject sound = GameObject.Find("SoundAnima");
		sound.GetComponent<LoadingSound>().ads = sound.GetComponent<AudioSource>();
		return EvnoRenAds.Instance;
	}

	static System.Collections.Generic.List<string> Shown(NotificationScreenScript popup) =>
		popup.transform.Find("TextToolkit").GetComponent<UIToolkit>().shown;

	[Fact]
	public void AdsServiceStaysAcrossScenesShowsAnInterstitialAndAsksForTheNext()
	{
		EvnoRenAds ads = Spawn<EvnoRenAds>();
		Engine.Step(2);
		Application.LoadLevel("Store");
		Engine.Step();
		EvnoRenAds sceneCopy = Spawn<EvnoRenAds>();
		Engine.Step(2);
		Assert.False(sceneCopy);
		Assert.Same(ads, EvnoRenAds.Instance);
		Assert.True(ads.CanShowRewardedVideo());

		// Back in the menu after a battle whose result asked for an interstitial.
		MenuScene.NewPlayer(0, 0);
		GlobalScript.onceintad = true;
		Load(out _);
		Engine.Step(3);
		Assert.Single(Engine.Log, "facebook event: Interstitial Ad Watched");
		Assert.False(GlobalScript.onceintad);
		// Closed: the menu offers a rewarded video, and the next interstitial is asked for.
		Assert.Contains("EARN THIS:", Shown(NotificationScreenScript.instance));
		Press("NO THANKS", 20);
		GlobalScript.multiad = true;
		Application.LoadLevel("Store");
		Load(out _);
		Engine.Step(3);
		Assert.Equal(2, Engine.Log.FindAll(line => line == "facebook event: Interstitial Ad Watched").Count);
		Assert.False(GlobalScript.multiad);
	}

	/// <summary>The game starts against the server, which gives its settings for the client; then a player 50 cash short of Hunter Bow's first upgrade (150) presses UPGRADE.</summary>
	static void UpgradeShortOfCash()
	{
		GameServer.Start();
		MenuScene.NewPlayer(100, 0);
		MenuScene.SaveMissions(2);
		// As the result screen's CONTINUE leaves them after a battle.
		GlobalScript.rewarddestroy = GlobalScript.onceall = false;
		Load(out _);
		Engine.StepUntil(() => ServerDataParser.showvideo != string.Empty, 20);
		Press("SINGLE PLAYER");
		Press("NEXT");
		Press("UPGRADE");
	}

	[Fact]
	public void UpgradeOffersAVideoOnceWhenCashIsShortAndItsRewardPaysTheCash()
	{
		UpgradeShortOfCash();
		Assert.True(Engine.StepUntil(() => NotificationScreenScript.instance, 80));
		Assert.Equal(VideoRewardTypes.coins, GlobalScript.instance.videoRewardType);

		Press("WATCH");
		Assert.True(Engine.StepUntil(() => Engine.Log.Contains("Rewards coins>>>>"), 50));
		Assert.Contains("COLLECT YOUR REWARD!", Shown(NotificationScreenScript.instance));
		Press("COLLECT");
		Assert.Equal(600, GlobalScript.Cash);
		Assert.Contains("facebook event: Rewarded Video Opened", Engine.Log);

		Assert.True(Engine.StepUntil(() => !NotificationScreenScript.instance, 50));
		GlobalScript.Cash = 100;
		Press("back");
		Press("UPGRADE", 80);
		Assert.False(NotificationScreenScript.instance);
	}

	[Fact]
	public void UpgradeOffersNoVideoWhenTheServerTurnsItOff()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_SHOWVIDEO", "no");
		UpgradeShortOfCash();
		Engine.Step(80);
		Assert.False(NotificationScreenScript.instance);
	}

	[Fact]
	public void OfflineNoInterstitialLoadsSoTheMenuOffersAVideoThatIsNotAvailable()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		MenuScene.NewPlayer(0, 0);
		GlobalScript.onceintad = true;
		EvnoRenAds ads = Load(out _);
		Assert.False(ads.CanShowRewardedVideo());
		Assert.Contains("EARN THIS:", Shown(NotificationScreenScript.instance));
		Press("WATCH");
		Assert.Contains("Video not available.", Shown(NotificationScreenScript.instance));
	}

	[Fact]
	public void PayoutWaitsForTheScreenUpAndGrantsTheEnergyTheRewardNames()
	{
		MenuScene.NewPlayer(0, 0, 4);
		Load(out _);
		GameObject dailyBonus = new GameObject("DailyBonus");
		dailyBonus.AddComponent<DailyBonusScript>();
		// No caller offers energy in the game yet: the offer is made here as the menus make theirs.
		((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Notification"))).GetComponent<NotificationScreenScript>()
			.rewardingvideoPopup("DON'T MISS OUT!", "EARN THIS:", 1, 2, false);
		GlobalScript.instance.videoRewardType = VideoRewardTypes.energy;
		Press("WATCH", 40);
		Assert.Contains("...Collect Reward In QUEUE...", Engine.Log);
		Assert.False(NotificationScreenScript.instance);

		UnityEngine.Object.Destroy(dailyBonus);
		Assert.True(Engine.StepUntil(() => NotificationScreenScript.instance, 5));
		Press("COLLECT");
		Assert.Equal(5, GlobalScript.energy);
	}
}
