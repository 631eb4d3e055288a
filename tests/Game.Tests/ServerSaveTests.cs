/*
 * Exercises saving and loading player progress against a locally started game server. One test
 * writes values to local prefs. One round-trips them through the server after the prefs are wiped.
 * One checks that restarting clears session state, fetches server data again and loads the start
 * video. Each test gets its own server start and stop, because xUnit builds a new instance of the
 * class for every test and disposes it afterward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityHost;
using Xunit;

public class ServerSaveTests : EngineTest, IDisposable
{
    /// <summary>
    /// Resets the shared static identity before each test so that values left by an earlier test
    /// don't carry over.
    /// </summary>
    public ServerSaveTests()
    {
        GameServer.Start();
        GlobalScript.playerId = "";
        DeviceUUID.deviceID = "device-1";
    }

    public void Dispose() => GameServer.Stop();

    [Fact]
    public void DuringTheTutorialSavedataWritesThePrefs()
    {
        // This test leaves IsStartingTut untouched, unlike the next test, and expects savedata to
        // write each field to prefs under its own key, for example expLevel 3 under _xpl.
        GlobalScript.Cash = 1234; GlobalScript.Coin = 56; GlobalScript.totalMedals = 7; GlobalScript.expLevel = 3;
        GlobalScript.savedata();
        Assert.Equal(1234, AppPrefsNew.GetInt("_cash"));
        Assert.Equal(56, AppPrefsNew.GetInt("_coin"));
        Assert.Equal(7, AppPrefsNew.GetInt("M"));
        Assert.Equal(3, AppPrefsNew.GetInt("_xpl"));
    }

    [Fact]
    public void AfterTheTutorialProgressGoesToTheServerAndComesBack()
    {
        AppPrefsNew.SetBool("IsStartingTut", false);
        GlobalScript.Cash = 4321; GlobalScript.Coin = 65; GlobalScript.RankIndex = 2; GlobalScript.rank = "Knight";
        GlobalScript.selectionGridBowInt = 2;
        GlobalScript.equippedWeaponValues[0, 1] = 4;
        GlobalScript.savedata();
        // Two engine steps let the save finish before loaddata runs; RankIndex is zeroed first, so
        // reading 2 proves it was reloaded.
        Engine.Step(2);
        GlobalScript.RankIndex = 0;
        GlobalScript.loaddata();
        Assert.Equal(2, GlobalScript.RankIndex);

        // Another profile's values, as after a profile switch: the server brings the saved ones back.
        AppPrefsNew.DeleteAll();
        GlobalScript.Cash = 0; GlobalScript.Coin = 0; GlobalScript.rank = "Warrior";
        GlobalScript.selectionGridBowInt = 0; GlobalScript.purchasedBowValues[2][1] = 0;
        // Clearing the flag lets StepUntil detect the completion of this fetch, giving up after 10
        // steps.
        GlobalScript._serverDataFetched = false;
        ServerDataManage.instance.GetUserDataForGameCenter();
        Assert.True(Engine.StepUntil(() => GlobalScript._serverDataFetched, 10));
        Assert.Equal(4321, GlobalScript.Cash);
        Assert.Equal(65, GlobalScript.Coin);
        // The bow upgrade at the selected index 2 is expected back as 4, the value put in
        // equippedWeaponValues[0, 1] before saving; the fetched cash is also expected to be
        // written back to prefs.
        Assert.Equal(4, GlobalScript.purchasedBowValues[2][1]);
        Assert.Equal(4, GlobalScript.equippedWeaponValues[0, 1]);
        Assert.Equal(4321, AppPrefsNew.GetInt("_cash"));
        GlobalScript.loaddata();
        Assert.Equal("Knight", GlobalScript.rank);
        Assert.Equal(2, GlobalScript.RankIndex);
    }

    [Fact]
    public void RestartClearsTheStateAndLoadsGameStartVideo()
    {
        Spawn<GlobalScript>();
        Engine.Step();
        GlobalScript.missionStatusList.Add(new List<string> { "1" });
        GlobalScript.missionDataReached = true;
        GlobalScript._serverDataFetched = true;
        NotificationScreenScript.playername = "Rider";
        // RestartGame is expected to clear the lists, flags and player name at once, then fetch
        // server data again within 10 steps and load only the GameStartVideo scene.
        GlobalScript.instance.RestartGame();
        Assert.Empty(GlobalScript.missionStatusList);
        Assert.False(GlobalScript.missionDataReached);
        Assert.False(GlobalScript._serverDataFetched);
        Assert.Equal("", NotificationScreenScript.playername);
        Assert.True(Engine.StepUntil(() => GlobalScript._serverDataFetched, 10));
        Assert.Equal(new[] { "GameStartVideo" }, Engine.LoadedScenes);
    }
}
