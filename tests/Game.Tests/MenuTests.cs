using System;
using Prime31;
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>The menu scene's jobs, played through its screens' own buttons.</summary>
public class MenuTests : EngineTest, IDisposable
{
	public void Dispose() => StoreKitBinding.paid = false;

	static void Press(string control, int frames = 2) => MenuScene.Press(control, frames);

	/// <summary>The mode menu's SINGLE PLAYER, then mission 3 (a bow's) and the map's NEXT: the equipped-items hub.</summary>
	static MenuScene OpenHub()
	{
		MenuScene scene = MenuScene.Load();
		Press("SINGLE PLAYER");
		TapMission(scene, 3);
		Press("NEXT");
		Assert.True(scene.hub.isActiveAndEnabled);
		return scene;
	}

	/// <summary>Taps a mission's shield on the map's grid, where the player sees it.</summary>
	static void TapMission(MenuScene scene, int mission)
	{
		UISprite shield = scene.map.clone[0].GetComponent<GUIScrolling>().corebutton[mission - 1];
		Engine.PressAt(new Vector2(shield.position.x + 12f, -shield.position.y - 58f));
		Engine.Step(2);
	}

	static bool Shown(MonoBehaviour screen) => screen && screen.isActiveAndEnabled;

	[Fact]
	public void MissionGridShowsWonOpenAndLockedMissionsAndTappingAnOpenOneSetsTheLevel()
	{
		MenuScene.NewPlayer(0, 0);
		MenuScene.SaveMissions(2);
		MenuScene scene = MenuScene.Load();
		Press("SINGLE PLAYER");
		GUIScrolling grid = scene.map.clone[0].GetComponent<GUIScrolling>();
		Assert.Equal("Level_selection_shield_grey.png", grid.corebutton[0].filename);
		Assert.Equal("Level_selection_shield_green.png", grid.corebutton[2].filename);
		Assert.Equal("Level_selection_shield_red_lock.png", grid.corebutton[3].filename);

		TapMission(scene, 3);
		Assert.Equal(3, GlobalScript.level);
		TapMission(scene, 4);
		Assert.Equal(3, GlobalScript.level);
		TapMission(scene, 1);
		Assert.Equal(1, GlobalScript.level);
	}

	[Fact]
	public void ANewPlayersGridFromTheServerOpensTheFirstMissionOnlyAndTheNextEpisodeIsLocked()
	{
		GameServer.Start();
		try
		{
			MenuScene.NewPlayer(0, 0);
			GlobalScript.missionStatusList.Clear();
			ServerDataManage.instance.GetUserDataForGameCenter();
			Assert.True(Engine.StepUntil(() => GlobalScript._serverDataFetched, 20));
			MenuScene scene = MenuScene.Load();
			Press("SINGLE PLAYER");
			GUIScrolling grid = scene.map.clone[0].GetComponent<GUIScrolling>();
			Assert.Equal("Level_selection_shield_green.png", grid.corebutton[0].filename);
			Assert.Equal("Level_selection_shield_red_lock.png", grid.corebutton[1].filename);

			Press("right arrow button.png");
			Assert.Contains("EPISODE 2", UIToolkit.shownTexts);
			Assert.Equal("Level_selection_shield_red_lock.png", scene.map.clone[1].GetComponent<GUIScrolling>().corebutton[0].filename);
		}
		finally
		{
			GameServer.Stop();
		}
	}

