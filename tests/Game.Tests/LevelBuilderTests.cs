/*
 * Sets the environment and level that choose a sheet, spawns a builder and finds the objects it
 * lays out by name. AssertCamerasAndPlayer holds what both builders must produce; each test adds
 * the checks particular to its builder or level. Dispose puts back the level and environment
 * statics for later tests.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>The T8 and T9 level builders: each lays out its level from the level's sheet when the scene wakes.</summary>
public class LevelBuilderTests : EngineTest, IDisposable
{
	public void Dispose()
	{
		PlayGameType.singlePlayGameTypeLevel = -1;
		PlayGameType.environmentType = EnvironmentType.None;
	}

	/// <summary>What both builders make from the sheet: the player position, the zoom points on the player camera, the demo camera.</summary>
	static void AssertCamerasAndPlayer()
	{
		// The player's first child is its start point at y 1.6, recorded as position type 3 with a
		// gizmo on it.
		GameObject player = GameObject.Find("player_pos");
		Transform start = player.transform.GetChild(0);
		Assert.Equal("position", start.name);
		Near(new Vector3(0, 1.6f, 0), start.position);
		properties_play feature = player.GetComponent<playertype>().position_features[0];
		Assert.Same(start, feature.positions);
		Assert.Equal(3, feature.positiontype);
		Assert.NotNull(start.GetComponent<drawGizmo>());
		// The zoom object's first two children become the camera's assault and sniper zoom points.
		zoooomcamera camera = GameObject.Find("Camera").GetComponent<zoooomcamera>();
		Transform zoom = GameObject.Find("zoom").transform;
		Assert.Same(zoom.GetChild(0), camera.assaultzoom);
		Assert.Same(zoom.GetChild(1), camera.sniperzoom);
		// The demo camera's field of view is 40, and the demo object's third child sits at (-3, 0,
		// 42).
		Assert.Equal(40f, GameObject.Find("DemoCam").GetComponent<Camera>().fieldOfView);
		Near(new Vector3(-3, 0, 42), GameObject.Find("DemoObject").transform.GetChild(2).position);
	}

	[Fact]
	public void T8BuilderLaysOutTheOceanLevelFromItsSheet()
	{
		PlayGameType.environmentType = EnvironmentType.T8Ocean;
		PlayGameType.singlePlayGameTypeLevel = 6;
		Spawn<EmptyObjectGeneratorT8>();
		AssertCamerasAndPlayer();
		// The ocean level also places the platform's fourth child at z 32.
		Near(new Vector3(0, 0, 32), GameObject.Find("PlayerPlatform").transform.GetChild(3).position);
	}

	[Fact]
	public void T8BuilderReadsTheSheetOnADeviceWithCommaDecimals()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// German culture writes decimals with a comma, yet 1.6 from the sheet must still come out
		// as 1.6.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			PlayGameType.environmentType = EnvironmentType.T8Ocean;
			PlayGameType.singlePlayGameTypeLevel = 6;
			Spawn<EmptyObjectGeneratorT8>();
			Near(new Vector3(0, 1.6f, 0), GameObject.Find("position").transform.position);
			Near(new Vector3(0, 1.6f, 0), GameObject.Find("Camera").transform.position);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void T9BuilderLaysOutTheLevelFromItsSheet()
	{
		PlayGameType.environmentType = EnvironmentType.L3;
		PlayGameType.singlePlayGameTypeLevel = 7;
		Spawn<EmptyObjectGeneratorT9>();
		AssertCamerasAndPlayer();
		// Level 7 of L3 lays out no Sack object.
		Assert.Null(GameObject.Find("Sack"));
	}

	[Fact]
	public void T9BuilderPlacesEachPartOfTheThreePartDemoObject()
	{
		PlayGameType.environmentType = EnvironmentType.L5;
		PlayGameType.singlePlayGameTypeLevel = 10;
		Spawn<EmptyObjectGeneratorT9>();
		Transform demo = GameObject.Find("DemoObject").transform;
		// Level 10 of L5 places the demo object's second child at x 3 and its third at x -3.
		Near(new Vector3(3, 0, 42), demo.GetChild(1).position);
		Near(new Vector3(-3, 0, 42), demo.GetChild(2).position);
	}
}
