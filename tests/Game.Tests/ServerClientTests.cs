/*
 * Runs the game's server-backed screens against a local GameServer, each test starting with the
 * server up, device-1 as a new player and the social statics reset. Players are switched by
 * setting one device id, so Profile, CreateLegion, As and Meanwhile leave a uid as the current
 * player. The order of these calls therefore decides who sends the next request. Replies arrive
 * over frames, so each step is followed by Engine.Step or StepUntil with a frame budget, and
 * several tests read results back from the server instead of from the screen.
 */
using System;
using System.Collections;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>The game server's client and its screens: push registration, Play Games sync, the legion form, name edits, chat, inbox, leaderboards, profiles, achievements.</summary>
public class ServerClientTests : EngineTest, IDisposable
{
    public ServerClientTests()
    {
        // Starts the server, then makes device-1 a signed-out player with no id, and resets the
        // statics an earlier test may have set.
        GameServer.Start();
        GlobalScript.playerId = "";
        GlobalScript.isPlayerAuthenticated = false;
        Player("device-1");
        NewStart();
    }

    public void Dispose()
    {
        // Stops the server and resets the statics again, so a chat or leaderboard flag left set
        // does not reach the next test.
        GameServer.Stop();
        NewStart();
    }

    /// <summary>The social screens' statics as a new start has them, so that no test sees another's.</summary>
    internal static void NewStart()
    {
        Load_chat.once = Load_chat.forceClose = Load_chat.oneCall = false;
        Load_chat.chatroomId = 0;
        Load_chat.show_chatButton = GlobalScript.loadedChatOnce = true;
        Load_chat.noOfuserRepoted = LeaderBoardParsing.destroy_number = 0;
        LeaderBoardParsing.show_loading_icon = false;
        LeaderBoardParsing.storageTabel5 = null;
        myNewLeaderBoard.personal_loaded = myNewLeaderBoard.Platoon_loaded = myNewLeaderBoard.load_leaderboard = 0;
        EditName.editplatoonName = null;
        SearchPlatoon.searchplatoon = false;
        GlobalScript.level = 0; // a level of the tutorial (1, 2) keeps the chat from loading the profile at its start
    }

    static void Player(string uid)
    {
        // The saved UID and the device id are always set together to the same value, and the
        // requests made afterwards go out as this player.
        AppPrefsNew.SetString("UID", uid);
        DeviceUUID.deviceID = uid;
    }

