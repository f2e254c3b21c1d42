// Recharge rewards, welfare, the carnival, the gold box, find-back, the first-charge tip and the
// daily helper against the server stand-in, from the boot on; rows whose window is not in this
// slice come from test views (HudData).
using System;
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

public class RechargeTests : IDisposable
{
    /// <summary>
    /// rankService is created only in the full-server rank test, as a second web endpoint. Dispose
    /// stops both servers when they are set.
    /// </summary>
    GameServer.Server server, rankService;
    /// <summary>
    /// It collects every Unity log line via OnLog. Tests check it for a prefab path to learn which
    /// view was loaded.
    /// </summary>
    string log = "";

    // what the recharge and welfare windows read as they open: the gift events (single ends at
    // `single`, repeat at `repeat`), exchange and festival closed
    static string Events(int single = 0, int repeat = 0)
    {
        // endTime 0 stands for ended. With the defaults both gift events are over, which is why
        // the single tab stays hidden.
        return @"""pt_action_d002:101"": [ { ""pt_single_recharge_info_d302"": { ""endTime"": " + single + @" } } ],
            ""pt_action_d002:102"": [ { ""pt_repeat_recharge_info_d303"": { ""endTime"": " + repeat + @" } } ],
            ""pt_action_d002:103"": [ { ""pt_gift_recharge_info_d304"": { } } ],
            ""pt_action_d002:107"": [ { ""pt_exchange_info_d30a"": { } } ], ""pt_action_d002:109"": [ { ""pt_loginact_info_d30c"": { } } ]";
    }

    /// <summary>
    /// Error code 1 means the rank service reports no running activity. This is the default web
    /// answer.
    /// </summary>
    const string NoRank = @"""aut/getRechargeTop"": { ""ErrorCode"": 1, ""ErrorMsg"": ""no activity"" }";

    // Kai (profession 3, 1000 gold) enters scene 1; the rank service is the server's web side
    void Enter(string answers, int level = 30, string web = NoRank)
    {
        // The handler is subscribed before the boot so that loading logs are captured.
        // Application.logMessageReceived is static, so Dispose must unsubscribe, or earlier
        // instances would keep collecting.
        Application.logMessageReceived += OnLog;
        server = Game.StartWithServer(@"{ ""connect"": [ { ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""level"": " + level
            + @", ""coin"": 1000, ""server_time"": 1000 } }, { ""pt_req_load_scene_b104"": { ""scene"": 1 } } ], ""answers"": { " + answers + @" }, ""web"": { " + web + " } }");
        // Web requests go to the server's HTTP port on loopback. The rank test later points them
        // at a second server.
        WWW.WebAddress = "http://127.0.0.1:" + server.HttpPort;
        // The boot waits for the festival info too, which the recharge manager reads on connect.
        Game.Until(() => Shown("UIRoot/Map") && GameCenter.rechargeRewardMng.CurFestivalInfo != null);
    }

    void OnLog(string condition, string stack, LogType type) { log += condition + "\n"; }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        NetMsgMng.Close();
        if (server != null) server.Stop();
        if (rankService != null) rankService.Stop();
    }

    static bool Shown(string path) { return UIConsole.Find(path) != null; }
    static string Text(string path) { return UIConsole.Find(path).GetComponent<UILabel>().text; }
    static bool On(string path) { return UIConsole.Find(path).GetComponent<UIToggle>().value; }
    /// <summary>
    /// The trailing comma stops action 10 from matching "action":107.
    /// </summary>
    int Count(string action) { return server.Lines.Count(l => l.Contains("\"action\":" + action + ",")); }

    // the server's update of a base value (level, gold), as the net layer hands it on
    static void Base(ActorBaseTag tag, int value)
    {
        // The property update is dispatched through MsgHander as if the net layer had received it,
        // so every handler reacts as it would to the server.
        pt_update_property_b105 pt = new pt_update_property_b105();
        pt.property_list.Add(new property { sort = 2, type = (uint)tag, data = value });
        MsgHander.Dispatch(pt);
    }

