/*
 * Battle tests for the zoom button, which narrows the camera's field of view and lowers look
 * sensitivity until it is pressed again, and for the red target arrow, which follows an enemy on
 * screen and hides while a reload is in progress.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class ZoomTests : BattleTest
{
	[Fact]
	public void ZoomButtonNarrowsTheViewAndReleasesIt()
	{
		Player();
		FirstHUDScreen.gamestarted = true;
		zoooomcamera zoom = Spawn<zoooomcamera>();
		zoom.sniperzoom = new GameObject("sniper").transform;
		zoom.assaultzoom = new GameObject("assault").transform;
		cam.fieldOfView = 20;
		Engine.Step();
		Engine.Press("zoom");
		Engine.Step(30);
		// After 30 steps the view reaches minFovForSniper with sensitivity 0.3; a second press
		// restores the 20 set above and sensitivity 1 within 10 steps.
		Assert.Equal(zoom.minFovForSniper, cam.fieldOfView);
		Assert.Equal(0.3f, cam.transform.parent.GetComponent<ShooterGameCamera>().sensi);
		Engine.Press("zoom");
		Engine.Step(10);
		Assert.Equal(20, cam.fieldOfView);
		Assert.Equal(1f, cam.transform.parent.GetComponent<ShooterGameCamera>().sensi);
	}

	[Fact]
	public void TargetArrowFollowsItsEnemyAndHidesWhileReloadingAsTheHudHealthUpdates()
	{
		Player();
		GameObject enemy = EnemiesOfEachTag()[3];
		Engine.Step(3);
		RedTargetArrow arrow = enemy.GetComponent<ArrowOnScreen>()._targetArrowObj.GetComponent<RedTargetArrow>();
		Assert.False(arrow._targetArrow.hidden);
		health.ApplyDamage(50);
		// 50 damage from full health shows 150/200; moving the enemy 2 units right must move the
		// arrow right on the next step.
		Assert.Contains("HEALTH 150/200", UIToolkit.shownTexts);
		float x = arrow._targetArrow.position.x;
		enemy.transform.position += Vector3.right * 2;
		Engine.Step();
		Assert.True(arrow._targetArrow.position.x > x);
		HUD.reloadStarted = true;
		Engine.Step();
		Assert.True(arrow._targetArrow.hidden);
	}
}
