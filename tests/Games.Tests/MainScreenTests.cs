// The main screen and the little map from the boot on against the server stand-in: what they show,
// the requests they send, their buttons, a function the task line opens, and the console's open
// command and the message window.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainScreenTests : IDisposable
{
    GameServer.Server server;

    // Kai, level 1 with 50 of 100 exp, enters the town (scene 1) at (10, 20); the main task is at step 1
    void Start(string answers = "{}")
    {
        // Exp 50 of 100 shows as 50.00%. The scene load puts Kai at x 10, z 20, which the map
        // shows as (10,20).
        server = Game.StartWithServer(@"{ ""connect"": [
            { ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""level"": 1, ""exp"": 50 } },
            { ""pt_task_list_d013"": { ""tasks"": [ { ""taskid"": 1, ""taskstep"": 1, ""state"": 1, ""progress"": [ 0 ] } ] } },
            { ""pt_req_load_scene_b104"": { ""scene"": 1, ""x"": 10, ""y"": 0, ""z"": 20 } } ], ""answers"": " + answers + " }");
        // Starting is done only when both the main fight window and the little map are open.
        Game.Until(() => GameCenter.uIMng.GetGui<MainFightWnd>() != null && GameCenter.uIMng.GetGui<LittleMapWnd>() != null);
    }

    public void Dispose()
    {
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    static string Text(string path)
    {
        return UIConsole.Find("UIRoot/" + path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void EnteringOpensTheMainScreenAndLittleMapWhichShowThePlaceExpAndLine()
    {
        Start(@"{ ""pt_action_d002:1726"": [ { ""pt_line_info_b10e"": { ""line"": 2 } } ] }");
        Assert.Equal(new[] { "[b]Town", "[b](10,20)", "50.00%" }, new[] { Text("Map/place"), Text("Map/pos"), Text("Main_zhandou/exp/label") });
        Game.Until(() => Text("Map/line") == "[b]2");
        // Entering sends actions 1228 and 1214, and action 65 with data 2.
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":1228") && Game.Received(server, "pt_action_d002", "\"action\":1214")
            && Game.Received(server, "pt_action_int_d003", "\"action\":65,\"data\":2"));

        // Setting exp to 75 of 100 moves the label to 75.00% and the bar to 0.75.
        GameCenter.mainPlayerMng.MainPlayerInfo.ChangeValue(new st.net.NetBase.property { sort = 2, type = (uint)ActorBaseTag.Exp, data = 75 });
        Assert.Equal("75.00%", Text("Main_zhandou/exp/label"));
        // The bar is compared to three decimals.
        Assert.Equal(0.75f, GameCenter.uIMng.GetGui<MainFightWnd>().ExpProgess.value, 3);
    }

    [Fact]
    public void ButtonsOpenTheirWindowsAndATaskUpdateOpensTheBagWithItsAnnouncement()
    {
        // Committing task 1 is answered with the task at step 2, which opens the bag function.
        Start(@"{ ""pt_finish_task_d016"": [ { ""pt_update_task_d014"": { ""tasks"": [ { ""taskid"": 1, ""taskstep"": 2, ""state"": 1, ""progress"": [ 0 ] } ] } } ] }");
        string announced = "";
        // Gathers every announced function id into one string, so the wait can look for 2, the
        // bag's id.
        GameCenter.mainPlayerMng.DoOpenFun += id => announced += id;
        // Before the task, show lists the bag button as disabled.
        Assert.Contains("bagBtn (disabled)", Game.Do("show"));
        Assert.False(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Bag));

        GameCenter.taskMng.C2S_ReqCommitTask(1, 1);
        Game.Until(() => announced.Contains("2"));
        // the role row (position 0) finished at once; the bag row shows its icon and text, then ends and starts its guide
        Assert.True(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Bag));
        Assert.Equal(new[] { "bag", "The bag is open" }, new[] { UIConsole.Find("UIRoot/Main_zhandou/sysFun/pos/icon").GetComponent<UISprite>().spriteName, Text("Main_zhandou/sysFun/title/name") });
        // SysFunOpenID holds 2 while the bag row plays and falls to 0 when it ends, which removes
        // the row and starts guide 5.
        Assert.Equal(2, GameCenter.mainPlayerMng.SysFunOpenID);
        Game.Until(() => GameCenter.mainPlayerMng.SysFunOpenID == 0);
        Assert.Null(UIConsole.Find("UIRoot/Main_zhandou/sysFun"));
        Assert.Equal(5, GameCenter.newbieGuideMng.CurGuildInstanceID);

        // Only the bagBtn line of the show output is checked, since other buttons may still be
        // disabled.
        Assert.DoesNotContain("(disabled)", Game.Do("show").Split('\n').First(l => l.Contains("bagBtn")));
        Game.Do("click UIRoot/Main_zhandou/bagBtn");
        Assert.Equal(GUIType.BACKPACK, GameCenter.uIMng.CurOpenType);
        Game.Do("click UIRoot/Map/buttons/friendBtn");
        Assert.NotNull(GameCenter.uIMng.GetGui<MyFriendsWnd>());
        Game.Do("click UIRoot/Map/buttons/rankBtn");
        Assert.Equal(GUIType.RANKING, GameCenter.uIMng.CurOpenType);
    }

    [Fact]
    public void AMessageWithCallbacksShowsItsTextAndItsButtonsRunThem()
    {
        // No server is started, since the message is added on the client alone.
        Game.Start();
        string answered = "";
        GameCenter.messageMng.AddClientMsg(12, a => answered += "ok", a => answered += "no");
        // Without arguments, {0} is left in the text as it is.
        Assert.Equal("Not enough {0}", Text("MessgeUI/content"));
        Game.Do("click UIRoot/MessgeUI/ok");
        Assert.Null(UIConsole.Find("UIRoot/MessgeUI"));
        GameCenter.messageMng.AddClientMsg(12, new[] { "gold" }, a => answered += "ok", a => answered += "no");
        Assert.Equal("Not enough gold", Text("MessgeUI/content"));
        Game.Do("click UIRoot/MessgeUI/cancel");
        // Each button ran its own callback once, ok first and then cancel.
        Assert.Equal("okno", answered);
    }
}