    [Fact]
    public void GreatValueOpensFirstChargeAndWeekTabsWithWeekTipAndTimersThenCloses()
    {
        // The repeat event ends at 8170 against a server time of 1000, which is 7170 s or 1:59:30
        // left, so its timer starts with "01:59:".
        Enter(Events(0, 1000 + 7170) + @", ""pt_action_d002:1214"": [ { ""pt_first_recharge_d14b"": { ""recharge_time"": 0 } } ],
            ""pt_action_d002:8022"": [ { ""pt_ret_charge_active_e11c"": { ""rewards"": [ { ""sort"": 1, ""schedule"": 300, ""reward"": 0 } ] } } ]");
        Game.Do("click UIRoot/Map/buttons/greatValueBtn");
        Game.Until(() => Shown("UIRoot/RechargeReward/tabs/week/tip"));
        Assert.True(On("UIRoot/RechargeReward/tabs/first"));
        Assert.False(Shown("UIRoot/RechargeReward/tabs/single"));
        // Single's endTime is 0, so its tab is not built.
        Assert.StartsWith("01:59:", Text("UIRoot/RechargeReward/tabs/repeat/time"));

        Game.Do("click UIRoot/RechargeReward/tabs/week");
        Assert.Equal(GUIType.WEEKRECHARGE, GameCenter.uIMng.CurOpenType);
        Assert.True(On("UIRoot/RechargeReward/tabs/week") && !On("UIRoot/RechargeReward/tabs/first"));
        // The log shows that clicking the week tab loaded the week card view.
        Assert.Contains("Recharge_new/WeekCards", log);
        Game.Do("click UIRoot/RechargeReward/closeBtn");
        Assert.False(Shown("UIRoot/RechargeReward"));
    }

    [Fact]
    public void FullServerRankAsksTheRankServiceForTheActivityAndKeepsItsRows()
    {
        // The rows arrive out of place order. endtime 8170 against server time 1000 leaves 7170 s,
        // so the tab timer starts with "01:59:".
        Enter(Events() + @", ""pt_action_d002:1345"": [ { ""pt_all_server_activity_state_d486"": { ""activity_id"": 3 } } ]", 30,
            @"""aut/getRechargeTop"": { ""ErrorCode"": 0, ""Data"": { ""act_id"": ""3"", ""state"": ""1"", ""starttime"": ""900"", ""endtime"": ""8170"",
              ""description"": ""Top up"", ""name"": ""Rank"", ""award_time"": ""soon"", ""data"": [
                { ""indexId"": 12, ""ranking"": ""11-20"", ""money"": 500, ""rolename"": ""Bo"", ""items"": [ { ""id"": 2001, ""num"": 1 } ], ""itemsAll"": [] },
                { ""indexId"": 1, ""ranking"": ""1"", ""money"": 9000, ""rolename"": ""Ann"", ""items"": [], ""itemsAll"": [ { ""id"": 2001, ""num"": 5 } ] } ] } }");
        Game.Until(() => GameCenter.gmActivityMng.AllRechargeActId == 3);
        Game.Do("open CHARGEREWARD");
        Game.Until(() => GameCenter.gmActivityMng.allRechargeRankDic.Count == 2);
        Assert.Contains("web /aut/getRechargeTop?ActId=3", server.Lines);
        Assert.Equal(1, GameCenter.gmActivityMng.AllState);
        Assert.StartsWith("01:59:", Text("UIRoot/RechargeReward/tabs/fullCharge/time"));

        // rows in place order; the place of 11-20 shows no name
        List<AllRechargeRankData> rows = GameCenter.gmActivityMng.allRechargeRankDic.Values.Cast<AllRechargeRankData>().ToList();
        // After sorting, place "1" comes first, so rows[1] is Bo's 11-20 place with one item.
        rows.Sort(AllRechargeRankCompare.Instance);
        AllRechargeRankUI row = HudTests.View<AllRechargeRankUI>("AllRechargeRankUI");
        row.BagSetData(rows[1]);
        Assert.Equal("11-20|500", Text("AllRechargeRankUI/rank") + "|" + Text("AllRechargeRankUI/money"));
        Assert.False(Shown("AllRechargeRankUI/name"));
        Assert.Equal(1, row.itemGrid.transform.childCount);

        // a rank service answering an error ends the activity's state
        rankService = new GameServer.Server();
        // The second server answers only the error, so reopening the window drops AllState to 0.
        rankService.Start("{ \"web\": { " + NoRank + " } }", 0, 0);
        WWW.WebAddress = "http://127.0.0.1:" + rankService.HttpPort;
        Game.Do("click UIRoot/RechargeReward/closeBtn");
        Game.Do("open CHARGEREWARD");
        Game.Until(() => GameCenter.gmActivityMng.AllState == 0);
    }

    [Fact]
    public void WelfareOpensSevenDaysAsksItsEventsLightsTheDayTipAndShowsCdkOnlyWhenOpen()
    {
        Enter(Events() + @", ""pt_action_int_d003:1071"": [ { ""pt_rewards_return_d122"": { ""rewards_type"": 1, ""rewards_state"": 2 } } ]");
        Game.Do("click UIRoot/Map/buttons/commondRewardBtn");
        Game.Until(() => Shown("UIRoot/Activities/tabs/seven/tip"));
        Assert.True(On("UIRoot/Activities/tabs/seven"));
        // By now actions 107 and 109 have each been sent twice.
        Game.Until(() => Count("107") == 2 && Count("109") == 2);
        Assert.False(Shown("UIRoot/Activities/tabs/cdk"));
        // The state push is dispatched directly, and the cdk tab appears without reopening the
        // window.
        MsgHander.Dispatch(new pt_facebook_state_b10d { state = 1 });
        Assert.True(Shown("UIRoot/Activities/tabs/cdk"));

        Game.Do("click UIRoot/Activities/tabs/level");
        Assert.Equal(GUIType.PLAYERLEVELREWARD, GameCenter.uIMng.CurOpenType);
        Assert.True(On("UIRoot/Activities/tabs/level"));
    }

    [Fact]
    public void CarnivalButtonOpensTheEventWhoseLevelRowClaimsFromLevel55()
    {
        // A whole time of 3570 s is 59 min 30 s, so the label is expected to start with "00:59:".
        // The player enters at level 55.
        Enter(Events() + @", ""pt_action_d002:1430"": [ { ""pt_open_svr_time_limit_d257"": { ""time"": 3570 } } ],
            ""pt_action_d002:1431"": [ { ""pt_open_svr_five_day_time_d249"": { ""time"": 0 } } ]", 55);
        Game.Until(() => Shown("UIRoot/Map/buttons/beginGameBtn"));
        // the main screen asks the whole time again if its answer came before it opened: count from its last request on
        Game.Until(() => Count(((int)MsgAcitonType.AskCountryWarTime).ToString()) == 1);
        int whole = Count("1430"), five = Count("1431");
        Game.Do("click UIRoot/Map/buttons/beginGameBtn");
        // Opening sends 1432 four times and asks each time once more.
        Game.Until(() => Count("1432") == 4 && Count("1430") == whole + 1 && Count("1431") == five + 1);
        Assert.StartsWith("00:59:", Text("UIRoot/Carnival_Activities/wholeTime"));
        Assert.False(Shown("UIRoot/Carnival_Activities/tabs/level") || Shown("UIRoot/Carnival_Activities/tabs/warfare")
            || Shown("UIRoot/Carnival_Activities/tabs/hero") || Shown("UIRoot/Carnival_Activities/tabs/gs"));
        Assert.True(On("UIRoot/Carnival_Activities/tabs/guild"));

        OpenServiceItemUI row = HudTests.View<OpenServiceItemUI>("OpenServiceItemUI");
        OpenServiceInfo info = new OpenServiceInfo(new CarnivalLevelRef(), 3);
        // At level 55 the row offers only can, and its click sends 1433 with data 2.
        row.LevelSetData(info);
        Assert.False(Shown("OpenServiceItemUI/canNot") || Shown("OpenServiceItemUI/has"));
        Game.Do("click OpenServiceItemUI/can");
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1433,", "\"data\":2,"));
        // After a drop to level 50 the same info now shows canNot.
        Base(ActorBaseTag.Level, 50);
        row.LevelSetData(info);
        Assert.True(Shown("OpenServiceItemUI/canNot") && !Shown("OpenServiceItemUI/can"));
    }

    [Fact]
    public void GoldBoxShowsDrawFourPricesAndDrawsOnceIntoTheRewardPopupButNotTenPastTheGold()
    {
        Enter(Events() + @", ""pt_action_two_int_d012:1400"": [ { ""pt_draw_d127"": { ""draw_item_list"": [ { ""draw_item_type"": 2001, ""draw_item_num"": 4 } ] } } ]");
        Game.Do("open JACKETPOTGOLDBOX");
        Game.Do("open JACKETPOTGOLDBOX");
        // One draw costs 500 and ten cost 4500.
        Assert.Equal("500|4500", Text("UIRoot/GoldBox/oneBtn/price") + "|" + Text("UIRoot/GoldBox/tenBtn/price"));
        // opened twice, it previews draw 4's items once
        Assert.Equal(3, UIConsole.Find("UIRoot/GoldBox/items").transform.childCount + UIConsole.Find("UIRoot/GoldBox/seniorItems").transform.childCount);
        Game.Do("click UIRoot/GoldBox/oneBtn");
        Game.Until(() => Shown("UIRoot/NewItems"));
        Game.Until(() => Game.Received(server, "pt_action_two_int_d012", "\"action\":1400,", "\"data_One\":4,", "\"data_Two\":1,"));
        Assert.Equal("Iron|OK", UIConsole.Find("UIRoot/NewItems/items").GetComponentInChildren<ItemUI>().EQInfo.ItemName + "|" + Text("UIRoot/NewItems/btn/label"));
        Game.Do("click UIRoot/NewItems/btn");
        Assert.False(Shown("UIRoot/NewItems"));

        Game.Do("click UIRoot/GoldBox/tenBtn");
        // Gold is 1000, below the 4500 for ten draws, so only a message appears.
        Assert.Equal("Not enough Gold", GameCenter.messageMng.messageList.Last().text);
        // A fixed wait gives any wrongly sent draw time to reach the server before its absence is
        // checked.
        Game.Frames(5);
        Assert.False(Game.Received(server, "pt_action_two_int_d012", "\"data_Two\":10,"));
    }

    [Fact]
    public void FindBackRowsShowTheButtonAndBuyAllWantsTheGold()
    {
        Enter(Events() + @", ""pt_action_d002:1228"": [ { ""pt_retrueve_info_d15b"": { ""retrueve_info"": [
                { ""id"": 1, ""times"": 2, ""coin"": 400, ""diamond"": 5 }, { ""id"": 2, ""times"": 1, ""coin"": 300, ""diamond"": 5 } ] } } ],
            ""pt_action_int_d003:1230"": [ { ""pt_retrueve_info_d15b"": { } } ]");
        Game.Until(() => Shown("UIRoot/Main_zhandou/findBackBtn"));
        Assert.Equal(2, GameCenter.systemFindBackMng.totalInfo.Count);
        // The test expects the total to be coin × times, 400×2 + 300×1 = 1100, which is more than
        // the 1000 gold at boot.
        GameCenter.systemFindBackMng.C2S_CoinBuyAll();
        Assert.Equal("Not enough Gold", GameCenter.messageMng.messageList.Last().text);

        // Gold set to exactly 1100 lets the purchase through.
        Base(ActorBaseTag.Coin, 1100);
        GameCenter.systemFindBackMng.C2S_CoinBuyAll();
        Game.Until(() => !Shown("UIRoot/Main_zhandou/findBackBtn"));
        // The empty reply clears the rows and the button, and 1230 is sent exactly once.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1230,", "\"data\":1,") && Count("1230") == 1);
    }

    [Fact]
    public void FirstChargeTipListsTierOneAndItsChargeGoesToRecharge()
    {
        Enter(Events());
        // The flag is set beforehand so the test can see the charge click clear it.
        GameCenter.settlementMng.NeedStongWnd = true;
        Game.Do("open FIRSTCHARGETIP");
        Assert.Equal("Iron", UIConsole.Find("UIRoot/PowerUp_firstcharge/grid").GetComponentInChildren<ItemUI>().EQInfo.ItemName);
        Game.Do("click UIRoot/PowerUp_firstcharge/chargeBtn");
        Assert.Contains("Recharge/VipCharge", log);
        Assert.False(Shown("UIRoot/PowerUp_firstcharge") || GameCenter.settlementMng.NeedStongWnd);
    }

    [Fact]
    public void DailyHelperRowOpensWithTheLevelAndAFunctionOpeningLightsTheHelper()
    {
        Enter(Events());
        // Rows from all lists are flattened and sorted by ID so the indices stay fixed.
        List<DailyEventHelperInfo> rows = GameCenter.dailyEventHelperMng.activeInfoDic.Values.SelectMany(l => l).OrderBy(i => i.ID).ToList();
        Assert.Equal(DailyEventHelperInfo.State.NotOpen, rows[0].CurState);
        // Level 40 moves the first row to Process while the second stays NotOpen, and no red point
        // is lit yet.
        Base(ActorBaseTag.Level, 40);
        Assert.Equal("Process NotOpen", rows[0].CurState + " " + rows[1].CurState);
        Assert.False(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.DailyHelper));

        pt_task_list_d013 tasks = new pt_task_list_d013();
        tasks.tasks.Add(new task_list_info { taskid = 1, taskstep = 2, state = 1 });
        // The task list dispatch is what lights the helper's red point.
        MsgHander.Dispatch(tasks);
        Assert.True(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.DailyHelper));
    }

    [Fact]
    public void ComponentRowsShowAndSendTheirClaims()
    {
        Enter(Events());
        gift_des day = new gift_des { starNum = 300, type = 3 };
        ChargeGiftItemUI gift = HudTests.View<ChargeGiftItemUI>("ChargeGiftItemUI");
        gift.DayChargeSetData(day, 300);
        Assert.Equal("[b]Recharge 300 diamonds", Text("ChargeGiftItemUI/diamond"));
        Assert.False(Shown("ChargeGiftItemUI/go") || Shown("ChargeGiftItemUI/has"));
        Game.Do("click ChargeGiftItemUI/receive");
        // The receive click sends the gift type (3) and the amount (300).
        Game.Until(() => Game.Received(server, "pt_action_two_int_d012", "\"action\":106,", "\"data_One\":3,", "\"data_Two\":300,"));

        // the sixth of seven cards opens the second row, one cell height (not width) down
        GiftItem card = HudTests.View<GiftItem>("GiftItem");
        // A cell height of 50 and a width of 100 differ, so mixing them up would change the
        // expected vector.
        card.firstGrid = new GameObject("cards").AddComponent<UIGrid>();
        card.firstGrid.maxPerLine = 5;
        card.firstGrid.cellHeight = 50;
        card.firstGrid.cellWidth = 100;
        card.FillInfo(null, PopoutGifts.PoPoutGiftsMode.IMMEDIATE, 6, 7, false);
        Assert.Equal(new Vector3(-50, -25, 0), card.GetComponent<TweenPosition>().to);

        List<AdventureStoreInfo> store = new List<AdventureStoreInfo> { new AdventureStoreInfo(new AdventureStoreRef { itemid = 9 }), new AdventureStoreInfo(new AdventureStoreRef { itemid = 4 }) };
        // The input order is reversed, so a sort that changes nothing would fail the check.
        store.Sort(AdvemtureMallComparer.Instance);
        Assert.Equal(4, store[0].ItemId);
    }
}
