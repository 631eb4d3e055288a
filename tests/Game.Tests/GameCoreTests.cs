/*
 * Drives the game's boot flow, menus and shared systems through the engine host. Each test spawns
 * the components a scene would hold, steps frames, then reads loaded scene names, statics, prefs
 * and the engine log. Every test begins from the base class's reset state. Restart ends one start
 * and begins another on the same data folder, so prefs written in one start are read in the next;
 * the boot-count and device-id tests rely on this. Tests that wait for a scene use LoadedWithin,
 * which steps until LoadedScenes reaches a count or the frame budget runs out.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityHost;
using Xunit;

public class GameCoreTests : EngineTest
{
    /// <summary>
    /// True once at least `scenes` scenes have been loaded within the frame budget. It is false if
    /// StepUntil runs out of frames, which the callers' asserts then report.
    /// </summary>
    bool LoadedWithin(int scenes, int frames = 200) => Engine.StepUntil(() => Engine.LoadedScenes.Count >= scenes, frames);

    /// <summary>Ends this start and begins the next one on the same device.</summary>
    void Restart()
    {
        Engine.Quit();
        // Reset reuses DataPath rather than a fresh folder, so whatever the ending start stored is
        // still there for the next one.
        Engine.Reset(DataPath);
    }

    [Fact]
    public void DevLevelPickerStartsTheTypedLevelThroughTheLoaderScene()
    {
        // Cleared first, so the asserts below can only pass if the picker writes the typed number.
        GScript.sceneNumber = 0;
        Spawn<GameStart>();
        // The path through the menus is single player, then the dummy menu, then 26 typed and
        // START. A Step after each press lets a frame run before the next input.
        Engine.Press("SINGLE PLAYER");
        Engine.Step();
        Engine.Press("DUMMY MENU");
        Engine.Step();
        Engine.Type("26");
        Engine.Press("START");
        Engine.Step();
        Assert.Equal(26, GScript.sceneNumber);
        Assert.Equal(26, GlobalScript.level);
        // Only scene "1" is loaded, not level 26 itself. The typed number is kept in
        // GScript.sceneNumber and GlobalScript.level.
        Assert.Equal(new[] { "1" }, Engine.LoadedScenes);

        // One frame after emptyScene starts, scene "2" is loaded after "1".
        Spawn<emptyScene>();
        Engine.Step();
        Assert.Equal(new[] { "1", "2" }, Engine.LoadedScenes);
    }

    [Fact]
    public void BootRouterShowsTheStartSceneOnTheFirstThreeStartsThenTheMenu()
    {
        // Four starts share one data folder. The first three land on StartScene and the fourth on
        // Menu. SSCount ends at 4, so every start is counted, including the one that went to the
        // menu.
        for (int start = 1; start <= 4; start++)
        {
            Spawn<fullAlive>().loadScene = true;
            // This test sets loadScene before the router starts; the tutorial test below spawns
            // the router without it.
            Assert.True(LoadedWithin(1));
            Assert.Equal(start <= 3 ? "StartScene" : "Menu", Engine.LoadedScenes[0]);
            Restart();
        }
        Assert.Equal(4, AppPrefsNew.GetInt("SSCount"));
    }

    [Theory]
    [InlineData(1, "T1E1", 1)]
    [InlineData(3, "TxE1", 2)]
    public void BootRouterSendsATutorialPlayerToTheirStep(int step, string scene, int level)
    {
        // TutStep 1 leads to T1E1 at level 1, and TutStep 3 leads to TxE1 at level 2. Either way a
        // Tutorial event is logged.
        AppPrefsNew.SetInt("TutStep", step);
        Spawn<fullAlive>();
        Assert.True(LoadedWithin(1));
        Assert.Equal(scene, Engine.LoadedScenes[0]);
        Assert.Equal(level, GlobalScript.level);
        Assert.Contains(Engine.Log, l => l.StartsWith("firebase event: Tutorial"));
    }

    [Fact]
    public void DeviceIdIsStoredOnceAndTheVersionCarriesTheBundleCode()
    {
        // With version 1.5 and bundle code 13, GameVersion comes out as "v1.5.13".
        Application.version = "1.5";
        var device = new GameObject("Device");
        device.AddComponent<RuntimePlayerSettings>().bundleVersionCode = 13;
        device.AddComponent<DeviceUUID>();
        string first = DeviceUUID.deviceID;
        Assert.Equal("v1.5.13", GlobalScript.GameVersion);
        Assert.Equal("IN", AppPrefsNew.GetString("CountryCode"));

        // The second start builds the device object again, with no bundle code set, and must read
        // back the id stored by the first.
        Restart();
        new GameObject("Device").AddComponent<RuntimePlayerSettings>().gameObject.AddComponent<DeviceUUID>();
        Assert.Equal(first, DeviceUUID.deviceID);
    }

    [Fact]
    public void TheStartKeepsTheDeviceIdForTheNextStart()
    {
        // The entry point is pointed at this test's folder through GAME_DATA_PATH. The variable is
        // cleared in finally so later tests don't see it.
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
        try
        {
            // Runs the example assembly's entry point twice with an argument naming the two
            // components to start. The id from the first run must come back unchanged from the
            // second.
            var start = Assembly.Load("example").EntryPoint;
            start.Invoke(null, new object[] { new[] { "DeviceUUID+RuntimePlayerSettings" } });
            string first = DeviceUUID.deviceID;
            start.Invoke(null, new object[] { new[] { "DeviceUUID+RuntimePlayerSettings" } });
            Assert.Equal(first, DeviceUUID.deviceID);
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", null);
        }
    }

    [Fact]
    public void SplashGoesToTheMenuAfterTwoSeconds()
    {
        Spawn<testing>();
        // After 99 frames no scene is loaded yet; the menu arrives within the next frames.
        Engine.Step(99);
        Assert.Empty(Engine.LoadedScenes);
        Assert.True(LoadedWithin(1));
        Assert.Equal("Menu", Engine.LoadedScenes[0]);
    }

    [Fact]
    public void SpendingEnergyStartsARefillTimerThatRefillsUntilFull()
    {
        // One second per frame. After the cut, the new timer, whose id is stored under EF, holds
        // 9. Energy is still 9 after 601 frames and back to 10 by frame 1201. Then EF reads -1
        // again and no timer is running.
        Engine.FrameStep = 1f;
        GlobalScript.energy = 10;
        GlobalScript.energy -= GlobalScript.CutEnergy;
        int timer = AppPrefsNew.GetInt("EF", -1);
        Assert.Equal(9, TimerManager.instance.getTimer(timer).value);

        Engine.Step(601);
        Assert.Equal(9, GlobalScript.energy);
        Engine.Step(600);
        Assert.Equal(10, GlobalScript.energy);
        Assert.Equal(-1, AppPrefsNew.GetInt("EF", -1));
        Assert.Equal(0, TimerManager.instance.getRunningTimersCount());
    }

    [Fact]
    public void CsvRowsAreGroupedByTheirFirstCell()
    {
        // The sheet is written under a temporary Resources root. Root is put back in finally, so
        // the second half of the test reads the shipped sheets.
        string root = Path.Combine(DataPath, "Resources");
        Directory.CreateDirectory(Path.Combine(root, "Sheets"));
        // Rows group by their first cell, and a row with an empty first cell joins the group
        // above. "1,a" and ",b" both land in group 1, and "2,c" in group 2. Count is 3 while the
        // data fills groups 1 and 2.
        File.WriteAllText(Path.Combine(root, "Sheets", "Grouped.csv"), "Level,Value\n1,a\n,b\n2,c");
        string shipped = Resources.Root;
        Resources.Root = root;
        try
        {
            var groups = CsvData.ReadAndParseCSV("Grouped");
            Assert.Equal(3, groups.Count);
            Assert.Equal(new[] { "1", "a" }, groups[1][0]);
            Assert.Equal(new[] { "", "b" }, groups[1][1]);
            Assert.Equal("c", groups[2][0][1]);
        }
        finally { Resources.Root = shipped; }

        // Fills Constant's tables from the shipped sheets. They index the same way: group, then
        // row, then cell.
        Constant.PopulateTextAssets();
        Assert.Equal("160", Constant.CSVConfigurationLoading[3][0][6]);
        Assert.Equal("Defeat the enemy army# mission 5", Constant.CSVEpisode1[5][0][1]);
    }

    [Theory]
    [InlineData(1024, 768, "_ipad2", "_ipad3")]
    [InlineData(2048, 1536, "_ipad3", "_ipad3")]
    [InlineData(960, 640, "_iphone4", "_iphone4")]
    [InlineData(1136, 640, "_iphone5", "_iphone5")]
    [InlineData(1920, 1080, "_iphone6p", "_iphone6p")]
    public void DeviceProfileFollowsTheScreen(int width, int height, string factor, string skin)
    {
        // Screen size alone picks the profile. 1024x768 reports _ipad2 but takes the _ipad3 skin;
        // each other size uses one name for both.
        Screen.width = width;
        Screen.height = height;
        Assert.Equal(factor, SceneLoader.DEVICEFACTOR);
        Assert.Equal(skin, SceneLoader.skinDeviceFactor);
    }

    [Fact]
    public void StoreOpensOnTheNextItemToBuyOrTheBestOwned()
    {
        // Indexes run one below the item names. At first index 1 (Ar2) is next to buy. With Ar2
        // and Ar4 owned, Ar3 (index 2) is next and Ar4 (index 3) is the best owned.
        Assert.Equal(1, SceneLoader.Instance.GetNextItemToPurchase(StoreItemProperties.ARMOUR));
        StoreItemProperties.setItemPurchased("Ar2", true);
        StoreItemProperties.setItemPurchased("Ar4", true);
        Assert.Equal(2, SceneLoader.Instance.GetNextItemToPurchase(StoreItemProperties.ARMOUR));
        Assert.Equal(3, SceneLoader.Instance.GetMaximumItemPurchased(StoreItemProperties.ARMOUR));
    }

    [Fact]
    public void FacebookSignInKeepsThePlayerAndPostsTheScoreOnce()
    {
        // The callback has already run when login returns here, so `done` can be checked at once.
        // The signed-in player's id is 1000.
        bool done = false;
        FacebookManager.instance.CallFBLoginForPublish(() => done = true);
        Assert.True(done && FacebookManager.instance.isSessionValid());
        Assert.Equal("1000", FacebookClientData.getInstance().myFacebookID);
        // With postScore on, two scores are sent but only 42 reaches the log; the second call
        // posts nothing.
        FacebookManager.instance.postScore = true;
        FacebookManager.instance.SetScore(42);
        FacebookManager.instance.SetScore(43);
        Assert.Equal(new[] { "facebook score: 42" }, Engine.Log.FindAll(l => l.StartsWith("facebook score")));
    }
}
