using UnityEngine;
using UnityHost;
using Xunit;

public class BriefingTests : BattleTest
{
	[Fact]
	public void BriefingShowsTheObjectiveAndStartBeginsTheMission()
	{
		new GameObject("DemoCam").AddComponent<CameraTransitions>();
		var briefing = new GameObject("FirstHUDScreen");
		briefing.SetActive(false);
		FirstHUDScreen screen = briefing.AddComponent<FirstHUDScreen>();
		screen.buttonToolkit = Spawn<UIToolkit>();
		screen.buttonToolkit2 = Spawn<UIToolkit>();
		screen.textToolkit = Spawn<UIToolkit>();
		briefing.SetActive(true);
		Engine.Step();
		Assert.Equal("Weapon: Spear", screen.weapon);
		Assert.Equal("Defeat the enemy army, mission 3", screen.longObj);
		Assert.False(CameraTransitions.startTheGame);
		Engine.Press("START");
		Assert.True(Engine.StepUntil(() => CameraTransitions.startTheGame, 100));
		Assert.True(FirstHUDScreen.gamestarted);
		Assert.Null(GameObject.Find("DemoCam"));
	}
}
