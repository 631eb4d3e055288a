/*
 * Sets the statics that name a level, mode, environment and device. Each test spawns scene scripts
 * on bare objects, steps once or twice, then checks which objects stay active, are destroyed, or
 * change layer, material or placement. Engine.Reset between the halves of a test starts a fresh
 * scene with new statics, and Dispose puts back every static these tests change.
 */
using System;
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>Level scenes: props shown or hidden by level, mode and device.</summary>
public class LevelSceneTests : EngineTest, IDisposable
{
	public void Dispose()
	{
		GlobalScript.level = 0;
		GlobalScript.isStartDemo = false;
		BIOMenu.gameType = GameType.SinglePlayer;
		PlayGameType.singlePlayGameType = SinglePlayGameType.TypeOne;
		PlayGameType.singlePlayGameTypeLevel = -1;
		PlayGameType.environmentType = EnvironmentType.None;
		PlayGameType.singlePlayWeapon = SinglePlayWeapon.None;
		SystemInfo.systemMemorySize = 4096;
	}

	/// <summary>
	/// Each prop is a bare object holding one script, so its activeSelf shows what the script did
	/// to its own object.
	/// </summary>
	static GameObject Prop<T>(string name = null) where T : Component => Spawn<T>(name).gameObject;

	[Fact]
	public void PropsShowOnlyOnTheLevelsTheirScriptsName()
	{
		// Level 12 in BASIC, AutumnMuddyL1 level 5 with the catapult. DisableObjectsT1E3,
		// DisableObjectsT1E1 and StartingSceneChanges hide their objects, and the TxE6 bridge
		// moves to layer 11. The other props stay.
		GlobalScript.level = 12;
		BIOMenu.gameType = GameType.BASIC;
		PlayGameType.singlePlayGameType = SinglePlayGameType.AutumnMuddyL1;
		PlayGameType.singlePlayGameTypeLevel = 5;
		PlayGameType.singlePlayWeapon = SinglePlayWeapon.Catapult;
		GameObject t1e3 = Prop<DisableObjectsT1E3>(), objT1e3 = Prop<DisableObjectForT1E3>(), t1l1 = Prop<DisableBuildingForT1L1>();
		GameObject e1 = Prop<DisableObjectsT1E1>(), e2 = Prop<DisableObjectsT1E2>(), e4 = Prop<DisableObjectsT1E4>(), basic = Prop<DisableObjects>();
		GameObject start = Prop<StartingSceneChanges>(), bridge = Prop<ChangeBridgeLayerTxE6>();
		Engine.Step();
		Assert.False(t1e3.activeSelf);
		Assert.True(objT1e3.activeSelf);
		Assert.True(t1l1.activeSelf);
		Assert.False(e1.activeSelf);
		Assert.True(e2.activeSelf && e4.activeSelf && basic.activeSelf);
		Assert.False(start.activeSelf);
		Assert.Equal(11, bridge.layer);

		Engine.Reset(DataPath);
		// TypeEleven level 8 keeps T11Scene5 and hides the other two variants, while
		// DisableObjectsT1E6 stays.
		PlayGameType.singlePlayGameType = SinglePlayGameType.TypeEleven;
		PlayGameType.singlePlayGameTypeLevel = 8;
		GameObject t11 = Prop<T11Scene5>(), t11b = Prop<T11Scene52>(), t11c = Prop<T11Scene53>(), e6 = Prop<DisableObjectsT1E6>();
		Engine.Step();
		Assert.True(t11.activeSelf);
		Assert.False(t11b.activeSelf || t11c.activeSelf);
		Assert.True(e6.activeSelf);
	}

	[Fact]
	public void TerrainKeepsOnlyThePiecesListedForTheEnvironmentAndGameType()
	{
		PlayGameType.environmentType = EnvironmentType.AutumnMuddyField;
		PlayGameType.singlePlayGameType = SinglePlayGameType.WintersowL2;
		// The objects differ only in name, and CommonSceneChanges acts on them by it. In
		// AutumnMuddyField with WintersowL2, T8 is hidden while T9 and HouseSet stay; in
		// EnvironmentOne, T8 stays.
		GameObject t8 = Prop<CommonSceneChanges>("T8"), t9 = Prop<CommonSceneChanges>("T9"), houses = Prop<CommonSceneChanges>("HouseSet");
		Engine.Step();
		Assert.False(t8.activeSelf);
		Assert.True(t9.activeSelf && houses.activeSelf);

		Engine.Reset(DataPath);
		PlayGameType.environmentType = EnvironmentType.EnvironmentOne;
		GameObject untouched = Prop<CommonSceneChanges>("T8");
		Engine.Step();
		Assert.True(untouched.activeSelf);
	}

	[Fact]
	public void DeviceScriptsActOnTheDeviceTypeAndMemory()
	{
		// A 1024x768 screen counts as an iPad, and 1024 MB of memory makes the lower-device
		// scripts act.
		Screen.width = 1024;
		Screen.height = 768;
		SystemInfo.systemMemorySize = 1024;
		Assert.Equal(DeviceResolutionType.iPad, SceneLoader.Device_Type);
		DeviceSpecificPosition scaled = Spawn<DeviceSpecificPosition>();
		DeviceSpecificPosition banner = Spawn<DeviceSpecificPosition>();
		banner.isBrownPatti = true;
		banner.rectTranform = new GameObject("banner").AddComponent<RectTransform>();
		banner.blackBg = new[] { new GameObject("left"), new GameObject("right") };
		GameObject forIpad = Prop<DestroyForIpad>(), grassAndObjects = Prop<DeleteGrassandObjects>(), grass = Prop<DisableGrassForLowerDevice>();
		MeshRenderer flag = Spawn<MeshRenderer>();
		flag.gameObject.AddComponent<FlagMaterialForLowerDevice>();
		Engine.Step(2);
		Assert.Equal("Flags_Low", flag.sharedMaterial.name);
		// The plain position script scales its object to about (1, 308549, 376436), checked within
		// 1. The brown-banner one moves the banner to y 200 and hides both black bars.
		Near(new Vector3(1, 308549f, 376436f), scaled.transform.localScale, 1f);
		Near(new Vector3(0, 200, 0), banner.rectTranform.anchoredPosition3D);
		Assert.False(banner.blackBg[0].activeSelf || banner.blackBg[1].activeSelf);
		// Destroyed objects compare false; the grass object is only hidden.
		Assert.False(forIpad);
		Assert.False(grassAndObjects);
		Assert.False(grass.activeSelf);

		// After Reset the device type reads Iphone6. With 4096 MB the flag keeps Flags, the scale
		// stays one, and both grass objects survive.
		Engine.Reset(DataPath);
		SystemInfo.systemMemorySize = 4096;
		Assert.Equal(DeviceResolutionType.Iphone6, SceneLoader.Device_Type);
		DeviceSpecificPosition phone = Spawn<DeviceSpecificPosition>();
		GameObject phoneGrass = Prop<DeleteGrassandObjects>(), phoneLawn = Prop<DisableGrassForLowerDevice>();
		MeshRenderer phoneFlag = Spawn<MeshRenderer>();
		phoneFlag.gameObject.AddComponent<FlagMaterialForLowerDevice>();
		Engine.Step(2);
		Assert.Equal("Flags", phoneFlag.sharedMaterial.name);
		Near(Vector3.one, phone.transform.localScale);
		Assert.True(phoneGrass && phoneLawn.activeSelf);
	}
}