	[Fact]
	public void StoreBuysWithCashAndGemsEquipsAndBuysAmmoAndSendsShortFundsToTheInAppScreen()
	{
		MenuScene.NewPlayer(1500, 320);
		MenuScene.SaveMissions(2);
		MenuScene scene = OpenHub();
		Press("SHOP");
		Assert.True(Shown(scene.store));
		// The bows open on the first one not owned: Short Bow, 1,000 cash.
		Assert.Equal(1, StoreItemsReferences.instance.itemShowCases[0].currentItem);
		Press("PURCHASE");
		Assert.Equal(500, GlobalScript.Cash);
		Assert.True(StoreItemProperties.isPurchased(0, 1));
		Assert.True(AppPrefsNew.GetBool(GlobalScript.playerId + "B2P"));
		Assert.Equal(1, GlobalScript.selectionGridBowInt);

		// Long Bow costs 2,500: too little cash, so the in-app screen, whose purchase fails unpaid.
		Press("right arrow button.png");
		Press("PURCHASE");
		Assert.False(StoreItemProperties.isPurchased(0, 2));
		Press("YES");
		Assert.True(Shown(scene.inApp));
		Assert.Equal(InAppPurchaseType.CASH, InAppPurchases.inapptype);
		// Only the cash packs' texts: no gem pack's label or price.
		Assert.Equal(new[] { "BUY CASH", "5,000 CASH", "$0.99", "15,000 CASH", "$2.99", "40,000 CASH", "$6.99", "CLOSE" }, scene.inApp.textToolkit.shown);
		Press("5,000 CASH");
		Assert.Equal(500, GlobalScript.Cash);
		Press("CONTINUE", 20);
		Press("CLOSE");
		Assert.False(Shown(scene.inApp));

		// The first bow is owned: EQUIP puts it back in hand.
		Press("left arrow button.png");
		Press("left arrow button.png");
		Press("EQUIP");
		Assert.Equal(0, GlobalScript.selectionGridBowInt);

		// Royal Catapult, 300 gems.
		Press("CATAPULTS");
		for (int i = 0; i < 3; i++)
			Press("right arrow button.png");
		Press("PURCHASE");
		Assert.Equal(20, GlobalScript.Coin);
		Assert.True(StoreItemProperties.isPurchased(3, 3));

		// Two elixirs for 10 gems.
		Press("BATTLE PACKS");
		Press("PURCHASE", 60);
		Assert.Equal(10, GlobalScript.Coin);
		Assert.Equal(2, GlobalScript.rockets);
	}

	[Fact]
	public void UpgradeTakesCashStartsOneTimerAndASpeedUpFromAnotherStatsPopupCompletesItAndOpensTheHeader()
	{
		MenuScene.NewPlayer(1000, 0);
		MenuScene.SaveMissions(2);
		MenuScene scene = OpenHub();
		Press("UPGRADE");
		Assert.True(Shown(scene.upgrade));

		// Hunter Bow's fire power to level 1: 150 cash and a 120 s delivery, offered to speed up.
		Press("UPGRADE");
		Assert.Equal(850, GlobalScript.Cash);
		Assert.Equal(1, TimerManager.instance.getRunningTimersCount());
		Assert.True(Shown(scene.speedUp));
		Press("WAIT");
		Assert.False(Shown(scene.speedUp));

		// A second upgrade waits for the first, whose speed-up is offered instead.
		Press("RELOAD TIME");
		Press("UPGRADE");
		Assert.Equal(850, GlobalScript.Cash);
		Assert.Equal(1, TimerManager.instance.getRunningTimersCount());
		Press("YES");
		Assert.True(Shown(scene.speedUp));
		Assert.Equal("FIRE POWER UPGRADE", scene.speedUp.upgradename.text);

		// Speeding up costs a gem: none, so the gem store, here paid.
		Press("SPEED UP");
		Press("YES");
		Assert.True(Shown(scene.inApp));
		Assert.Equal(InAppPurchaseType.COIN, InAppPurchases.inapptype);
		StoreKitBinding.paid = true;
		Press("50 GEMS");
		Assert.Equal(50, GlobalScript.Coin);
		Press("CONTINUE", 20);
		Press("CLOSE");
		Press("SPEED UP", 5);
		Assert.Equal(49, GlobalScript.Coin);
		Assert.False(Shown(scene.speedUp));
		Assert.Equal(0, TimerManager.instance.getRunningTimersCount());

		// Done while the screen shows reload time: the popup, the level in use, and CONTINUE opens the header the speed-up shut.
		Assert.Equal(NotificationScreenTypes.UpgradeCompleteScreen, NotificationScreenScript.instance.notificationType);
		Assert.Contains("Hunter Bow\nFIRE POWER UPGRADED", UIToolkit.shownTexts);
		Assert.Equal(1, GlobalScript.equippedWeaponValues[0, 0]);
		Assert.Equal(1, GlobalScript.purchasedBowValues[0][0]);
		Press("CONTINUE", 20);
		Press("back");
		Assert.True(Shown(scene.hub));
	}

	/// <summary>Picks the mission on the map and takes its NEXT twice: to the hub, then to the level.</summary>
	static void PlayMission(MenuScene scene, int mission)
	{
		if (!Shown(scene.map))
			Press("back");
		TapMission(scene, mission);
		Press("NEXT");
		Press("NEXT", 3);
	}

