using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>The menu's first-run walkthrough, played through the screens' own buttons.</summary>
public class MenuTutorialTests : EngineTest
{
	static void Press(string control, int frames = 2) => MenuScene.Press(control, frames);

	static bool Says(string text) => UIToolkit.shownTexts.Contains(text);

	[Fact]
	public void TheMenuStartsTheWalkthroughFromTheMapThroughAnUpgradeToTheHubsNextWhichStartsTheMission()
	{
		MenuScene.NewPlayer(1000, 30);
		MenuScene.SaveMissions(1);
		// During the tutorial the scene holds its steps object, which the hub checks for.
		new GameObject("TutorialSteps").AddComponent<TutorialSteps>();
		MenuScene scene = MenuScene.Load(true);
		Press("SINGLE PLAYER", 150);
		Assert.True(Says("Wow! That was a great battle.\nLet's continue our winning streak."));
		Assert.Equal(1, AppPrefsNew.GetInt("TutorialStep"));
		Assert.Equal(1, AppPrefsNew.GetInt("MenuTutorial"));

		// The tutorial's NEXT over the map's; the hub's other buttons are shut while it points.
		Press("NEXT", 60);
		Assert.True(scene.hub.isActiveAndEnabled);
		Assert.True(MenuTutorial.instance.levelSelected);
		Press("SHOP");
		Assert.False(scene.store.isActiveAndEnabled);
		Assert.Equal(Vector3.one, TutorialPopUps.instance.transform.localScale);
		Press("OK", 30);
		Press("OK", 30);
		Assert.True(Says("Tap here to upgrade."));

		Press("UPGRADE", 80);
		Assert.True(scene.upgrade.isActiveAndEnabled);
		Assert.True(Says("Tap here to upgrade the \nFirepower of your Catapult."));
		Press("UPGRADE", 80);
		Assert.True(scene.speedUp.isActiveAndEnabled);
		Assert.True(Says("Tap to speed up the upgrade."));
		Press("SPEED UP", 30);
		Assert.False(scene.speedUp.isActiveAndEnabled);
		Assert.Equal(29, GlobalScript.Coin);
		Assert.Equal(1, AppPrefsNew.GetInt("UpgradeTutorial"));

		// The upgrade is done: its popup, then back on the header, then the hub's NEXT.
		Assert.Equal(NotificationScreenTypes.UpgradeCompleteScreen, NotificationScreenScript.instance.notificationType);
		// The tutorial holds every touch for the popup's first second.
		Engine.Step(50);
		Press("CONTINUE", 80);
		Assert.Equal(string.Empty, AppPrefsNew.GetString("Timers"));
		Assert.True(Says("Go back to start the battle."));
		Press("back", 80);
		Assert.True(scene.hub.isActiveAndEnabled);
		Assert.True(Says("You are ready for action. Click \n next."));
		Assert.Equal(3, AppPrefsNew.GetInt("TutStep"));
		// The mission it leads into is the catapult's: NEXT starts it.
		Press("NEXT");
		Assert.Null(MenuTutorial.instance);
		Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.Contains("12"), 300));
	}

	[Fact]
	public void TheMenuOfAPlayerPastTheStartingTutorialDoesNotStartIt()
	{
		MenuScene.NewPlayer(1000, 30);
		MenuScene.Load();
		Assert.Null(Object.FindObjectOfType<MenuTutorial>());
	}
}
