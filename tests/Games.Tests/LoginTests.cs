// The start and the login flow against the server stand-in (login.json), in process on free
// ports, from the boot on; frames run until the answers of the web service and the game server
// have come in.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class LoginTests : IDisposable
{
    GameServer.Server server;

    // Boots with login.json (changed by edit) until the login window shows a server. Windows of an
    // earlier boot were destroyed without closing: their handlers on the managers are dropped.
    void Start(Action<JsonNode> edit = null, [CallerFilePath] string me = "")
    {
        // CallerFilePath gives this source file's path, so login.json is read from beside it
        // whatever the working directory. The edit changes the parsed script before it is
        // serialized for the server.
        JsonNode script = JsonNode.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(me), "login.json")));
        if (edit != null) edit(script);
        server = new GameServer.Server();
        // Ports 0 and 0 let the server take free ports, and the web address is then built from the
        // HTTP port it got.
        server.Start(script.ToJsonString(), 0, 0);
        WWW.WebAddress = "http://127.0.0.1:" + server.HttpPort;
        // OnConnectStateChange is a private static field, so handlers from an earlier boot's
        // windows stay on it across tests; setting it to null by reflection drops them.
        typeof(GameCenter).GetField("OnConnectStateChange", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        // The managers outlive a boot, so their list and notice events are cleared too; before the
        // first boot they are still null.
        if (GameCenter.loginMng != null) GameCenter.loginMng.OnServerListEvent = null;
        if (GameCenter.loginNoticeMng != null) GameCenter.loginNoticeMng.OnNoticeUpdateEvent = null;
        Game.Start();
        // Text returns null until the label exists, so the wait also covers the window still being
        // built.
        Game.Until(() => !string.IsNullOrEmpty(Text("LoginWnd/platform/choiceBtn/server")));
    }

    public void Dispose()
    {
        NetMsgMng.Close();
        server.Stop();
    }

    static string Text(string path)
    {
        GameObject go = UIConsole.Find("UIRoot/" + path);
        // Null when the object is missing, so Until can poll for a label that is not there yet.
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    static string LastMessage()
    {
        // The newest message's text, or null before any message.
        return GameCenter.messageMng.messageList.Count == 0 ? null : GameCenter.messageMng.messageList.Last().text;
    }

    bool Got(string line)
    {
        // Matches by prefix against the server's log, which holds both web requests and received
        // game messages.
        return server.Lines.Any(l => l.StartsWith(line));
    }

    void LoginToCreate()
    {
        Game.Do("click UIRoot/LoginWnd/platform/loginBtn");
        // Login runs through the white list and the game server and ends when the create window
        // opens.
        Game.Until(() => GameCenter.uIMng.GetGui<CreateCharWnd>() != null);
    }

    [Fact]
    public void ServerListShowsTheServerPagesSwitchAndChoosingSetsIt()
    {
        Start();
        // The script's default choice is Second, shown with its Full status.
        Assert.Equal("[b]Second", Text("LoginWnd/platform/choiceBtn/server"));
        Assert.Equal("[b](Full)", Text("LoginWnd/platform/choiceBtn/status"));

        Game.Do("click UIRoot/LoginWnd/platform/choiceBtn");
        Game.Until(() => UIConsole.Find("UIRoot/LoginWnd/choice") != null);
        // Opening the choice asks the web service for page 2 first.
        Assert.True(Got("web /rpc/handle?Act=ServerList&GameID=14&Page=2"));
        LoginWnd wnd = GameCenter.uIMng.GetGui<LoginWnd>();
        ServerPageItem[] pages = wnd.pageFather.GetComponentsInChildren<ServerPageItem>();
        // Pages are listed highest first, and the first page's toggle is on.
        Assert.Equal(new[] { "2", "1" }, pages.Select(p => p.pageLab.text));
        Assert.True(pages[0].GetComponent<UIToggle>().value);
        // The page item is clicked through SendMessage to its OnClick.
        pages[1].SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        Game.Until(() => Got("web /rpc/handle?Act=ServerList&GameID=14&Page=1"));

        Assert.Equal("First", wnd.serverFather.GetComponentsInChildren<ServerChoiceItem>()[0].nameLab.text);
        Game.Do("click UIRoot/LoginWnd/choice/servers/ServerChoiceItem(Clone)#1");
        // Choosing a server sets its name and status and closes the choice.
        Assert.Equal("[b]First", Text("LoginWnd/platform/choiceBtn/server"));
        Assert.Equal("[b](Idle)", Text("LoginWnd/platform/choiceBtn/status"));
        Assert.Null(UIConsole.Find("UIRoot/LoginWnd/choice"));
        Game.Do("click UIRoot/LoginWnd/platform/choiceBtn");
        Game.Until(() => UIConsole.Find("UIRoot/LoginWnd/choice/servers/ServerChoiceItem(Clone)#2") != null);
        Game.Do("click UIRoot/LoginWnd/choice/servers/ServerChoiceItem(Clone)#2");
        Assert.Equal("[b]Second", Text("LoginWnd/platform/choiceBtn/server"));
    }

    [Fact]
    public void LoginAsksTheWhiteListThenConnectsAndLogsIn()
    {
        Start();
        Game.Do("type UIRoot/LoginWnd/dev/name tester");
        Game.Do("type UIRoot/LoginWnd/dev/password secret");
        LoginToCreate();
        Assert.True(Got("web /rpc/handle?Act=WhiteList&SourceID=0&"));
        // The web request names server 2, and the game login then sends the typed account and
        // password with server_id 2.
        Assert.Contains(server.Lines, l => l.Contains("&SvrID=2&"));
        Assert.Contains("recv pt_login_a101 {\"acc_name\":\"tester\",\"password\":\"secret\",\"server_id\":2}", server.Lines);
        Assert.IsType<CharacterCreateStage>(GameCenter.curGameStage);
    }

    [Fact]
    public void RefusedWhiteListShowsItsCodeAndDoesNotConnect()
    {
        // The white list answers state -5; the client reports it as code 1005 and stays at login.
        Start(s => s["web"]["WhiteList"] = JsonNode.Parse("{\"state\":-5}"));
        Game.Do("click UIRoot/LoginWnd/platform/loginBtn");
        Game.Until(() => LastMessage() != null);
        Assert.Equal("Login refused (code 1005)", LastMessage());
        // Ten frames give a connect time to happen, and the server logs none.
        Game.Frames(10);
        Assert.DoesNotContain("connected", server.Lines);
        Assert.IsType<LoginStage>(GameCenter.curGameStage);
    }

    [Fact]
    public void LoginNoticeOpensWithItsLineBreaksAndCloses()
    {
        Start();
        Game.Until(() => GameCenter.uIMng.GetGui<LoginNoticeWnd>() != null);
        // The notice's line break is kept in the label.
        Assert.Equal("Welcome\nServers restart at six", Text("PublicMsgBox/content"));
        Game.Do("click UIRoot/PublicMsgBox/close");
        Assert.Null(GameCenter.uIMng.GetGui<LoginNoticeWnd>());
        Assert.NotNull(GameCenter.uIMng.GetGui<LoginWnd>());
    }

    [Fact]
    public void CreateCharacterChecksTheNameAndSendsClassNameAndCamp()
    {
        Start();
        LoginToCreate();
        CreateCharWnd wnd = GameCenter.uIMng.GetGui<CreateCharWnd>();
        Assert.True(wnd.createManBtn.GetComponent<UIToggle>().value);
        // With the man toggle on, the suggested name joins a first part to a male name.
        Assert.Matches("^(Swift|Bold|Calm|Bright)(Arden|Brann|Corin|Dorian)$", wnd.newNameField.value);
        Assert.True(wnd.campRed.GetComponent<UIToggle>().value);
        Assert.Equal("Red camp: riders of the high plains", Text("CreatePlayerWnd/camps/des"));
        Assert.NotNull(UIConsole.Find("UIRoot/CreatePlayerWnd/camps/award/red"));
        Assert.Null(UIConsole.Find("UIRoot/CreatePlayerWnd/camps/award/blue"));

        // The other class switches the suggestion to the female names.
        Game.Do("click UIRoot/CreatePlayerWnd/classes/other");
        Assert.Matches("^(Swift|Bold|Calm|Bright)(Lina|Mira|Nessa|Oriel)$", wnd.newNameField.value);
        Assert.False(wnd.createManBtn.GetComponent<UIToggle>().value);
        Game.Do("click UIRoot/CreatePlayerWnd/camps/blue");
        Assert.Equal("Blue camp: guards of the river lands", Text("CreatePlayerWnd/camps/des"));
        // The blue camp has no award panel at all.
        Assert.Null(UIConsole.Find("UIRoot/CreatePlayerWnd/camps/award"));

        // Typing nothing leaves an empty name, which the client refuses before any request.
        Game.Do("type UIRoot/CreatePlayerWnd/name");
        Game.Do("click UIRoot/CreatePlayerWnd/enter");
        Assert.Equal("Please enter a name", LastMessage());
        Game.Do("type UIRoot/CreatePlayerWnd/name Admin7");
        Game.Do("click UIRoot/CreatePlayerWnd/enter");
        // Admin7 is refused by the client's own name check.
        Assert.Equal("This name cannot be used", LastMessage());
        Game.Do("type UIRoot/CreatePlayerWnd/name Hero7");
        Game.Do("click UIRoot/CreatePlayerWnd/enter");
        Game.Until(() => Got("recv pt_create_usr_a103"));
        // Exactly one create went out, for Hero7 with class 9 and camp 2.
        Assert.Equal(new[] { "recv pt_create_usr_a103 {\"prof\":9,\"name\":\"Hero7\",\"camp\":2}" }, server.Lines.Where(l => l.StartsWith("recv pt_create_usr_a103")));
    }

    [Fact]
    public void QueuePositionShowsIsAskedAgainAndCancelGoesBack()
    {
        Start();
        LoginToCreate();
        Game.Do("type UIRoot/CreatePlayerWnd/name Hero7");
        Game.Do("click UIRoot/CreatePlayerWnd/enter");
        // Creating puts the player in a queue: position 12 comes after a queue request for uid 77,
        // and 5 comes after the index is asked again.
        Game.Until(() => Text("CreatePlayerWnd/queue/pos") == "12");
        Assert.Contains("recv pt_req_queue_a10b {\"uid\":77}", server.Lines);
        Game.Until(() => Text("CreatePlayerWnd/queue/pos") == "5");
        Assert.True(Got("recv pt_req_queue_index_a10c"));

        Game.Do("click UIRoot/CreatePlayerWnd/queue/cancel");
        Game.Until(() => Got("recv pt_exit_queue_a10e"));
        // Two frames let the stage change after the exit has been received.
        Game.Frames(2);
        Assert.IsType<CharacterSelectStage>(GameCenter.curGameStage);
        Assert.Null(GameCenter.uIMng.GetGui<CreateCharWnd>());
    }
}
