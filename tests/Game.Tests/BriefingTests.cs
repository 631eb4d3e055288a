/*
 * Checks that the briefing shows the spear and the mission-3 objective, and that START starts the
 * game and removes the demo camera.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class BriefingTests : BattleTest
{
	[Fact]
	public void BriefingShowsTheObjectiveAndStartBeginsTheMission()
	{
		FirstHUDScreen screen = Briefing();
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