	[Fact]
	public void RecommendationBuysSwitchesUpgradesAndContinuesForBowSpearAndCatapult()
	{
		MenuScene.NewPlayer(5000, 0);
		GlobalScript.purchasedWeaponValues[2][1] = 1;
		MenuScene.SaveMissions(12);
		MenuScene scene = MenuScene.Load();
		Press("SINGLE PLAYER");

		// Mission 6 (a bow's) wants fire power 22, beyond Hunter Bow: buy Short Bow.
		PlayMission(scene, 6);
		Assert.True(Shown(WeaponReccomend.instance));
		Press("BUY");
		Assert.Equal(4000, GlobalScript.Cash);
		Assert.Equal(1, GlobalScript.selectionGridBowInt);
		Assert.True(Shown(scene.hub));
		Assert.False(Shown(WeaponReccomend.instance));

		// Mission 4 (a spear's) wants 18: the Long Spear owned has it, so equip it and continue.
		PlayMission(scene, 4);
		Press("EQUIP");
		Assert.Equal(1, GlobalScript.selectionGridSpearInt);
		// The yellow CONTINUE that takes the place of the first once the weapon is in hand.
		Press("continued");
		Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.Count > 0, 300));
		Assert.Equal("14", Engine.LoadedScenes[0]);
		Assert.Equal(8, GlobalScript.energy);
	}

	[Fact]
	public void RecommendationOpenedWithShortBowInHandStillEquipsTheSpearItOffers()
	{
		MenuScene.NewPlayer(5000, 0);
		GlobalScript.purchasedWeaponValues[0][0] = 1;
		GlobalScript.purchasedWeaponValues[0][1] = 2;
		GlobalScript.selectionGridBowInt = 1;
		GlobalScript.purchasedWeaponValues[2][1] = 1;
		MenuScene.SaveMissions(12);
		MenuScene scene = MenuScene.Load();
		Press("SINGLE PLAYER");

		// The popup was built with Short Bow in hand, so its button started as EQUIPPED; the spear's offer takes it back.
		PlayMission(scene, 4);
		Press("EQUIP");
		Assert.Equal(1, GlobalScript.selectionGridSpearInt);
	}

	[Fact]
	public void RecommendationSendsAnUpgradableCatapultToTheUpgradeScreen()
	{
		MenuScene.NewPlayer(5000, 0);
		MenuScene.SaveMissions(12);
		MenuScene scene = MenuScene.Load();
		Press("SINGLE PLAYER");

		// Mission 10 (a catapult's) wants 30: Wooden Catapult reaches it upgraded.
		PlayMission(scene, 10);
		Press("UPGRADE");
		Assert.True(Shown(scene.upgrade));
		Assert.Equal(3, StoreItemProperties.currentItem);
		Assert.Equal(10, GlobalScript.energy);
	}

	[Fact]
	public void HubAndSquadButtonsOpenTheirScreensAndNextStartsTheLevelWhenEnergyAllows()
	{
		MenuScene.NewPlayer(0, 0, 1);
		MenuScene.SaveMissions(5);
		MenuScene scene = MenuScene.Load();

		// Multiplayer: the hub's NEXT is the squad screen, whose SHOP opens the store.
		Press("MULTIPLAYER");
		Press("NEXT");
		Assert.True(Shown(scene.squad));
		Press("SHOP", 3);
		Assert.True(Shown(scene.store));
		Press("back");
		Assert.True(Shown(scene.squad));
		Press("back");
		Assert.True(Shown(scene.hub));
		Press("back");
		Assert.True(Shown(scene.menu));

		// Single player: mission 5, then the hub's SHOP, UPGRADE and NEXT.
		Press("SINGLE PLAYER");
		TapMission(scene, 5);
		Press("NEXT");
		Press("SHOP");
		Assert.True(Shown(scene.store));
		Press("back");
		Press("UPGRADE");
		Assert.True(Shown(scene.upgrade));
		Press("back");
		Assert.True(Shown(scene.hub));
		Press("NEXT", 3);
		Assert.True(NotificationScreenScript.instance);
		Press("OK");
		Assert.True(Engine.StepUntil(() => !NotificationScreenScript.instance, 50));
		Assert.Empty(Engine.LoadedScenes);

		GlobalScript.energy = 2;
		Press("NEXT");
		Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.Count > 0, 300));
		Assert.Equal("15", Engine.LoadedScenes[0]);
		Assert.Equal(0, GlobalScript.energy);
	}
}
