// PvP activities against the server stand-in, from the boot on: battlefields, the fight info, the
// climbing tower, the sky ladder, the hero challenge and the escort.
using System;
using System.Linq;
using Xunit;

public class PvpTests : IDisposable
{
    GameServer.Server server;

    // connect: the player (level 30) and more before entering scene _scene; answers: by message key
    void Start(int _scene, string connect, string answers, string player = "")
    {
        server = Game.StartWithServer(@"{ ""connect"": [ { ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""level"": 30, ""hp"": 100" + player
            + @" } }, " + connect + @" { ""pt_req_load_scene_b104"": { ""scene"": " + _scene + @" } } ], ""answers"": { " + answers + " } }");
        Game.Until(() => UIConsole.Find("UIRoot/Map") != null);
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

    static bool Shows(string path)
    {
        return UIConsole.Find("UIRoot/" + path) != null;
    }

    static MessageST Message()
    {
        return GameCenter.messageMng.messageList.Last();
    }

    [Fact]
    public void BattlefieldListsEntriesMatchesAndCancels()
    {
        Start(2, "", @"""pt_action_d002:1760"": [ { ""pt_battle_times_d2b3"": { ""battles"": [ { ""id"": 1, ""times"": 1, ""state"": 1 }, { ""id"": 2, ""state"": 1 } ] } } ],
            ""pt_action_int_d003:1761"": [ { ""pt_start_match_d217"": { ""sort"": 2, ""id"": 1 } } ],
            ""pt_action_two_int_d012:21"": [ { ""pt_stop_match_d215"": { ""sort"": 2, ""id"": 1 } } ]");
        Game.Do("click UIRoot/Map/buttons/battleBtn");
        Game.Until(() => Shows("Battlefield_wnd/grid/Single_battle(Clone)#2"));
        Assert.Equal("2/3", Text("Battlefield_wnd/grid/Single_battle(Clone)#1/times"));
        Assert.True(Shows("Battlefield_wnd/maps/mapOne") && Shows("Battlefield_wnd/legend/resource") && Shows("Battlefield_wnd/team"));
        Assert.Contains("Iron", Text("Battlefield_wnd/items/ItemUI(Clone)/name"));

        Game.Do("click UIRoot/Battlefield_wnd/grid/Single_battle(Clone)#2");
        Assert.True(Shows("Battlefield_wnd/maps/mapTwo") && !Shows("Battlefield_wnd/maps/mapOne") && !Shows("Battlefield_wnd/team"));
        Game.Do("click UIRoot/Battlefield_wnd/single");
        Assert.Equal(13, Message().messID);

        Game.Do("click UIRoot/Battlefield_wnd/grid/Single_battle(Clone)#1");
        Game.Do("click UIRoot/Battlefield_wnd/single");
        Game.Until(() => Shows("Battlefield_wnd/cancel"));
        Assert.True(Game.Received(server, "pt_action_int_d003", "\"action\":1761", "\"data\":1") && !Shows("Battlefield_wnd/single"));
        Game.Do("click UIRoot/Battlefield_wnd/cancel");
        Game.Until(() => Shows("Battlefield_wnd/single"));
        Assert.True(Game.Received(server, "pt_action_two_int_d012", "\"action\":21", "\"data_One\":2", "\"data_Two\":1"));
    }

    [Fact]
    public void FightInfoShowsTheReportAndTimeAndQuitsOnConfirm()
    {
        Start(301, @"{ ""pt_battle_report_d2b1"": { ""sort"": 1, ""camp_two"": 80, ""camp_three"": 120 } }, { ""pt_copy_exist_time_d223"": { ""time_len"": 300 } },", "");
        Game.Until(() => Shows("Battle_stateWnd/resource/time"));
        Assert.Equal(new[] { "[b]120", "[b]80", "00:05:00" }, new[] { Text("Battle_stateWnd/resource/sun"), Text("Battle_stateWnd/resource/dawn"), Text("Battle_stateWnd/resource/time") });
        Game.Do("click UIRoot/Battle_stateWnd/quit");
        Assert.Equal(273, Message().messID);
        Game.Do("click UIRoot/MessgeUI/ok");
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":17"));
    }
}
