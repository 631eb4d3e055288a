using System;
using System.Collections;
using Prime31;
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>The game server's client: push registration, Play Games sync, the legion form and name edit, and the social data.</summary>
public class ServerClientTests : EngineTest, IDisposable
{
    public ServerClientTests()
    {
        GameServer.Start();
        GlobalScript.playerId = "";
        GlobalScript.isPlayerAuthenticated = false;
        Player("device-1");
    }

    public void Dispose() => GameServer.Stop();

    static void Player(string uid)
    {
        AppPrefsNew.SetString("UID", uid);
        DeviceUUID.deviceID = uid;
    }

    static GameObject Open(string prefab) => (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab));

    static void Press(string name)
    {
        Engine.Press(name);
        Engine.Step(2);
    }

    static void Type(string text)
    {
        Engine.Type(text);
        Engine.Step();
    }

    static Hashtable Profile(string uid)
    {
        Player(uid);
        var parse = new GameObject("parse").AddComponent<LeaderBoardParsing>();
        parse.load_myData_personal();
        Assert.True(Engine.StepUntil(() => parse.myPersonalProfile != null, 20));
        return (Hashtable)parse.myPersonalProfile["data"];
    }

    static Hashtable Legion(string uid) => (Hashtable)Profile(uid)["legion"];

    [Fact]
    public void PushRegistrationSendsTheIdWithTheDeviceId()
    {
        Spawn<PushNotification>();
        Assert.True(Engine.StepUntil(() => GameServer.PushToken("device-1") != null, 20));
        Assert.Contains(Engine.Log, l => l.Contains("registrationId: " + GameServer.PushToken("device-1")));
    }

    [Fact]
    public void PlayGamesSyncLinksANewPlayerWelcomesHimBackAndSwitchesAnotherDeviceToHisProfile()
    {
        Spawn<GlobalScript>();
        GlobalScript.Cash = 777;
        AppPrefsNew.SetBool("IsStartingTut", false);
        GlobalScript.savedata();
        Spawn<GameCenter>("gc1");
        Assert.True(Engine.StepUntil(() => GameCenter.GCStatus == gameCenterStatus.kGCNew, 50));
        Assert.False(PlayGameServices.isSignedIn());
        Assert.False(GlobalScript.isPlayerAuthenticated);

        UnityEngine.Object.Destroy(GameObject.Find("gc1"));
        Spawn<GameCenter>("gc2");
        Assert.True(Engine.StepUntil(() => GameCenter.isPlayerSynced, 50));
        Assert.Equal(gameCenterStatus.kGCSame, GameCenter.GCStatus);

        // The same Play Games player on another device: the switch, once confirmed, takes the first device's progress.
        UnityEngine.Object.Destroy(GameObject.Find("gc2"));
        Engine.Step();
        GlobalScript.isPlayerAuthenticated = false;
        Player("device-2");
        GlobalScript.Cash = 5;
        Spawn<GameCenter>();
        Assert.True(Engine.StepUntil(() => NotificationScreenScript.instance != null, 50));
        Assert.Equal(gameCenterStatus.kGCDifferent, GameCenter.GCStatus);
        Press("YES");
        Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.Contains("GameStartVideo"), 50));
        Assert.True(Engine.StepUntil(() => GlobalScript._serverDataFetched, 50));
        Assert.Equal(777, GlobalScript.Cash);
        Assert.Equal("device-2", AppPrefsNew.GetString("UID"));
        Assert.Equal(5, AppPrefsNew.GetInt("TutStep"));
    }

    [Fact]
    public void ThePlatoonFormCreatesALegionWithTheSymbolPickedAndEditNameRenamesIt()
    {
        Open("CreatePlatoon");
        Engine.Step();
        Press("name");
        Type("Wolves");
        Press("SYMBOL");
        Assert.False(CreatePlatoon.display_info);
        Press("Wolf.png");
        Assert.Null(UnityEngine.Object.FindObjectOfType<BrowseAllSymbols>());
        Assert.True(CreatePlatoon.display_info);
        Press("CREATE");
        Assert.True(Engine.StepUntil(() => UnityEngine.Object.FindObjectOfType<CreatePlatoon>() == null, 20));
        Hashtable legion = Legion("device-1");
        Assert.Equal("Wolves", legion["name"]);
        Assert.Equal("Wolf.png", legion["symbol"]);

        // Cancel leaves the name; OK sends the new one.
        EditName.editplatoonName = legion;
        Open("EditName");
        Engine.Step();
        Press("DummyPlatooNameBtn");
        Type("Bears");
        Press("cancel");
        Assert.Null(UnityEngine.Object.FindObjectOfType<EditName>());
        Assert.Equal("Wolves", Legion("device-1")["name"]);

        EditName.editplatoonName = legion;
        Open("EditName");
        Engine.Step();
        Press("DummyPlatooNameBtn");
        Type("Bears of the North is too long a name");
        Press("price");
        Assert.True(Engine.StepUntil(() => EditName.editplatoonName == null, 20));
        Assert.Equal("Bears of the North i", Legion("device-1")["name"]);
    }
}