    /// <summary>
    /// Instantiates a Resources prefab by name; the cast throws if the loaded asset is not a
    /// GameObject.
    /// </summary>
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
        // Leaves uid as the current player, which the callers rely on.
        Player(uid);
        var parse = new GameObject("parse").AddComponent<LeaderBoardParsing>();
        parse.load_myData_personal();
        // Waits up to 20 frames for the reply. Its data part holds the name, userId and legion the
        // tests read.
        Assert.True(Engine.StepUntil(() => parse.myPersonalProfile != null, 20));
        return (Hashtable)parse.myPersonalProfile["data"];
    }

    /// <summary>
    /// The legion id comes back as a string, "0" for a player in no legion, as the join tests read
    /// it.
    /// </summary>
    static Hashtable Legion(string uid) => (Hashtable)Profile(uid)["legion"];

    [Fact]
    public void PushRegistrationSendsTheIdWithTheDeviceId()
    {
        Spawn<PushNotification>();
        // The server stores the push token under the device id, and the client logs the same id it
        // registered.
        Assert.True(Engine.StepUntil(() => GameServer.PushToken("device-1") != null, 20));
        Assert.Contains(Engine.Log, l => l.Contains("registrationId: " + GameServer.PushToken("device-1")));
    }

    [Fact]
    public void PlayGamesSyncLinksANewPlayerWelcomesHimBackAndSwitchesAnotherDeviceToHisProfile()
    {
        Spawn<GlobalScript>();
        GlobalScript.Cash = 777;
        AppPrefsNew.SetBool("IsStartingTut", false);
        // Saves the 777 cash locally before the first sign-in, so the profile linked to this Play
        // Games player holds it.
        GlobalScript.savedata();
        Spawn<GameCenter>("gc1");
        // A first sync reports a new player and leaves the game signed out and unauthenticated.
        Assert.True(Engine.StepUntil(() => GameCenter.GCStatus == gameCenterStatus.kGCNew, 50));
        Assert.False(PlayGameServices.isSignedIn());
        Assert.False(GlobalScript.isPlayerAuthenticated);

        UnityEngine.Object.Destroy(GameObject.Find("gc1"));
        Spawn<GameCenter>("gc2");
        // A second GameCenter on the same device finds the linked player: synced, with status
        // same.
        Assert.True(Engine.StepUntil(() => GameCenter.isPlayerSynced, 50));
        Assert.Equal(gameCenterStatus.kGCSame, GameCenter.GCStatus);

        // The same Play Games player on another device: the switch, once confirmed, takes the first device's progress.
        UnityEngine.Object.Destroy(GameObject.Find("gc2"));
        // Destroy takes effect at the end of a frame, so one step removes gc2 before the next
        // GameCenter is spawned.
        Engine.Step();
        GlobalScript.isPlayerAuthenticated = false;
        Player("device-2");
        GlobalScript.Cash = 5;
        Spawn<GameCenter>();
        Assert.True(Engine.StepUntil(() => NotificationScreenScript.instance != null, 50));
        // The same player on a different device gets a confirmation popup. YES reloads the start
        // scene and fetches the linked profile, whose 777 cash replaces the local 5 while the UID
        // stays device-2.
        Assert.Equal(gameCenterStatus.kGCDifferent, GameCenter.GCStatus);
        Press("YES");
        Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.Contains("GameStartVideo"), 50));
        Assert.True(Engine.StepUntil(() => GlobalScript._serverDataFetched, 50));
        Assert.Equal(777, GlobalScript.Cash);
        Assert.Equal("device-2", AppPrefsNew.GetString("UID"));
        Assert.Equal(5, AppPrefsNew.GetInt("TutStep"));
    }

    [Fact]
    public void AProfileSwitchThatCannotReachTheServerKeepsTheLocalProgress()
    {
        Spawn<GlobalScript>();
        Spawn<GameCenter>("gc1");
        Assert.True(Engine.StepUntil(() => GameCenter.GCStatus == gameCenterStatus.kGCNew, 50));
        UnityEngine.Object.Destroy(GameObject.Find("gc1"));
        Engine.Step();
        Player("device-2");
        GlobalScript.Cash = 5;
        GlobalScript.savedata();
        Spawn<GameCenter>();
        Assert.True(Engine.StepUntil(() => NotificationScreenScript.instance != null, 50));
        // Stopped after the popup is up and before YES, so the switch's fetch cannot reach the
        // server.
        GameServer.Stop();
        Press("YES");
        Assert.True(Engine.StepUntil(() => LoaderIndicator.instance == null, 50));
        // Once the loading indicator is gone, 20 more frames show no scene load, and the saved
        // local cash is still 5.
        Engine.Step(20);
        Assert.DoesNotContain("GameStartVideo", Engine.LoadedScenes);
        Assert.Equal(5, AppPrefsNew.GetInt("_cash"));
    }

    [Fact]
    public void ThePlatoonFormCreatesALegionWithTheSymbolPickedAndEditNameRenamesIt()
    {
        Open("CreatePlatoon");
        Engine.Step();
        Press("name");
        Type("Wolves");
        Press("SYMBOL");
        // False while the symbol browser is open, and true again once a symbol is picked and the
        // browser has closed.
        Assert.False(CreatePlatoon.display_info);
        Press("Wolf.png");
        Assert.Null(UnityEngine.Object.FindObjectOfType<BrowseAllSymbols>());
        Assert.True(CreatePlatoon.display_info);
        Press("CREATE");
        // The form closes itself after creating; the legion is then read back from the server
        // through device-1's profile.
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

        // The table read above still holds the name Wolves and is handed to the screen again for
        // the second edit.
        EditName.editplatoonName = legion;
        Open("EditName");
        Engine.Step();
        Press("DummyPlatooNameBtn");
        // The typed name has 37 characters, and the saved name is its first 20, "Bears of the
        // North i".
        Type("Bears of the North is too long a name");
        Press("price");
        // price sends the name; the wait ends once the screen has cleared editplatoonName.
        Assert.True(Engine.StepUntil(() => EditName.editplatoonName == null, 20));
        Assert.Equal("Bears of the North i", Legion("device-1")["name"]);
    }

    [Fact]
    public void AfterCreateTheLegionScreenShowsTheNewLegionAloneAndASearchOffersAMemberNoJoin()
    {
        // device-2 owns Bears before device-1 makes its own legion, so the search below has
        // another legion to find.
        CreateLegion("device-2", "Bears");
        Player("device-1");
        // The legion form over the legion screen (as the chat's info opens it). Presses go by name to the older
        // toolkit first, so the form is opened first for its CREATE, not the screen's, to take the press.
        Open("CreatePlatoon");
        // With selected at 1, the profile screen shows its legion view, whose SEARCH label the
        // wait checks.
        Open("ShowProfile").GetComponent<muNewProfile>().selected = 1;
        Assert.True(Engine.StepUntil(() => UIToolkit.shownTexts.Contains("SEARCH"), 20));
        Press("name");
        Type("Wolves");
        Press("CREATE");
        // After CREATE, the legion view lists only the new legion's row, and its CREATE and SEARCH
        // labels are gone.
        Assert.True(Engine.StepUntil(() => UIToolkit.shownTexts.Contains("Wolves   1/50   0"), 20));
        Assert.DoesNotContain("CREATE", UIToolkit.shownTexts);
        Assert.DoesNotContain("SEARCH", UIToolkit.shownTexts);
        Press("BACK");

        Open("SearchPlatoon");
        Engine.Step();
        Press("name");
        Type("Bears");
        Press("SEARCH");
        Engine.Step(5);
        // The first search result is pressed by its label "0". Its row shows Bears, and device-1,
        // now in Wolves, is offered no JOIN.
        Press("0");
        Assert.True(Engine.StepUntil(() => UIToolkit.shownTexts.Contains("Bears   1/50   0"), 20));
        Assert.DoesNotContain("JOIN", UIToolkit.shownTexts);
    }

    static void CreateLegion(string uid, string name)
    {
        // Leaves uid as the current player.
        Player(uid);
        Open("CreatePlatoon");
        Engine.Step();
        Press("name");
        Type(name);
        Press("CREATE");
        Assert.True(Engine.StepUntil(() => UnityEngine.Object.FindObjectOfType<CreatePlatoon>() == null, 20));
    }

    /// <summary>Runs a request as the player and waits for the reply (the callback, or a frame budget).</summary>
    static LeaderBoardParsing As(string uid, Action<LeaderBoardParsing> request)
    {
        Player(uid);
        var parse = new GameObject("parse").AddComponent<LeaderBoardParsing>();
        request(parse);
        // Five frames is the whole wait; the caller reads the reply fields from the returned
        // parser, and uid stays the current player.
        Engine.Step(5);
        return parse;
    }

    static ArrayList Rows(Hashtable table) => (ArrayList)table["data"];
    /// <summary>
    /// Row 0 is the newest message in the chat and inbox replies read here.
    /// </summary>
    static Hashtable Row(Hashtable table, int i) => (Hashtable)Rows(table)[i];

    [Fact]
    public void AJoinRequestAnsweredYesInTheInboxMakesAMemberAndNoInTheChatDoesNot()
    {
        CreateLegion("device-1", "Wolves");
        string legion = Legion("device-1")["id"].ToString();
        As("device-2", p => p.sendJoinRequest(legion));
        var inbox = As("device-1", p => p.getInBoxMessages(0));
        // device-2's request is the only message in device-1's inbox.
        Inbox request = Assert.Single(inbox.inbox);
        Assert.Equal("Request", request.MessageType.type);
        // The answer carries the legion id and serial number from the request. Yes makes device-2
        // a member, and device-2 then gets one Reload message.
        As("device-1", p => p.giveResponseToLegionJoinReq("yes", request.RequestMessage.legionId, request.RequestMessage.serial_number));
        Assert.Equal(legion, Legion("device-2")["id"]);
        Assert.Equal("Reload", Assert.Single(As("device-2", p => p.getInBoxMessages(0)).inbox).MessageType.type);

        As("device-3", p => p.sendJoinRequest(legion));
        // device-3's request also shows as the newest row of device-1's legion chat, with its
        // sender and serial number.
        Hashtable asked = Row(As("device-1", p => p.getLegionChat(0)).localMessage, 0);
        Assert.Equal("Request", asked["message_type"]);
        // Answered no from the chat: device-3 stays in legion "0", the chat's newest row becomes a
        // Response, and no request is left in the inbox.
        As("device-1", p => p.giveResponseToLegionJoininigRequestbyuser("no", asked["sender_user_id"].ToString(), "Player 1", legion, int.Parse(asked["serial_number"].ToString())));
        Assert.Equal("0", Legion("device-3")["id"]);
        Assert.Equal("Response", Row(As("device-1", p => p.getLegionChat(0)).localMessage, 0)["message_type"]);
        Assert.Empty(As("device-1", p => p.getInBoxMessages(0)).inbox);
    }

    /// <summary>The menu's chat screen, shown as after its first load (which hides it), with the player's profile read.</summary>
    static Load_chat OpenChat()
    {
        // Cleared so the chat loads as on its first open. GlobalScript is spawned only when no
        // instance exists, and one frame lets it start before ShowChat opens.
        GlobalScript.loadedChatOnce = false;
        if (GlobalScript.instance == null)
            Spawn<GlobalScript>();
        Engine.Step();
        Load_chat chat = Open("ShowChat").GetComponent<Load_chat>();
        Engine.Step(5);
        return chat;
    }

    /// <summary>
    /// Waits for a label drawn on screen, up to 400 frames unless told otherwise.
    /// </summary>
    static bool Shown(string label, int frames = 400) => Engine.StepUntil(() => Engine.Labels.Contains(label), frames);

    static void Say(string text)
    {
        // DB3 is the message field; send posts the typed text to whichever chat tab is open.
        Press("DB3");
        Type(text);
        Press("send");
    }

    /// <summary>Another player's request while the screen's player (device-1) plays on, answered in the frames after.</summary>
    static LeaderBoardParsing Meanwhile(string uid, Action<LeaderBoardParsing> request)
    {
        Player(uid);
        var parse = new GameObject("parse").AddComponent<LeaderBoardParsing>();
        request(parse);
        // device-1 is current again before any frame runs, so the screen's own requests over the
        // next five frames go out as device-1 while the other request is answered.
        Player("device-1");
        Engine.Step(5);
        return parse;
    }

    [Fact]
    public void TheChatSendsAndReadsBackLegionAndGlobalMessagesAndCountsTheUnreadOnItsButton()
    {
        CreateLegion("device-1", "Wolves");
        Load_chat chat = OpenChat();
        Press("chat");
        // The chat opens on the legion tab, so this message goes to Wolves; DB2 then switches to
        // the global tab.
        Say("hello wolves");
        Assert.True(Shown("hello wolves"));
        Press("DB2");
        Say("hi all");
        Assert.True(Shown("hi all"));
        Assert.Contains("Wolves", Engine.Labels);
        // Read as device-2, the newest global row is the message device-1 just sent.
        Assert.Equal("hi all", Row(Meanwhile("device-2", p => p.getGlobalChat(0, "1")).globlalMessage, 0)["message_body"]);

        // Closed, the chat counts what came since on its button: a join request, in the legion chat and in the inbox.
        Press("backbutton");
        // Wolves, the first legion made on this server, has the id "1", as the inbox test also
        // reads it.
        Meanwhile("device-2", p => p.sendJoinRequest("1"));
        // The one request is counted twice, in the legion chat and in the inbox, so the button
        // shows 2.
        Assert.True(Engine.StepUntil(() => chat.ToolKitText.shown.Contains("2"), 400));
    }

    /// <summary>Taps the newest global message (a blank button over it, the newest drawn first), lets the tap's scroll settle, then taps REPORT (a yellow button under the label).</summary>
    static void Report()
    {
        // The mouse-down and the blank-label press together make the tap on the message.
        Engine.PressKey(KeyCode.Mouse0);
        Engine.Press("");
        Engine.Step(100);
        Press("yellow button");
    }

    /// <summary>
    /// The text goes into the JSON body as it stands, so the messages used keep to plain words
    /// without quotes.
    /// </summary>
    static void SayGlobal(string uid, string text) => Meanwhile(uid, p => p.setGlobalChat("{\"message_body\":\"" + text + "\"}"));

    /// <summary>
    /// True only when the global chat reply is a table whose newest row carries blockTimer; any
    /// other reply counts as not muted.
    /// </summary>
    static bool Muted(string uid) => Meanwhile(uid, p => p.getGlobalChat(1, "1")).globlalMessage is Hashtable t && Row(t, 0).ContainsKey("blockTimer");

    [Fact]
    public void TheChatReportsAPlayerOnceAndMutesThePlayerWhileTheServerSaysSo()
    {
        string two = Profile("device-2")["userId"].ToString();
        // device-1's profile is read last, so device-1 is the current player when the chat opens.
        string me = Profile("device-1")["userId"].ToString();
        OpenChat();
        Press("chat");
        Press("DB2");
        SayGlobal("device-2", "spam two");
        Assert.True(Shown("spam two"));
        Report();
        SayGlobal("device-3", "spam three");
        Assert.True(Shown("spam three"));
        Report();
        // The report of device-3 is accepted without a popup.
        Assert.True(NotificationScreenScript.instance == null);
        // The first player again: refused, though another was reported in between.
        SayGlobal("device-2", "spam again");
        Assert.True(Shown("spam again"));
        Report();
        // device-1 has reported device-2 before, so this report is refused even though device-3's
        // came in between.
        Assert.Contains("Player already reported by you.", UIToolkit.shownTexts);
        Press("CONTINUE");
        // The one report sent counts: two more mute that player.
        foreach (string reporter in new[] { "device-4", "device-5" })
            Meanwhile(reporter, p => p.reportUser(two, "spam two", "0"));
        Assert.True(Muted("device-2"));

        // Muted by the server, the player's global chat is closed and takes no message.
        foreach (string reporter in new[] { "device-2", "device-3", "device-4" })
            Meanwhile(reporter, p => p.reportUser(me, "hi", "0"));
        // Three reports against device-1 close its global chat.
        Assert.True(Shown("Chat Unavailable!"));
        Say("still here");
        Engine.Step(5);
        // The message typed after the chat closed was not posted: the newest global row is still
        // spam again.
        Assert.Equal("spam again", Row(Meanwhile("device-3", p => p.getGlobalChat(1, "1")).globlalMessage, 0)["message_body"]);
    }

    [Fact]
    public void TheInboxPaysAClaimedAwardAndAnswersJoinRequestsYesAndNo()
    {
        CreateLegion("device-1", "Wolves");
        foreach (string asker in new[] { "device-2", "device-3" })
            Meanwhile(asker, p => p.sendJoinRequest("1"));
        // The tournament's end, read by the chat's first request, awards the player (first of three) and his legion.
        GameServer.EndTournament();
        // The coin count is taken after the tournament ends and before the chat claims anything.
        int coins = GlobalScript.Coin;
        OpenChat();
        Press("chat");
        Press("DBinbox");
        Assert.True(Shown("Tournament: your legion's place 1."));
        // Newest first: the two awards (Claim, a yellow button), then the last request (NO, red) and the one before (YES, yellow).
        Press("yellow button");
        Press("yellow button");
        // The two claims together pay 1500 + 150 coins.
        Assert.Equal(coins + 1500 + 150, GlobalScript.Coin);
        // Red NO answers device-3's request, the newest; yellow YES answers device-2's.
        Press("Red Button");
        Press("yellow button");
        Engine.Step(5);
        Assert.Equal("1", Legion("device-2")["id"]);
        Assert.Equal("0", Legion("device-3")["id"]);
        // Both requests were answered, so the inbox is empty.
        Assert.Empty(As("device-1", p => p.getInBoxMessages(0)).inbox);
    }

    /// <summary>The player's saved profile: the name, the medals, and his figures counted up from first (battles, death blows, deaths, kills, captures, destroyed).</summary>
    static void SaveProfile(string uid, string name, int medals, int first)
    {
        // Reading the profile first makes uid the current player, so the save goes to that player.
        Profile(uid);
        AppPrefsNew.SetString("N", name);
        GlobalScript.totalMedals = medals;
        // Fixed at 2, which the player's own profile shows as Level 2.
        GlobalScript.expLevel = 2;
        GlobalScript.battles = first;
        GlobalScript.death_Blows = first + 1;
        GlobalScript.totalDeaths = first + 2;
        GlobalScript.totalKills = first + 3;
        GlobalScript.tanks_captured = first + 4;
        GlobalScript.tanks_destroyed = first + 5;
        ServerDataManage.instance.SaveProfileData();
        Engine.Step(5);
    }

    /// <summary>Each stat label of the profile screen with the figure shown beside it.</summary>
    static string Figures(PersonelProfile profile)
    {
        var texts = profile.textToolkit.shown;
        // Pairs each text holding a colon with the text after it: a label such as "BATTLES
        // PLAYED:" followed by "11" gives "BATTLES PLAYED 11".
        return string.Join(", ", texts.Select((t, i) => (t, i)).Where(p => p.t.Contains(":")).Select(p => p.t.Split(':')[0].Trim() + " " + texts[p.i + 1]));
    }

    /// <summary>
    /// Bob is saved with first at 11, so the six counts 11 to 16 appear under these six labels in
    /// the order SaveProfile assigns them.
    /// </summary>
    const string BobsFigures = "BATTLES PLAYED 11, BATTLES WON 12, DEATHS 13, OPPONENT KILLS 14, SQUAD KILLS 15, HEAD SHOTS 16";

    /// <summary>
    /// The loop checks that a label is present before comparing positions, so a missing label
    /// cannot pass as drawn first.
    /// </summary>
    static int At(string label) => Engine.Labels.IndexOf(label);

    [Fact]
    public void TheLeaderboardsTabsListTheServersRowsAndARowOpensItsProfileWhoseBackComesBack()
    {
        CreateLegion("device-1", "Wolves");
        CreateLegion("device-2", "Bears");
        SaveProfile("device-1", "Ann", 10, 1);
        SaveProfile("device-2", "Bob", 30, 11);
        Player("device-1");
        MenuScene.NewPlayer(0, 0);
        MenuScene.Load();
        Press("MULTIPLAYER");
        Press("Leaderboard.png");
        // The first tab is the one shown on opening, so it needs no press. After TOP PLAYERS, the
        // first ALL TIME press shows top legions and the second shows top players. Bob's 30 medals
        // beat Ann's 10 and his Bears lead Wolves, so each list must draw them first.
        foreach ((string tab, string title, string first, string second) in new[] { ("", "TOURNAMENT - TOP LEGIONS", "Bears", "Wolves"),
            ("TOP PLAYERS", "TOURNAMENT - TOP PLAYERS", "Bob", "Ann"), ("ALL TIME", "ALL TIME - TOP LEGIONS", "Bears", "Wolves"), ("ALL TIME", "ALL TIME - TOP PLAYERS", "Bob", "Ann") })
        {
            if (tab != "")
                Press(tab);
            Assert.True(Shown(title, 20), title);
            Assert.True(At(first) >= 0 && At(first) < At(second), title);
        }
        Engine.Step(12);
        myNewLeaderBoard board = UnityEngine.Object.FindObjectOfType<myNewLeaderBoard>();
        // The player's own place and medals, then each row's.
        Assert.Equal(new[] { "2", "10", "1", "30", "2", "10" }, board.textToolkit.shown.Where(t => t == "1" || t == "2" || t == "10" || t == "30"));

        // The first row, the best player: his profile; back, the same tab (the profile, closing, empties the list it was handed).
        Press("");
        Engine.Step(5);
        Assert.Equal(BobsFigures, Figures(UnityEngine.Object.FindObjectOfType<PersonelProfile>()));
        Press("BACK");
        Assert.Null(UnityEngine.Object.FindObjectOfType<PersonelProfile>());
        Assert.True(Shown("ALL TIME - TOP PLAYERS", 20));
        Press("ALL TIME");
        Press("");
        Engine.Step(5);
        // The first legion row opens Bears, shown with 30 medals, the same as its only member Bob.
        Assert.Contains("Bears   1/50   30", UIToolkit.shownTexts);
        Press("BACK");
        Assert.True(Shown("ALL TIME - TOP LEGIONS", 20));
        Assert.True(Shown("Bears", 20));

        // Back clears the screen's skin before its last OnGUI draws with it: the error Unity logs, logged.
        Engine.ThrowOnError = false;
        Press("Back button.png");
        Engine.ThrowOnError = true;
        Assert.Null(UnityEngine.Object.FindObjectOfType<myNewLeaderBoard>());
        // Leaving the leaderboard brings back the menu's EquippedGuns and keeps the chat instance.
        Assert.True(EquippedGuns.instance.isActiveAndEnabled);
        Assert.NotNull(Load_chat.instance);
    }

    [Fact]
    public void TheOwnRowUnderTheTournamentTabsShowsTheTournamentsMedalsAndUnderAllTimeTheWholeCount()
    {
        CreateLegion("device-1", "Wolves");
        // 30 medals are saved before the tournament ends and 35 after. So the tournament tabs
        // count 35 − 30 = 5 and the all-time tabs count 35.
        SaveProfile("device-1", "Ann", 30, 1);
        GameServer.EndTournament();
        SaveProfile("device-1", "Ann", 35, 1);
        MenuScene.NewPlayer(0, 0);
        MenuScene.Load();
        Press("MULTIPLAYER");
        Press("Leaderboard.png");
        myNewLeaderBoard board = UnityEngine.Object.FindObjectOfType<myNewLeaderBoard>();
        foreach ((string tab, string title, string medals, string other) in new[] { ("", "TOURNAMENT - TOP LEGIONS", "5", "35"),
            ("TOP PLAYERS", "TOURNAMENT - TOP PLAYERS", "5", "35"), ("ALL TIME", "ALL TIME - TOP LEGIONS", "35", "5"),
            ("ALL TIME", "ALL TIME - TOP PLAYERS", "35", "5"), ("TOP PLAYERS", "TOURNAMENT - TOP PLAYERS", "5", "35") })
        {
            if (tab != "")
                Press(tab);
            Assert.True(Shown(title, 20), title);
            Engine.Step(12);
            // The own row and the player's (or his legion's) row on the board.
            Assert.Equal(new[] { medals, medals }, board.textToolkit.shown.Where(t => t == medals || t == other));
        }
    }

    [Fact]
    public void TheLeaderboardOfflineShowsTheConnectionErrorWhoseOkQuitsAndBackLeaves()
    {
        // The server's address on this machine, with nothing listening there any more.
        string url = GameServer.Url;
        GameServer.Stop();
        // Points the client at an address where nothing answers; the variable is cleared again
        // later in the test.
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", url);
        MenuScene.NewPlayer(0, 0);
        MenuScene.Load();
        Press("MULTIPLAYER");
        Press("Leaderboard.png");
        Assert.True(Engine.StepUntil(() => UIToolkit.shownTexts.Contains("CONNECTION  ERROR!"), 50));
        Engine.Step(2);
        // The loading indicator is gone once the error is up; ok then logs Quit.
        Assert.True(LoaderIndicator.instance == null);
        Press("ok");
        Assert.Contains("Quit", Engine.Log);

        // Back clears the skin before the last OnGUI, as in the tabs test.
        Engine.ThrowOnError = false;
        Press("Back button.png");
        Engine.ThrowOnError = true;
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
        Assert.Null(UnityEngine.Object.FindObjectOfType<myNewLeaderBoard>());
        // Back still returns the menu with EquippedGuns showing.
        Assert.True(EquippedGuns.instance.isActiveAndEnabled);
    }

    [Fact]
    public void TheOwnProfileShowsTheServersFiguresAndInfoOpensTheLegion()
    {
        CreateLegion("device-1", "Wolves");
        SaveProfile("device-1", "Ann", 10, 1);
        MenuScene.NewPlayer(0, 0);
        MenuScene.Load();
        Press("MULTIPLAYER");
        Press("Profile.png");
        Assert.True(Shown("Ann", 20));
        // The name and the legion are drawn as labels.
        Assert.Contains("Wolves", Engine.Labels);
        PersonelProfile profile = UnityEngine.Object.FindObjectOfType<PersonelProfile>();
        // Level 2 comes from SaveProfile, and the counts 1 to 6 come from first at 1.
        Assert.Equal("Level 2, BATTLES PLAYED 1, BATTLES WON 2, DEATHS 3, OPPONENT KILLS 4, SQUAD KILLS 5, HEAD SHOTS 6", Figures(profile));
        Assert.Contains("10", profile.textToolkit.shown);
        Press("INFO");
        Engine.Step(5);
        Assert.Null(UnityEngine.Object.FindObjectOfType<PersonelProfile>());
        // INFO closes the profile and shows the legion's line, whose 10 medals are Ann's.
        Assert.Contains("Wolves   1/50   10", UIToolkit.shownTexts);
    }

    [Fact]
    public void EditNameSavesThePlayersOwnNameAndCancelKeepsItBothBackToTheProfile()
    {
        SaveProfile("device-1", "Ann", 10, 1);
        // editplatoonName is null after NewStart, so EditName edits the player's own name; cancel
        // brings back the profile still showing Ann.
        Open("EditName");
        Engine.Step();
        Press("DummyPlatooNameBtn");
        Type("Zed");
        Press("cancel");
        Assert.True(Shown("Ann", 20));
        Assert.Null(UnityEngine.Object.FindObjectOfType<EditName>());

        // Removing that profile screen means the Zed label below comes from one opened after the
        // save, and the server then reports the same name.
        UnityEngine.Object.Destroy(muNewProfile.personal);
        Open("EditName");
        Engine.Step();
        Press("DummyPlatooNameBtn");
        Type("Zed");
        Press("price");
        Assert.True(Shown("Zed", 20));
        Assert.Null(UnityEngine.Object.FindObjectOfType<EditName>());
        Assert.Equal("Zed", Profile("device-1")["name"]);
    }

    [Fact]
    public void TheAchievementsWindowTakesTheMenusTouchesUntilItsCrossClosesIt()
    {
        MenuScene.NewPlayer(0, 0);
        MenuScene.Load();
        GameObject go = new GameObject("Achievements");
        // Built inactive and activated only after its three toolkits are set, so it sees them when
        // it starts.
        go.SetActive(false);
        AchievementLanlerio window = go.AddComponent<AchievementLanlerio>();
        window.Toolkit1 = Child(go, "Toolkit1").AddComponent<UIToolkit>();
        window.Toolkit2 = Child(go, "Toolkit2").AddComponent<UIToolkit>();
        window.textToolkit = Child(go, "TextToolkit").AddComponent<UIToolkit>();
        go.SetActive(true);
        Engine.Step(2);
        Assert.Contains("ACHIEVEMENT", UIToolkit.shownTexts);
        Assert.Contains("Rain of Arrows", UIToolkit.shownTexts);
        Press("MULTIPLAYER");
        // While the window is up, the MULTIPLAYER press leaves EquippedGuns inactive.
        Assert.False(EquippedGuns.instance.isActiveAndEnabled);

        Press("crossButton");
        Assert.Null(UnityEngine.Object.FindObjectOfType<AchievementLanlerio>());
        Press("MULTIPLAYER");
        // After the cross closes the window, the same press shows EquippedGuns.
        Assert.True(EquippedGuns.instance.isActiveAndEnabled);
    }
}
