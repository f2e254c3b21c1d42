// Dungeons, revival, abyss, idle experience and the dungeon-side managers, from the boot on
// against the server stand-in.
using System;
using System.IO;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

public class DungeonTests : IDisposable
{
    /// <summary>
    /// Set by Start; xUnit calls Dispose after each test, so each test gets its own server, and the
    /// field stays null if a test fails before Start.
    /// </summary>
    GameServer.Server server;

    public void Dispose()
    {
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    // Kai, a level-30 warrior, enters the field (scene 2)
    static string Player(string _more)
    {
        // _more is spliced into the pt_usr_info_b102 object just before its closing braces, so it
        // must begin with a comma, as in ", \"vip_lev\": 2"; the result is two connect messages,
        // the user info and then the load of scene 2.
        return @"{ ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""level"": 30, ""hp"": 100, ""diamond"": 100, ""tird"": 40, ""server_time"": 1000" + _more + @" } },
            { ""pt_req_load_scene_b104"": { ""scene"": 2 } }";
    }

    void Start(string _connect, string _answers)
    {
        // _connect is a comma-separated list of message objects; each key of _answers names a
        // request and its action, as "pt_action_d002:15", and holds the messages sent back for it;
        // the wait ends once the main player exists and the little-map window is up.
        server = Game.StartWithServer(@"{ ""connect"": [ " + _connect + @" ], ""answers"": { " + _answers + " } }");
        Game.Until(() => GameCenter.curMainPlayer != null && Wnd<LittleMapWnd>() != null);
    }

    // two sweep scrolls in the bag; the new task 7 (finish the Cave, scene 3) is traced: the chapter opens on the Cave;
    // the entries used by group, Cave (101) cleared
    void StartDungeon(int _stamina, string _used, string _answers)
    {
        // _stamina fills the physical field, and _used lists copys entries of group_id and times;
        // _answers is appended after the action 15 entry, so it must be empty or begin with a
        // comma.
        Start(Player(@", ""physical"": " + _stamina) + @", { ""pt_item_info_d007"": { ""bag_lev"": 1, ""item_list"": [ { ""id"": 5, ""type"": 8001, ""num"": 2, ""pos"": 1 } ] } }",
            @"""pt_accept_task_d015"": [ { ""pt_accept_task_response_d018"": { ""tasks"": [ { ""taskid"": 7, ""taskstep"": 1, ""state"": 1, ""progress"": [ 0 ] } ] } } ],
            ""pt_action_d002:15"": [ { ""pt_copy_times_d206"": { ""copys"": [ " + _used + @" ], ""passed"": [ 101 ] } } ]" + _answers);
        // The accept request is answered by d018 with task 7 at step 1; the wait then needs both
        // the dungeon window and dungeon 1's info.
        GameCenter.taskMng.C2S_ReqAcceptTask(7, 1);
        Game.Until(() => Wnd<DungeonWnd>() != null && GameCenter.dungeonMng.GetDungeonInfoById(1) != null);
    }

    static T Wnd<T>() where T : GUIBase
    {
        return GameCenter.uIMng.GetGui<T>();
    }

    static string Text(string _path)
    {
        return UIConsole.Find("UIRoot/" + _path).GetComponent<UILabel>().text;
    }

    static string LastMessage()
    {
        // Enumerable.Last throws on an empty list, so this is only called once a message is known
        // to have been shown.
        return GameCenter.messageMng.messageList.Last().text;
    }

    /// <summary>
    /// Builds the same sort 2 property change the server sends inside pt_update_property_b105, with
    /// the tag as its type, so a test can change a stat without a round trip.
    /// </summary>
    static void Set(ActorBaseTag _tag, int _value)
    {
        property p = new property();
        p.sort = 2;
        p.type = (uint)_tag;
        p.data = _value;
        GameCenter.mainPlayerMng.MainPlayerInfo.ChangeValue(p);
    }

    // clicks with no frame between them, so that no answer comes in between
    static void Clicks(params string[] _paths)
    {
        // The console's output is dropped into TextWriter.Null.
        foreach (string path in _paths) UIConsole.Execute("click UIRoot/" + path, TextWriter.Null);
    }

    [Fact]
    public void DungeonTaskOpensItsChapterOnItsGroupWithDetailsDropsForTheClassAndRequirements()
    {
        // One of group 1's entries is used, with 20 stamina and no extra answers.
        StartDungeon(20, @"{ ""group_id"": 1, ""times"": 1 }", "");
        DungeonWnd wnd = Wnd<DungeonWnd>();
        // The window is read only after the server has logged the action 15 request.
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":15"));
        Assert.Equal(new[] { "Cave", "Crypt", "Tomb" }, wnd.grid.GetComponentsInChildren<DungeonSingle>().Select(s => s.nameLabel.text));
        // In order: the description, the two requirement labels, the first-reward count, the cost,
        // the sweep scroll count and the VIP level that opens sweeping.
        Assert.Equal(new[] { "[b]Bats in the dark", "[6EF574FF]10[-]", "[6EF574FF]Gate[-]", "5", "6", "[b]2/1", "[b]VIP2" },
            new[] { wnd.dungenDes.text, wnd.desLabel.text, wnd.fontNameLaben.text, wnd.firstReward.itemCount.text, wnd.costLabel.text, wnd.sweepItemNum.text, wnd.vipOpenSweep.text });
        // the bow is not for a warrior
        Assert.Equal(new[] { 2001, 3001 }, wnd.itemGrid.GetComponentsInChildren<ItemUI>().Where(i => i.gameObject.activeSelf).Select(i => i.EQInfo.EID));
        Assert.True(wnd.haveGet.activeSelf && wnd.intoObj.activeSelf && !wnd.desGo.activeSelf);

        // Picking the Crypt swaps the details: both requirement labels change from 6EF574 to
        // FF5656 markup, and the enter button gives way to desGo.
        Game.Do("click UIRoot/Dungen/list/grid/Single_group(Clone)#3/btn");
        Assert.Equal(new[] { "[FF5656FF]50[-]", "[FF5656FF]Crypt[-]" }, new[] { wnd.desLabel.text, wnd.fontNameLaben.text });
        Assert.True(!wnd.intoObj.activeSelf && wnd.desGo.activeSelf && !wnd.firstRewardGo.activeSelf && !wnd.haveGet.activeSelf);
    }

    [Fact]
    public void EnterBuysStaminaFirstRefusesWithNoEntriesLeftAndLoadsTheDungeonWithItsTime()
    {
        // Stamina is 0 and both of group 1's entries are used; the answers cover the two stamina
        // requests and the entry request, which gets a load of scene 4 and a 600-second time.
        StartDungeon(0, @"{ ""group_id"": 1, ""times"": 2 }",
            @", ""pt_action_d002:1334"": [ { ""pt_stamina_time_d412"": { ""stamina_data"": 1 } } ],
            ""pt_action_d002:1335"": [ { ""pt_update_property_b105"": { ""property_list"": [ { ""sort"": 2, ""type"": 10, ""data"": 20 } ] } } ],
            ""pt_action_int_d003:16"": [ { ""pt_req_load_scene_b104"": { ""scene"": 4 } }, { ""pt_copy_exist_time_d223"": { ""time_len"": 600 } } ]");
        // short of stamina: the price of the second buy (20 + 10), buys left (3 - 1) and the limit
        Game.Do("click UIRoot/Dungen/into/single");
        Game.Until(() => GameCenter.messageMng.messageList.Count > 0 && GameCenter.messageMng.messageList.Last().messID == 473);
        Assert.Equal("Buy stamina for 30 diamonds? 2 buys left today (price up to 100)", LastMessage());
        Game.Do("click UIRoot/MessgeUI/ok");
        // The 1335 answer sets property type 10 to 20, which is read back here as PhysicalCount
        // 20.
        Game.Until(() => GameCenter.mainPlayerMng.MainPlayerInfo.PhysicalCount == 20);
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":1334") && Game.Received(server, "pt_action_d002", "\"action\":1335"));

        // both Cave entries are used
        Game.Do("click UIRoot/Dungen/into/single");
        Assert.Equal("No entries left today", LastMessage());
        // The trailing comma in "\"action\":16," makes the pattern match action 16 alone, not a
        // longer number such as 1600; the "\"data\":1," patterns below work the same way.
        Assert.False(Game.Received(server, "pt_action_int_d003", "\"action\":16,"));

        Game.Do("click UIRoot/Dungen/list/grid/Single_group(Clone)#2/btn");
        Game.Do("click UIRoot/Dungen/into/single");
        Game.Until(() => GameCenter.curGameStage is DungeonStage && Wnd<LittleMapWnd>() != null && Wnd<LittleMapWnd>().time.gameObject.activeSelf);
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":16", "\"data\":102"));
        // The 600 seconds from d223 read as 00:10:00, or as 00:09:5x once a few seconds have run
        // before this check.
        Assert.Matches("^00:(10:00|09:5)", Wnd<LittleMapWnd>().time.GetComponent<UILabel>().text);
    }

    [Fact]
    public void SweepNeedsTheVipLevelAndAClearedDungeonThenShowsItsRewardsAndCountsTheEntry()
    {
        StartDungeon(20, @"{ ""group_id"": 1, ""times"": 1 }",
            @", ""pt_action_two_int_d012:8036"": [ { ""pt_ret_fast_copy_e127"": { ""id"": 1, ""times"": 1, ""items"": [ { ""item_id"": 2001, ""item_num"": 3 } ] } } ]");
        Game.Do("click UIRoot/Dungen/sweep");
        // Kai starts at VIP 0, so the VIP check refuses first.
        Assert.Equal("Sweeping opens at VIP2", LastMessage());

        Set(ActorBaseTag.VipLevel, 2);
        Game.Do("open DUNGEON");
        Game.Do("click UIRoot/Dungen/list/grid/Single_group(Clone)#2/btn");
        Game.Do("click UIRoot/Dungen/sweep");
        // Only 101 is in passed, so the dungeon picked by the #2 button is refused as not cleared.
        Assert.Equal("Clear this dungeon first", LastMessage());

        Game.Do("click UIRoot/Dungen/list/grid/Single_group(Clone)#1/btn");
        Game.Do("click UIRoot/Dungen/sweep");
        Game.Until(() => GameCenter.dungeonMng.GetDungeonInfoById(1).DGFreeNum == 2);
        // The sweep request carries the cleared dungeon 101 and 1 as its two values.
        Game.Until(() => Game.Received(server, "pt_action_two_int_d012", "\"action\":8036", "\"data_One\":101,", "\"data_Two\":1,"));
        EquipmentInfo got = ((PlayGameStage)GameCenter.curGameStage).boxRewardList.Single();
        // Single also proves the three units came back as one reward entry, with EID 2001 and a
        // stack of 3.
        Assert.Equal(new[] { 2001, 3 }, new[] { got.EID, got.StackCurCount });
    }

    [Fact]
    public void DeathOpensTheReviveWindowOfTheSceneWhoseButtonsAskToReviveAndTheResultClosesIt()
    {
        // Action 18 answers with 2 revives so far; each revive request (action 14) is answered by
        // property type 5 set to 100 and a d1a1; action 1721 loads scene 3.
        Start(Player(""), @"""pt_action_d002:18"": [ { ""pt_reborn_times_d1a0"": { ""reborn_times"": 2 } } ],
            ""pt_action_int_d003:14"": [ { ""pt_update_property_b105"": { ""property_list"": [ { ""sort"": 2, ""type"": 5, ""data"": 100 } ] } }, { ""pt_reborn_d1a1"": { ""reborn_type"": 1 } } ],
            ""pt_action_int_d003:1721"": [ { ""pt_req_load_scene_b104"": { ""scene"": 3 } } ]");
        Set(ActorBaseTag.CurHP, 0);
        // Zero HP on its own makes the player dead and turns the main camera grey.
        Assert.True(GameCenter.curMainPlayer.isDead && GameCenter.cameraMng.isMainCameraGray);
        // before the revive count comes the price is unknown
        Game.Do("click UIRoot/Resurrection/has/point/btn");
        Assert.Equal("Not enough Diamond", LastMessage());

        // 10 + 5 x 2 revives; in the field all three ways show
        RebornWnd wnd = Wnd<RebornWnd>();
        Game.Until(() => wnd.costNum.text == "[b]20");
        Assert.Equal("[b]2", wnd.rebornTimesLab.text);
        Assert.True(wnd.rebornType.All(t => t.activeSelf) && !wnd.noMethod.activeSelf && wnd.rebornCurPoint.isEnabled);
        // All three ways are clicked in one frame, so all three requests go out before the first
        // answer closes the window.
        Clicks("Resurrection/has/city/btn", "Resurrection/has/map/btn", "Resurrection/has/point/btn");
        Game.Until(() => Wnd<RebornWnd>() == null && !GameCenter.curMainPlayer.isDead);
        Game.Until(() => new[] { 1, 2, 3 }.All(t => Game.Received(server, "pt_action_int_d003", "\"action\":14,", "\"data\":" + t + ",")));
        // The revive answers also clear the grey camera.
        Assert.False(GameCenter.cameraMng.isMainCameraGray);

        // in a dungeon: the dungeon's own window, whose quit asks first
        GameCenter.flyShoesMng.C2S_AskFlyToScene(3);
        Game.Until(() => GameCenter.curGameStage is DungeonStage && GameCenter.curMainPlayer != null);
        // Dying again, now inside the dungeon, opens DeadInDungeon instead of Resurrection.
        Set(ActorBaseTag.CurHP, 0);
        Game.Do("click UIRoot/DeadInDungeon/quit");
        Assert.Equal("Leave the dungeon?", LastMessage());
        Game.Do("click UIRoot/MessgeUI/ok");
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":1339"));

        // The guild dungeon's death window is opened directly by its GUIType name, and its revive
        // button sends action 1302.
        Game.Do("open GUILDDUNGEONDEAFWND");
        Game.Do("click UIRoot/Copyteam_dead/reborn");
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":1302"));
    }

    [Fact]
    public void ARevivalInTheFieldAfterAChargeOpensTheGrowGuideWhoseCloseClosesIt()
    {
        // The 1214 answer reports one recharge, and revival is answered as in the previous test.
        Start(Player(""), @"""pt_action_d002:1214"": [ { ""pt_first_recharge_d14b"": { ""recharge_time"": 1 } } ],
            ""pt_action_int_d003:14"": [ { ""pt_update_property_b105"": { ""property_list"": [ { ""sort"": 2, ""type"": 5, ""data"": 100 } ] } }, { ""pt_reborn_d1a1"": { ""reborn_type"": 1 } } ]");
        Game.Until(() => GameCenter.rechargeRewardMng.ChargeTimes == 1);
        Set(ActorBaseTag.CurHP, 0);
        Game.Do("click UIRoot/Resurrection/has/city/btn");
        // After a revival in the field with a charge on record, the grow guide shows and the
        // first-charge panel does not.
        Game.Until(() => UIConsole.Find("UIRoot/PowerUp_guider") != null);
        Assert.Null(UIConsole.Find("UIRoot/PowerUp_firstcharge"));
        Game.Do("click UIRoot/PowerUp_guider/closeBtn");
        // The close button removes the guide straight away, with no frame waited for.
        Assert.Null(UIConsole.Find("UIRoot/PowerUp_guider"));
    }

    [Fact]
    public void AbyssShowsThePlayerAndTheZonesWithTheFirstPickedAndWalksOrFliesThere()
    {
        Start(Player(@", ""vip_lev"": 2"), "");
        Game.Do("open ABYSS");
        AbyssWnd wnd = Wnd<AbyssWnd>();
        // fatigue limit: 100 + 20 for VIP 2
        Assert.Equal(new[] { "Kai", "Warrior", "30", "40/120" }, new[] { wnd.namePlayer.text, wnd.jobPlayer.text, wnd.levelPlayer.text, wnd.tirdValue.text });
        Assert.Equal(UISpriteEx.ColorGray.GRAY, wnd.flyToBtn.IsGray);
        Assert.Equal(new[] { "Bog Lv.30", "Pit Lv.50" }, wnd.parentUI.GetComponentsInChildren<AbyssEvery>().Select(r => r.nameLabel.text + " " + r.level.text));
        Assert.Equal(new[] { 210, 210 }, new[] { wnd.star.width, wnd.starBack.width });
        // The item rows show the rewards of the first zone, the one picked on opening.
        Assert.Equal(new[] { 2001, 3001 }, wnd.container.GetComponentsInChildren<ItemUI>().Select(i => i.EQInfo.EID));

        // on foot to the Bog's scene (the town): through the field's fly point
        Game.Do("click UIRoot/Abyss_wnd/walk");
        Assert.Null(Wnd<AbyssWnd>());
        // Walking closes the window at once and sends action 1721 with 1, the town's scene.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1721,", "\"data\":1,"));

        Game.Do("open ABYSS");
        Game.Do("click UIRoot/Abyss_wnd/fly");
        Assert.Null(Wnd<AbyssWnd>());
        // Flying sends action 8024 with the same 1.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":8024,", "\"data\":1,"));
    }

    [Fact]
    public void OfflineExperienceShowsTimeExpAndPricesAndClaimsFreeOrForDiamondsButNotWithoutCoins()
    {
        // The player was offline for 7500 seconds and earned 333 experience; the claim request
        // (1227) is answered with an empty d159.
        Start(Player(""), @"""pt_action_d002:1226"": [ { ""pt_off_line_exp_d158"": { ""off_line_time"": 7500, ""off_line_exp"": 333 } } ],
            ""pt_action_int_d003:1227"": [ { ""pt_off_line_exp_got_d159"": { } } ]");
        Game.Until(() => Wnd<EioWnd>() != null);
        // 2 h 5 min; VIP 0 gives 1.5 times: +50 %; 1000 coins or 5 diamonds an hour
        Assert.Equal(new[] { "2", "5", "333", "50", "2000", "10", "333", "499", "666" }, new[] { "time/hours", "time/minutes", "exp", "vip/plus",
            "coin/cost", "diamond/cost", "free/exp", "coin/exp", "diamond/exp" }.Select(p => Text("Offline_popup/" + p)));

        Game.Do("click UIRoot/Offline_popup/coin");
        // Kai has no coins, so the coin claim is refused without sending a request.
        Assert.Equal("Not enough Gold", LastMessage());
        // The free and diamond claims go out in one frame, before the window closes.
        Clicks("Offline_popup/free", "Offline_popup/diamond");
        Game.Until(() => Wnd<EioWnd>() == null);
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1227,", "\"data\":1,") && Game.Received(server, "pt_action_int_d003", "\"action\":1227,", "\"data\":3,"));
        // The refused coin claim (data 2) never reached the server.
        Assert.False(Game.Received(server, "pt_action_int_d003", "\"action\":1227,", "\"data\":2,"));
    }

    [Fact]
    public void ManagersTakeStorySweepSettlementTrialsActivityAndSandMessages()
    {
        // Scene 3 loads on connect, and these results follow it: a dungeon win, trial info, a
        // trial sweep, activity and a sand buff.
        Start(Player("") + @", { ""pt_req_load_scene_b104"": { ""scene"": 3 } },
            { ""pt_copy_win_d20e"": { ""winorlose"": 1, ""coin"": 50, ""items"": [ { ""item_id"": 2001, ""item_num"": 2 }, { ""item_id"": 3001, ""item_num"": 1 }, { ""item_id"": 2001, ""item_num"": 3 } ] } },
            { ""pt_ret_trials_info_e115"": { ""trials"": [ { ""trialid"": 4, ""num"": 2 } ], ""copys"": [ { ""d1"": 7, ""d2"": 100, ""d3"": 200, ""d4"": 0 } ] } },
            { ""pt_ret_fast_trials_e119"": { ""copy"": 4, ""times"": 3, ""coin"": 10, ""items"": [ { ""item_id"": 2001, ""item_num"": 1 }, { ""item_id"": 0, ""item_num"": 1 }, { ""item_id"": 2001, ""item_num"": 1 } ] } },
            { ""pt_activity_info_d106"": { ""activity_val"": 40 } },
            { ""pt_move_sand_buff_id_d162"": { ""move_sand_id"": 1, ""buff_id"": 14 } }",
            @"""pt_action_int_d003:1258"": [ { ""pt_copy_rewards_info_d173"": { ""item_list"": [ { ""item_id"": 3002, ""item_num"": 1 } ] } } ]");
        Game.Until(() => GameCenter.curGameStage is DungeonStage && GameCenter.messageMng.messageList.Any(m => m.messID == 270));
        // Settlement adds up items by id in first-seen order: 2001 comes twice, 2 + 3 = 5, then
        // 3001 with 1.
        Assert.Equal(new[] { 2001, 5, 3001, 1 }, GameCenter.settlementMng.DungeonSettlementDic.SelectMany(p => new[] { p.Key, p.Value }));
        Assert.Equal(SettlementResult.Win, GameCenter.settlementMng.DGResult);
        Assert.Equal(new[] { 3, 7 }, new[] { ((TrialFarmInfo)GameCenter.trialFarmMng.TrialFarmInfoDic[4]).ServerFreeNum, ((TrialFarmInfo)GameCenter.trialFarmMng.TrialIntoDungeonDic[7]).TrialSweepDGID });
        // The trial sweep's two 2001 rows end up as one entry, and the row with item 0 is left
        // out.
        Assert.Equal(new[] { 2001 }, GameCenter.trialFarmMng.sweepHorseList.Select(t => t.SweepHorseItemID));
        Assert.Equal(40, GameCenter.treasureBookMng.CurActivityEveryDaysInfo.CurActivityProcess);
        // the best sand: asks for the sand data again (once at the start)
        Game.Until(() => server.Lines.Count(l => l.StartsWith("recv pt_action_d002 ") && l.Contains("\"action\":1231")) == 2);

        bool swept = false;
        // The sweep event is hooked before the request is sent; the 1258 answer carries item 3002.
        GameCenter.storyDungeonMng.OnStoryDungeonSweepEvent = () => swept = true;
        GameCenter.storyDungeonMng.C2S_ResquestSweepStoryDg(1);
        Game.Until(() => swept);
        // The box rewards hold only the 3002 from the 1258 answer.
        Assert.Equal(3002, ((PlayGameStage)GameCenter.curGameStage).boxRewardList.Single().EID);
    }
}
