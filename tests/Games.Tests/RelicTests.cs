// Relics, the treasure hunt and the artifact forge against the server stand-in, from the boot on.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RelicTests : IDisposable
{
    GameServer.Server server;

    public void Dispose()
    {
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    // the player (class 3, 12 diamonds in all) enters scene 1 at (10, 0, 20)
    void Enter(string answers)
    {
        server = Game.StartWithServer(@"{ ""connect"": [
            { ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""level"": 1, ""coin"": 100, ""diamond"": 5, ""bind_diamond"": 7 } },
            { ""pt_req_load_scene_b104"": { ""scene"": 1, ""x"": 10, ""y"": 0, ""z"": 20 } } ], ""answers"": " + answers + " }");
        Game.Until(() => GameCenter.curGameStage is CityStage && GameCenter.curMainPlayer != null);
    }

    static string Text(string path)
    {
        return UIConsole.Find("UIRoot/" + path).GetComponent<UILabel>().text;
    }

    static bool Shown(string path)
    {
        GameObject go = UIConsole.Find("UIRoot/" + path);
        return go != null && go.activeInHierarchy;
    }

    static string Hunt(int id, int time, int tries, int succeed)
    {
        return @"[ { ""pt_archaeology_d130"": { ""archaeology_id"": " + id + @", ""archaeology_time"": " + time + @", ""add_rewards_time"": " + tries
            + @", ""add_rewards_succeed"": " + succeed + @", ""refresh_time"": 1 } } ]";
    }

    void Click(string path, int action)
    {
        Game.Do("click UIRoot/" + path);
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":" + action));
    }

    [Fact]
    public void TreasureHuntShowsThePointRaisesTheMultipleHiresReloadsAndDigsForTheChest()
    {
        Enter(@"{ ""pt_action_d002:1460"": " + Hunt(1, 2, 0, 0) + @", ""pt_action_d002:1465"": " + Hunt(1, 2, 1, 1)
            + @", ""pt_action_d002:1461"": " + Hunt(1, 10, 1, 1) + @", ""pt_action_d002:1462"": " + Hunt(2, 3, 0, 0)
            + @", ""pt_action_d002:1464"": [ { ""pt_archaeology_reward_d131"": { ""draw_item_list"": [ { ""draw_item_type"": 2001, ""draw_item_num"": 4 } ] } } ] }");
        Game.Until(() => GameCenter.searchTreasureMng.curAdventureInfo != null);
        Game.Do("open SEARCHTREASURE");
        string wnd = "Archaeology/have/";
        // the class-3 rewards: iron for all, the great sword for class 3 only
        Assert.Equal(new[] { "[b]2/10", "[b]Old well", "[b]Grave robber", "5", "[ffffff]Iron", "[4fb4ff]Great sword", "[b]1/3", "[b]10", "1", "2", "50%", "10" },
            new[] { Text("Archaeology/num"), Text(wnd + "point"), Text(wnd + "enemy"), Text(wnd + "items/item1/count"), Text(wnd + "items/item1/name"),
                Text(wnd + "items/item2/name"), Text("Archaeology/times"), Text("Archaeology/cost"), Text(wnd + "multiple/cur"),
                Text(wnd + "multiple/next"), Text(wnd + "multiple/rate/value"), Text(wnd + "multiple/btn/fee") });
        Assert.False(Shown(wnd + "items/item3") || Shown(wnd + "hire") || Shown("Archaeology/none"));

        // the multiple rises to 2 (shown on the effect); the next step costs 40 of the 12 diamonds
        Click(wnd + "multiple/btn", 1465);
        Game.Until(() => Text(wnd + "multiple/cur") == "2");
        Assert.True(Shown(wnd + "multiple/show") && Shown(wnd + "hire") && !Shown(wnd + "go"));
        Assert.Equal("2", Text(wnd + "multiple/show/value"));
        Game.Do("click UIRoot/" + wnd + "multiple/btn");
        Assert.Equal(137, GameCenter.messageMng.messageList.Last().messID);

        // hiring ends today's hunts; reload (10 diamonds) and refresh (10) go to the server
        Click(wnd + "hire", 1461);
        Game.Until(() => Shown("Archaeology/none"));
        Click("Archaeology/refresh", 1463);
        Click("Archaeology/none/reload", 1462);
        Game.Until(() => Shown(wnd + "go") && Text(wnd + "point") == "[b]Broken tower");

        // going walks to (14, 0, 20); arriving opens the dig, whose bar ends in the claim
        List<EquipmentInfo> chest = null;
        GameCenter.searchTreasureMng.GetChestEvent = l => chest = l;
        Game.Do("click UIRoot/" + wnd + "go");
        Game.Until(() => Shown("Dig_hole"));
        Assert.Equal(new Vector3(14, 0, 20), GameCenter.curMainPlayer.transform.position);
        Game.Do("click UIRoot/Dig_hole/dig");
        Assert.True(Shown("Dig_hole/slider"));
        Game.Until(() => chest != null);
        Assert.True(Game.Received(server, "pt_action_d002", "\"action\":1464"));
        Assert.Equal(new object[] { 2001, 4 }, new object[] { chest[0].EID, chest[0].StackCurCount });
        Assert.False(Shown("Dig_hole"));
    }
}
