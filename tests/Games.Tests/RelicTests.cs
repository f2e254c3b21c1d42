// Relics, the treasure hunt and the artifact forge against the server stand-in, from the boot on.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RelicTests : IDisposable
{
    /// <summary>
    /// Set by Enter. It stays null in tests that only call Game.Start, which is why Dispose checks
    /// it before stopping.
    /// </summary>
    GameServer.Server server;

    public void Dispose()
    {
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    // the player (class 3, 100 gold, 12 diamonds in all) enters scene 1 at (10, 0, 20), with the bag's items if given
    void Enter(int level, string answers, string bag = "")
    {
        // The level and the bag are spliced raw into the JSON, so the bag must be a
        // comma-separated list of item objects, or empty. The "connect" messages give the player,
        // the bag and the scene load. "answers" holds the replies, keyed by message name and
        // action number, so "pt_action_d002:4" answers action 4. The diamonds are 5 plain plus 7
        // bound.
        server = Game.StartWithServer(@"{ ""connect"": [
            { ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""level"": " + level + @", ""coin"": 100, ""diamond"": 5, ""bind_diamond"": 7 } },
            { ""pt_item_info_d007"": { ""item_list"": [ " + bag + @" ] } }, { ""pt_req_load_scene_b104"": { ""scene"": 1, ""x"": 10, ""y"": 0, ""z"": 20 } } ], ""answers"": " + answers + " }");
        // The windows opened next read the city stage and the main player, so nothing may be
        // clicked before both exist.
        Game.Until(() => GameCenter.curGameStage is CityStage && GameCenter.curMainPlayer != null);
    }

    /// <summary>
    /// The text keeps its NGUI markup, such as [b] and colour tags, so every expected value carries
    /// that markup too.
    /// </summary>
    static string Text(string path)
    {
        return UIConsole.Find("UIRoot/" + path).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// Uses activeInHierarchy, so an object whose parent is inactive counts as hidden, and a
    /// missing object counts as hidden rather than throwing.
    /// </summary>
    static bool Shown(string path)
    {
        GameObject go = UIConsole.Find("UIRoot/" + path);
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Builds a one-message answer list. refresh_time is fixed at 1 for every hunt state these
    /// tests need.
    /// </summary>
    static string Hunt(int id, int time, int tries, int succeed)
    {
        return @"[ { ""pt_archaeology_d130"": { ""archaeology_id"": " + id + @", ""archaeology_time"": " + time + @", ""add_rewards_time"": " + tries
            + @", ""add_rewards_succeed"": " + succeed + @", ""refresh_time"": 1 } } ]";
    }

    /// <summary>
    /// A negative data means a plain action, awaited as pt_action_d002. Any other value is awaited
    /// as pt_action_int_d003. The commas after the values keep a prefix from matching: Click(x, 5,
    /// 2) waits for "action":5, and "data":2, so an action 56 or a data 20 would not match.
    /// </summary>
    void Click(string path, int action, int data = -1)
    {
        Game.Do("click UIRoot/" + path);
        Game.Until(() => data < 0 ? Game.Received(server, "pt_action_d002", "\"action\":" + action)
            : Game.Received(server, "pt_action_int_d003", "\"action\":" + action + ",", "\"data\":" + data + ","));
    }

    /// <summary>
    /// One relic_info object, meant to go inside a relic_list array.
    /// </summary>
    static string Relic(int id, int lev, int debris)
    {
        return "{ \"relic_id\": " + id + ", \"lev\": " + lev + ", \"debris\": " + debris + " }";
    }

    [Fact]
    public void RelicsShowTheirStateAndTheSwordAndSendGetLevelActivateAndRepair()
    {
        // Action 4 answers with three relics and action 1327 with the sword at level 1. Action 5
        // with data 2, the chalice being got, answers with the chalice alone at level 1.
        Enter(30, @"{ ""pt_action_d002:4"": [ { ""pt_relic_list_d1c0"": { ""act_id"": 1, ""relic_list"": [ " + Relic(1, 2, 8) + ", " + Relic(2, 0, 10) + ", " + Relic(3, 0, 3) + @" ] } } ],
            ""pt_action_d002:1327"": [ { ""pt_glory_sword_d1c1"": { ""lev"": 1 } } ],
            ""pt_action_int_d003:5"": [ { ""pt_relic_list_d1c0"": { ""act_id"": 1, ""relic_list"": [ " + Relic(2, 1, 0) + " ] } } ] }");
        // Both the relic list and the sword level must have arrived before the window opens,
        // because it reads them when it opens.
        Game.Until(() => GameCenter.relicMng.AllCount == 3 && GameCenter.relicMng.RubbishSwordLev == 1);
        Game.Do("open ANCIENTRELIC");
        // r followed by a number addresses the relic slot of that number: 1 is the crown, 2 the
        // chalice, 3 the mirror.
        string wnd = "Ancient_legacy_ui (Texture)/", r = wnd + "relics/relic";
        // the owned crown is active and can level (8 of 8 debris); the chalice can be got; the mirror is gray
        Assert.Equal(new object[] { "[b]Lv.2", "[b]10/10", "[b]3/10", true, true, false, true, false, UISpriteEx.ColorGray.Gray, "[b]1/3", "[b]Gold found +10%" },
            new object[] { Text(r + "1/num"), Text(r + "2/num"), Text(r + "3/num"), Shown(r + "1/redPoint"), Shown(r + "2/redPoint"), Shown(r + "3/redPoint"),
                Shown(r + "1/active"), Shown(r + "2/active"), UIConsole.Find("UIRoot/" + r + "3/pic").GetComponent<UISpriteEx>().IsGray,
                Text(wnd + "allCount"), Text(wnd + "activeEffect") });
        // totals of the owned crown at level 2: power 100 * 2, HP 50 + 10; the sword at level 1: power 30 + the crown's 10
        Game.Do("click UIRoot/" + wnd + "relicBtn");
        // relicBtn brings up the relic totals and propBtn the sword's properties. Both panels are
        // read by the one assertion below.
        Game.Do("click UIRoot/" + wnd + "sword/propBtn");
        Assert.Equal(new[] { "200", "[b]HP", "[b]60", "[b]1", "[b]20", "[b]40", "Sword stone", "[b][ff0000]0/2", "+40 \n+10 \n", "HP\nIntellect\n", "HP+7" },
            new[] { Text(wnd + "relicAttach/value"), Text(wnd + "relicAttach/grid/Ancient_Att(Clone)/name"), Text(wnd + "relicAttach/grid/Ancient_Att(Clone)/value"),
                Text(wnd + "sword/lev"), Text(wnd + "sword/cost"), Text(wnd + "sword/value"), Text(wnd + "sword/itemName"), Text(wnd + "sword/itemNum"),
                Text(wnd + "swordAttach/values"), Text(wnd + "swordAttach/names"), Text(wnd + "swordAttach/grid/Single_shuxing(Clone)/prop") });
        // The bag holds none of the 2 sword stones needed, so the sword's red point stays off.
        Assert.False(Shown(wnd + "sword/upBtn/redPoint"));
        // With too few stones, the click only posts a local message. No action goes out.
        Game.Do("click UIRoot/" + wnd + "sword/upBtn");
        Assert.Equal("Not enough Sword stone", GameCenter.messageMng.messageList.Last().text);

        // the chalice's popup shows its first skill; sure asks for it, and getting it closes the popup
        Game.Do("click UIRoot/" + r + "2");
        Assert.Equal(new[] { "[b]Chalice", "[b]Heals 1% a second" }, new[] { Text(wnd + "getNewRelic/name"), Text(wnd + "getNewRelic/skill") });
        // Sends action 5 with data 2, the chalice's id.
        Click(wnd + "getNewRelic/sure", 5, 2);
        // The server's reply lifts slot 2 to level 1. That same update is what closes the popup.
        Game.Until(() => !Shown(wnd + "getNewRelic") && Text(r + "2/num") == "[b]Lv.1");

        // the crown opens its level-up window: level up, cancel its active skill, and repair (step 1: 2 debris, 50 gold, to 10%)
        Game.Do("click UIRoot/" + r + "1");
        string up = "Relic (Texture)/";
        Assert.Equal(new[] { "Crown", "2", "[b]8/8", "[b]Gold found +10%", "[b]HP", "[b]60", "[b]70" }, new[] { Text(up + "name"), Text(up + "up/lv"), Text(up + "up/num"),
            Text(up + "skill"), Text(up + "props/Relic_OpenProp(Clone)/name"), Text(up + "props/Relic_OpenProp(Clone)/value"), Text(up + "props/Relic_OpenProp(Clone)/next") });
        // Level-up, active-skill and repair each send their own action with the crown's id 1 as
        // data: 6, 8 and 86 below.
        Click(up + "up/upBtn", 6, 1);
        Click(up + "activeBtns", 8, 1);
        // switch changes the window to its repair panel, whose labels are read next.
        Game.Do("click UIRoot/" + up + "switch");
        // num2 compares the 8 debris held with the 2 needed for the first repair step.
        Assert.Equal(new[] { "[b]8/2", "0%", "10%", "50" }, new[] { Text(up + "fix/notFull/num2"), Text(up + "fix/notFull/curPlan"), Text(up + "fix/notFull/nextPlan"), Text(up + "fix/notFull/cost") });
        Click(up + "fix/notFull/fixBtn", 86, 1);
    }

    [Fact]
    public void TreasureHuntShowsThePointRaisesTheMultipleHiresReloadsAndDigsForTheChest()
    {
        // Each hunt action has its own answer. 1460 gives point 1 after 2 hunts with no tries.
        // 1465 gives 1 try that succeeded. 1461 sets the hunt count to 10. 1462 moves to point 2.
        // 1464 returns the chest with 4 of item 2001. Refresh, 1463, has no answer, so its click
        // only waits for the send.
        Enter(1, @"{ ""pt_action_d002:1460"": " + Hunt(1, 2, 0, 0) + @", ""pt_action_d002:1465"": " + Hunt(1, 2, 1, 1)
            + @", ""pt_action_d002:1461"": " + Hunt(1, 10, 1, 1) + @", ""pt_action_d002:1462"": " + Hunt(2, 3, 0, 0)
            + @", ""pt_action_d002:1464"": [ { ""pt_archaeology_reward_d131"": { ""draw_item_list"": [ { ""draw_item_type"": 2001, ""draw_item_num"": 4 } ] } } ] }");
        // The window reads this info when it opens, so it must be set first.
        Game.Until(() => GameCenter.searchTreasureMng.curAdventureInfo != null);
        Game.Do("open SEARCHTREASURE");
        string wnd = "Archaeology/have/";
        // the class-3 rewards: iron for all, the great sword for class 3 only
        Assert.Equal(new[] { "[b]2/10", "[b]Old well", "[b]Grave robber", "5", "[ffffff]Iron", "[4fb4ff]Great sword", "[b]1/3", "[b]10", "1", "2", "50%", "10" },
            new[] { Text("Archaeology/num"), Text(wnd + "point"), Text(wnd + "enemy"), Text(wnd + "items/item1/count"), Text(wnd + "items/item1/name"),
                Text(wnd + "items/item2/name"), Text("Archaeology/times"), Text("Archaeology/cost"), Text(wnd + "multiple/cur"),
                Text(wnd + "multiple/next"), Text(wnd + "multiple/rate/value"), Text(wnd + "multiple/btn/fee") });
        // With no try made yet, hire stays hidden, and because hunts remain, "none" stays hidden
        // too.
        Assert.False(Shown(wnd + "items/item3") || Shown(wnd + "hire") || Shown("Archaeology/none"));

        // the multiple rises to 2 (shown on the effect); the next step costs 40 of the 12 diamonds
        Click(wnd + "multiple/btn", 1465);
        Game.Until(() => Text(wnd + "multiple/cur") == "2");
        // After one try, hire appears and go hides until the point changes.
        Assert.True(Shown(wnd + "multiple/show") && Shown(wnd + "hire") && !Shown(wnd + "go"));
        Assert.Equal("2", Text(wnd + "multiple/show/value"));
        // This second raise is refused on the client. Only the message it posts is checked, and
        // nothing is awaited from the server.
        Game.Do("click UIRoot/" + wnd + "multiple/btn");
        Assert.Equal(137, GameCenter.messageMng.messageList.Last().messID);

        // hiring ends today's hunts; reload (10 diamonds) and refresh (10) go to the server
        Click(wnd + "hire", 1461);
        Game.Until(() => Shown("Archaeology/none"));
        Click("Archaeology/refresh", 1463);
        Click("Archaeology/none/reload", 1462);
        // Reload's answer names point 2, and with it go comes back.
        Game.Until(() => Shown(wnd + "go") && Text(wnd + "point") == "[b]Broken tower");

        // going walks to (14, 0, 20); arriving opens the dig, whose bar ends in the claim
        List<EquipmentInfo> chest = null;
        // Keeps the chest list the manager hands over when the dig is claimed.
        GameCenter.searchTreasureMng.GetChestEvent = l => chest = l;
        Game.Do("click UIRoot/" + wnd + "go");
        Game.Until(() => Shown("Dig_hole"));
        // Compared exactly, so the walk must end on the point itself.
        Assert.Equal(new Vector3(14, 0, 20), GameCenter.curMainPlayer.transform.position);
        Game.Do("click UIRoot/Dig_hole/dig");
        // The slider shows as soon as the dig starts. The claim comes only when the bar ends.
        Assert.True(Shown("Dig_hole/slider"));
        Game.Until(() => chest != null);
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":1464"));
        // The first chest entry carries the item and count from the 1464 answer.
        Assert.Equal(new object[] { 2001, 4 }, new object[] { chest[0].EID, chest[0].StackCurCount });
        Assert.False(Shown("Dig_hole"));
    }

    [Fact]
    public void TreasureMultipleStopsAfterAFailedTryOrAtTheTopAndRewardsFollowTheClass()
    {
        // Runs without a server. The infos below are built directly from constructor values.
        Game.Start();
        // point 1's multiples 1, 2, 3: two tries, the last failed, leave step 1; two that rose reach the top
        SearchTreasureInfo failed = new SearchTreasureInfo(1, 10, 6, 2, 0), top = new SearchTreasureInfo(1, 3, 6, 2, 1);
        Assert.Equal(new object[] { 2, 3, "30%", 40, true, true }, new object[] { failed.RewardMutiple, failed.NextRewardMutiple,
            failed.RefreshSuccessRate, failed.RefreshMultipleFee, failed.IsStopMultipleRefresh, failed.isEnd });
        Assert.Equal(new object[] { 3, 3, true, false }, new object[] { top.RewardMutiple, top.NextRewardMutiple, top.IsStopMultipleRefresh, top.isEnd });
        // Only the two reward rows that class 3 can get are listed, in row order.
        Assert.Equal(new[] { 2001, 3001 }, failed.RewardList.Select(e => e.EID).ToArray());
    }

    [Fact]
    public void RelicLevelsAndRestoreStepsFollowTheirRows()
    {
        Game.Start();
        // The info is built for relic 1 and takes its level, debris and repair step from each
        // Update.
        RelicInfo relic = new RelicInfo(1);
        relic.Update(new st.net.NetBase.relic_info { lev = 1, debris = 5, fix_lv = 1 });
        // level 1 needs 5 debris; restore step 1 reached 10%, step 2 (4 debris, 80 gold) reaches 20%
        Assert.Equal(new object[] { 5, true, 3, 10, 20, 20, 4, 80, false }, new object[] { relic.UpNeedNum, relic.RelicCanUp, relic.MaxLev,
            relic.CurFixLv, relic.NextProtrty, relic.MaxFixLv, relic.FixChipNum, relic.GoldNum, relic.CanGet });
        // Level 3 equals MaxLev, so 50 debris still cannot level it. At the top repair step, the
        // next value stays at 20 and no debris is needed.
        relic.Update(new st.net.NetBase.relic_info { lev = 3, debris = 50, fix_lv = 2 });
        Assert.Equal(new object[] { false, 20, 20, 0 }, new object[] { relic.RelicCanUp, relic.CurFixLv, relic.NextProtrty, relic.FixChipNum });
        // Level 0 with debris means the relic can be got but is not yet held, so it cannot level.
        relic.Update(new st.net.NetBase.relic_info { lev = 0, debris = 10 });
        Assert.True(relic.CanGet && !relic.ServerHasGot && !relic.RelicCanUp);
    }
    // an axe, 5 iron, 4 recast stones and a silver, and fillers
    static string Bag(int fillers, int axe = 1, int iron = 5, int stones = 4, int silver = 1)
    {
        return "{ \"id\": 204, \"type\": 3101, \"num\": " + axe + ", \"pos\": 3 }, { \"id\": 202, \"type\": 2001, \"num\": " + iron + ", \"pos\": 1 }, "
            + "{ \"id\": 203, \"type\": 7, \"num\": " + stones + ", \"pos\": 2 }, { \"id\": 205, \"type\": 2002, \"num\": " + silver + ", \"pos\": 4 }"
            + string.Concat(Enumerable.Range(10, fillers).Select(i => ", { \"id\": " + i + ", \"type\": 6001, \"num\": 1, \"pos\": " + i + " }"));
    }

    [Fact]
    public void ArtifactForgeShowsTheClassRangesAndWhatIsHadAndForgesTheBagAxe()
    {
        // The answer to 1470 changes the bag to no axe, 2 iron, 2 stones and no silver, and adds
        // item 206 of type 3002.
        Enter(30, @"{ ""pt_action_int_d003:1470"": [ { ""pt_item_chg_d008"": { ""item_list"": [ " + Bag(0, 0, 2, 2, 0)
            + @", { ""id"": 206, ""type"": 3002, ""num"": 1, ""pos"": 5 } ] } } ] }", Bag(0));
        Game.Do("open ArtifactForge");
        // class 3's ranges 90 and 100 (the class-6 row left out); range 90 opens on the axe's great sword, picked
        string g = "Forge/groups/Classify(Clone)#", r = "Forge/right/";
        // Green counts mean each need is met: 1 of 1 axe, 5 of 3 iron, 4 of 2 stones, 1 of 1
        // silver.
        Assert.Equal(new object[] { "Lv.90", "Lv.100", "Great sword", true, false, "[58d849]Axe", "[b][00ff00]1/ 1", "[b][00ff00]5/3", "[b][00ff00]4/2", "[b][00ff00]1/1", "[4fb4ff]Great sword" },
            new object[] { Text(g + "1/title"), Text(g + "2/title"), Text(g + "1/son/item(Clone)/name"), UIConsole.Find("UIRoot/" + g + "1/son/item(Clone)").GetComponent<UIToggle>().value,
                Shown(g + "2/son") || Shown(g + "1/son/item(Clone)#2"), Text(r + "equip/itemName"), Text(r + "equip/strengthenLv"), Text(r + "stuff1/strengthenLv"), Text(r + "stuff2/strengthenLv"),
                Text(r + "stuff3/strengthenLv"), Text(r + "artifact/itemName") });
        // forging sends the axe's instance; the bag's answer shows what is left
        Click(r + "forge", 1470, 204);
        Game.Until(() => Text(r + "equip/strengthenLv") == "[b][ff0000]0/ 1");
        // After the change, iron at 2 of 3 and silver at 0 of 1 turn red, while stones at 2 of 2
        // stay green.
        Assert.Equal(new[] { "[b][ff0000]2/3", "[b][00ff00]2/2", "[b][ff0000]0/1" }, new[] { Text(r + "stuff1/strengthenLv"), Text(r + "stuff2/strengthenLv"), Text(r + "stuff3/strengthenLv") });
        // closed and opened again, forging with too little says so
        Game.Do("open ArtifactForge");
        Game.Do("click UIRoot/" + r + "forge");
        // The shortage is refused on the client with message 482.
        Assert.Equal(482, GameCenter.messageMng.messageList.Last().messID);
    }

    [Fact]
    public void ArtifactForgeWithAFullBagSaysSoAndSendsNothing()
    {
        // No answers are scripted, and the bag of 20 items lets the forge report a full bag.
        Enter(30, "{}", Bag(16));
        Game.Do("open ArtifactForge");
        Game.Do("click UIRoot/Forge/right/forge");
        Assert.Equal(18, GameCenter.messageMng.messageList.Last().messID);
        // Checked once, right after the click, so nothing was sent by then.
        Assert.False(Game.Received(server, "pt_action_int_d003", "\"action\":1470,"));
    }
}
