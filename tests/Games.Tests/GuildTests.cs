// The guild window and its functions, red packets and the leaderboards, from the boot on against
// the server stand-in; the guild's building and loot rows by their SetData.
using System;
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

public class GuildTests : IDisposable
{
    GameServer.Server server;

    public void Dispose()
    {
        // the open-server manager outlives the boot: the times given here would make the next test's main screen ask again
        if (GameCenter.openServiceMng != null) GameCenter.openServiceMng.OpenServiceWholeTimes = GameCenter.openServiceMng.OpenServiceTimes = 0;
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    // Kai (77, warrior, camp 3, 50 diamonds) of the guild Oaks at the given post (1 chairman, 4 member) enters the city
    void Enter(int post, string connect, string answers)
    {
        // The connect text is placed after the post message and before the scene load, so any
        // extra guild data reaches the client before the city loads; a non-empty connect must
        // therefore end with a comma, as at 391.
        server = Game.StartWithServer(@"{ ""connect"": [
            { ""pt_usr_info_b102"": { ""uid"": 77, ""name"": ""Kai"", ""prof"": 3, ""camp"": 3, ""level"": 40, ""diamond"": 50 } },
            { ""pt_guild_commonality_d114"": { ""guild_id"": 1, ""guild_name"": ""Oaks"", ""chairman_name"": ""Kai"", ""guild_lev"": 1, ""guild_rank"": 5,
                ""guild_exp"": 50, ""guild_res"": 800, ""member_num"": 4, ""notice"": ""Be kind"", ""donate_times"": 1 } },
            { ""pt_guild_post_d171"": { ""post_id"": " + post + @" } }, " + connect + @"
            { ""pt_req_load_scene_b104"": { ""scene"": 1 } } ], ""answers"": { " + answers + " } }");
        // Tests start only once both the city stage and the guild info are in place.
        Game.Until(() => GameCenter.curGameStage is CityStage && GameCenter.guildMng.MyGuildInfo != null);
    }

    static string Text(string path)
    {
        // Calling GetComponent on a path that Find cannot resolve fails, so checks that may run
        // before a label exists wait on Shows first, as at 267.
        return UIConsole.Find("UIRoot/" + path).GetComponent<UILabel>().text;
    }

    static bool Shows(string path)
    {
        // True whenever UIConsole.Find resolves the path; the tests use false to mean the element
        // is not shown.
        return UIConsole.Find("UIRoot/" + path) != null;
    }

    static int LastMessage()
    {
        // Linq's Last throws on an empty list, so this is only called after a message is expected.
        return GameCenter.messageMng.messageList.Last().messID;
    }

    static string[] Items(string path)
    {
        // Returns the item names of all ItemUI children in their order under the path.
        return UIConsole.Find("UIRoot/" + path).GetComponentsInChildren<ItemUI>().Select(i => i.EQInfo.ItemName).ToArray();
    }

    static string Member(int id, string name, int post, int online, double hoursAway)
    {
        // The last-seen time is now minus the hours given; for example, 5.5 hours puts it 19800
        // seconds back, shown as "hours 5", and 73 hours shows as "days 3". Contribution is id
        // times 10.
        long seen = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - (long)(hoursAway * 3600);
        return "{ \"member_id\": " + id + ", \"memberlevel\": 20, \"member_name\": \"" + name + "\", \"member_post\": " + post
            + ", \"contribution\": " + id * 10 + ", \"online_state\": " + online + ", \"recentOnlineTime\": " + seen + " }";
    }

    /// <summary>
    /// Answer to action 1701 with guild rank 3, shared by the functions and wages tests.
    /// </summary>
    const string Times = @"""pt_action_d002:1701"": [ { ""pt_red_packet_surplus_time_d189"": { ""guild_rank"": 3 } } ]";
    /// <summary>
    /// Prefix of a row in the functions grid; the number after # picks the row.
    /// </summary>
    const string Row = "Society/functions/grid/row(Clone)#";

    [Fact]
    public void GuildHomeShowsTheGuildAndItsMembersOnlineFirstAndTheMemberMenuAppointsTransfersAndKicks()
    {
        // The four members are Bo (post 4, offline for 5.5 hours), Kai (chairman, online), Di
        // (post 2, offline for 73 hours) and Cy (post 3, online). The answer to kick 1039 reports
        // success for member 5.
        Enter(1, "", @"""pt_action_d002:1053"": [ { ""pt_guild_member_info_d112"": { ""guild_member_list"": [ "
            + Member(5, "Bo", 4, 0, 5.5) + ", " + Member(77, "Kai", 1, 1, 0) + ", " + Member(8, "Di", 2, 0, 73) + ", " + Member(6, "Cy", 3, 1, 0) + @" ] } } ],
            ""pt_action_d002:1707"": [ { ""pt_guild_team_info_d192"": { ""guild_team_list"": [ { ""uid"": 6, ""crud_state"": 4 } ] } } ],
            ""pt_action_int_d003:1039"": [ { ""pt_guild_succeed_d115"": { ""get_success_list"": [ { ""success_action"": 2, ""success_data"": 5 } ] } } ]");
        Game.Do("open GUILDMAIN");
        Game.Until(() => Shows("Society/base/list/Single_sociality(t)(Clone)#4"));
        // Opening the window asks for the member list (1053) and sends action 1048 with data 1.
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":1053") && Game.Received(server, "pt_action_int_d003", "\"action\":1048", "\"data\":1"));
        // Members "4/20" comes from member_num 4, funds from guild_res 800 and "50/100" from
        // guild_exp 50.
        Assert.Equal(new[] { "[b]Oaks", "[b]Kai", "[b]1", "[b]4/20", "[b]800", "[b]Be kind", "[b]50/100", "[b][1fff03]2/[ff1f03]3[-]" },
            new[] { "name", "chairman", "level", "members", "funds", "notice", "exp", "donateTimes" }.Select(l => Text("Society/base/" + l)));
        string rows = Game.Do("show");
        // Online Kai and Cy come first; Di comes before Bo. The post labels follow the ids, so 1
        // is Chairman, 2 Vice chairman, 3 Elder and 4 Member.
        Assert.Matches("\"\\[b]Kai\"(.|\n)*Chairman(.|\n)*Online(.|\n)*\"\\[b]Cy\"(.|\n)*Elder(.|\n)*Online(.|\n)*\"\\[b]Di\"(.|\n)*Vice chairman(.|\n)*days \"\\[b]3\""
            + "(.|\n)*\"\\[b]Bo\"(.|\n)*Member(.|\n)*hours \"\\[b]5\"", rows);

        // Row 4 is Bo, a plain member. His menu has no demote entry, and elder sends his id 5 with
        // post 3.
        Game.Do("click UIRoot/Society/base/list/Single_sociality(t)(Clone)#4");
        Assert.False(Shows("CheckMenu/grid/demote"));
        Game.Do("click UIRoot/CheckMenu/grid/elder");
        Game.Until(() => Game.Received(server, "pt_action_two_int_d012", "\"action\":1040", "\"data_One\":5", "\"data_Two\":3"));
        Game.Do("click UIRoot/Society/base/list/Single_sociality(t)(Clone)#4");
        Game.Do("click UIRoot/CheckMenu/grid/transfer");
        // Transfer only raises message 425 here; no request is checked for it.
        Assert.Equal(425, LastMessage());
        Game.Do("click UIRoot/CheckMenu/grid/kick");
        // Bo's row disappears and the kick request 1039 carries his id 5.
        Game.Until(() => !Shows("Society/base/list/Single_sociality(t)(Clone)#4"));
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1039", "\"data\":5"));
    }

    [Fact]
    public void NoticeChecksItsLengthWordsAndRightApplicantsAreAgreedAndDonationsListed()
    {
        // Applicants Eve (31) and Fay (32), one donation record from Bo, and a notice answer that
        // saves the text and then sets Kai's post to 4.
        Enter(1, "", @"""pt_action_d002:1075"": [ { ""pt_members_entry_d113"": { ""guild_members_entry_list"": [
                { ""uid"": 31, ""lev"": 12, ""name"": ""Eve"", ""prof"": 6 }, { ""uid"": 32, ""lev"": 15, ""name"": ""Fay"", ""prof"": 9 } ] } } ],
            ""pt_action_d002:1057"": [ { ""pt_donation_record_list_d11b"": { ""donation_record_list"": [ { ""donation_subscriber"": ""Bo"", ""building_num"": 50 } ] } } ],
            ""pt_action_string_d004:1066"": [ { ""pt_guild_notice_d138"": { ""data"": ""Train at nine"" } }, { ""pt_guild_post_d171"": { ""post_id"": 4 } } ]");
        Game.Do("open GUILDMAIN");
        Game.Do("click UIRoot/Society/base/applicantsBtn");
        Game.Until(() => Shows("Society/base/applicants/grid/Single_applier(Clone)#2"));
        // The path without an index is the first applicant, Eve. Agreeing sends her uid 31 with 1,
        // and Fay is left as the only row.
        Game.Do("click UIRoot/Society/base/applicants/grid/Single_applier(Clone)/agree");
        Game.Until(() => Game.Received(server, "pt_action_two_int_d012", "\"action\":1037", "\"data_One\":31", "\"data_Two\":1"));
        Assert.Equal("[b]Fay", Text("Society/base/applicants/grid/Single_applier(Clone)/name"));
        Assert.False(Shows("Society/base/applicants/grid/Single_applier(Clone)#2"));

        Game.Do("click UIRoot/Society/base/donateBtn");
        Game.Do("click UIRoot/Society/base/donate/d2");
        Game.Do("click UIRoot/Society/base/recordBtn");
        Game.Until(() => Shows("Society/base/record") && Text("Society/base/record/text").Contains("\nBo gave 50"));
        // Donate button d2 sends 1038 with data 2; the record answer adds the "Bo gave 50" line.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1038", "\"data\":2"));

        Game.Do("click UIRoot/Society/base/noticeBtn");
        Assert.Equal("Be kind", UIConsole.Find("UIRoot/Society/base/noticeEdit/input").GetComponent<UIInput>().value);
        foreach (string notice in new[] { new string('x', 201), "ask the admin", "Train at nine" })
        {
            Game.Do("type UIRoot/Society/base/noticeEdit/input " + notice);
            Game.Do("click UIRoot/Society/base/noticeEdit/ok");
        }
        Assert.Equal(new[] { 94, 268 }, GameCenter.messageMng.messageList.Select(m => m.messID));
        // The answer's second message makes Kai a member, so after this the notice button gives
        // message 69 instead of the editor.
        Game.Until(() => Text("Society/base/notice") == "[b]Train at nine" && GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.MEMBER);
        Game.Until(() => Game.Received(server, "pt_action_string_d004", "\"action\":1066", "\"data\":\"Train at nine\""));
        Game.Do("click UIRoot/Society/base/noticeBtn");
        Assert.Equal(69, LastMessage());
    }

    [Fact]
    public void DisbandingAsksFirstThenClosesTheWindowAndJoiningAGuildOpensIt()
    {
        // The answer to 1039 reports success for Kai's own id 77, then sends a new guild Elms (id
        // 2), then a success with action 5.
        Enter(1, "", @"""pt_action_int_d003:1039"": [ { ""pt_guild_succeed_d115"": { ""get_success_list"": [ { ""success_action"": 2, ""success_data"": 77 } ] } },
            { ""pt_guild_commonality_d114"": { ""guild_id"": 2, ""guild_name"": ""Elms"", ""guild_lev"": 1 } },
            { ""pt_guild_succeed_d115"": { ""get_success_list"": [ { ""success_action"": 5 } ] } } ]");
        List<bool> open = new List<bool>();
        // Records, each time the event fires, whether the main guild window is open at that
        // moment.
        GameCenter.guildMng.GuildeOperatorEvent += () => open.Add(GameCenter.uIMng.GetGui<GuildMainWnd>() != null);
        Game.Do("open GUILDMAIN");
        Game.Do("click UIRoot/Society/base/disbandBtn");
        Assert.Equal(93, LastMessage());
        GameCenter.messageMng.messageList.Last().delArr[0](null);
        Game.Until(() => open.Count == 2);
        // The first event finds the window closed after disbanding; the second finds it open again
        // for Elms.
        Assert.Equal(new[] { false, true }, open);
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1039", "\"data\":0"));
        // The disband request carries 0, and the follow-up 1048 carries 2, the id of the new
        // guild.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1048", "\"data\":2"));
        Assert.Equal("[b]Elms", Text("Society/base/name"));
    }

    [Fact]
    public void FunctionsTabShowsEachFunctionByTheGuildsStateAndTakesTheRankReward()
    {
        Enter(1, "", Times);
        Game.Do("open GUILDMAIN");
        Game.Do("click UIRoot/Society/tabs/functions");
        Game.Until(() => Shows(Row + "3/des") && Text(Row + "3/des") == "Guild rank 3");
        // Rows 1 and 2 can be opened and row 3 offers its reward. Row 4 stays closed at the
        // guild's level 1 with openLevel 2, and row 1 is not yet marked received.
        Assert.Equal(new[] { true, true, true, false, false }, new[] { "1/open", "2/open", "3/receive", "4/open", "1/received" }.Select(b => Shows(Row + b)));
        Assert.Equal("2", Text(Row + "4/openLevel"));
        Game.Do("click UIRoot/" + Row + "3");
        Assert.Equal("Rank 3:\r\nthe weekly reward", Text("Society/functions/tip/text"));
        Game.Do("click UIRoot/" + Row + "3/receive");
        // Taking the rank reward sends 1705.
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":1705"));
    }

    [Fact]
    public void ChairmansWagesShowTheClassRewardsSendTheAmountAndOncePaidShowReceived()
    {
        // The answer to 1700 sets the payoff state to 1, which makes row 1 show received.
        Enter(1, "", Times + @", ""pt_action_int_d003:1700"": [ { ""pt_red_packet_surplus_time_d189"": { ""guild_payoff_state"": 1, ""guild_rank"": 3 } } ]");
        Game.Do("open GUILDMAIN GUILDEDAILY");
        Game.Do("click UIRoot/" + Row + "1/open");
        Assert.Equal(new[] { "Iron", "Great sword" }, Items("gongzi/grid"));
        Game.Do("click UIRoot/gongzi/send");
        Game.Until(() => Shows(Row + "1/received"));
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1700", "\"data\":500"));
        // After sending, the wages panel is closed and row 1 no longer offers open.
        Assert.False(Shows("gongzi") || Shows(Row + "1/open"));
    }

    [Fact]
    public void RedPacketsShowTheCardsAndThePacketSendOrAskToRechargeCoolDownAndAreGrabbedFromTheMainScreen()
    {
        // Balance 3 and sendnumber 20 fill the packet panel; 1703 starts a cooldown of 3600
        // seconds; 1704 grants 7 diamonds.
        Enter(1, "", @"""pt_action_d002:1701"": [ { ""pt_red_packet_surplus_time_d189"": {} } ],
            ""pt_action_d002:1702"": [ { ""pt_send_red_packet_info_d196"": { ""uid"": 5, ""name"": ""Bo"", ""prof"": 6, ""balance"": 3, ""sendnumber"": 20 } } ],
            ""pt_action_int_d003:1703"": [ { ""pt_red_packet_surplus_time_d189"": { ""surplus_time"": 3600 } } ],
            ""pt_action_d002:1704"": [ { ""pt_red_packet_rewards_d190"": { ""packet_rewards_num"": 7 } } ]");
        Game.Do("open GUILDREDBOX");
        Game.Until(() => Shows("hongbao/packet") && Text("hongbao/packet/left") == "3/10");
        Assert.Equal(new[] { "[b]10", "[b]20", "[b]50", "[b]500", "Bo", "20" },
            new[] { "cards/c1/count", "cards/c1/spend", "cards/c3/count", "cards/c3/spend", "packet/name", "packet/diamonds" }.Select(l => Text("hongbao/" + l)));
        Game.Do("click UIRoot/hongbao/cards/c3/send");
        // Card 3 costs 500 against Kai's 50 diamonds, so it only raises message 137. Card 1 costs
        // 20 and is sent.
        Assert.Equal(137, LastMessage());
        Game.Do("click UIRoot/hongbao/cards/c1/send");
        Assert.False(Shows("hongbao"));
        Game.Until(() => Shows("Main_zhandou/redBox"));
        // Sending card 1 sends 1703 with data 1 and puts the red box on the main screen.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1703", "\"data\":1"));
        Game.Do("click UIRoot/Main_zhandou/redBox");
        Game.Until(() => Shows("resultsof_hongbao/diamonds") && Text("resultsof_hongbao/diamonds") == "[b]7");

        GameCenter.uIMng.SwitchToUI(GUIType.GUILDREDBOX);
        // 3600 seconds shows as 1 hour 0 minutes 0 seconds, or one second less if a tick has
        // passed.
        Assert.Matches("^(1小时0分0|0小时59分59)秒$", Text("hongbao/cooldown/timer"));
        Assert.False(Shows("hongbao/cards/c1/send"));
    }

    [Fact]
    public void TeamDungeonShowsCardsBossesAndClassRewardsCallsAndDisbandsByRightAndClosesToTheFunctions()
    {
        // Kai is a member (post 4). The dungeon info names Bo (5) as the caller and is followed by
        // a call broadcast; the answer to 1712 makes Kai (77) the caller.
        Enter(4, "", @"""pt_action_d002:1706"": [ { ""pt_guild_team_copy_info_d191"": { ""call_upon_id"": 1, ""call_upon_uid"": 5,
                ""guild_team_copy_list"": [ { ""scene_id"": 1, ""wave_number"": 2 } ] } }, { ""pt_guild_call_upon_broadcast_d194"": { ""call_upon_id"": 1 } } ],
            ""pt_action_d002:1712"": [ { ""pt_guild_team_copy_info_d191"": { ""call_upon_id"": 1, ""call_upon_uid"": 77 } } ]");
        Game.Do("open GUILDNEWDUNGEON");
        // Waiting for a message also waits for the call prompt raised by the broadcast.
        Game.Until(() => Shows("Teamcopy/bosses/boss(Clone)#3") && GameCenter.messageMng.messageList.Count > 0);
        Assert.Equal(new[] { "Bone crypt", "3", "Resets on Monday", "4" },
            new[] { "cards/card(Clone)/name", "cards/card(Clone)/number", "cards/card(Clone)/reset", "lastBoss/wave" }.Select(l => Text("Teamcopy/" + l)));
        // With wave_number 2 the first two bosses show as beaten; the third and the last do not.
        Assert.Equal(new[] { true, true, false, false }, new[] { "bosses/boss(Clone)#1", "bosses/boss(Clone)#2", "bosses/boss(Clone)#3", "lastBoss" }.Select(b => Shows("Teamcopy/" + b + "/beaten")));
        Assert.Equal(new[] { "Iron", "Great sword" }, Items("Teamcopy/bossRewards").Concat(Items("Teamcopy/guildRewards")));
        MessageST call = GameCenter.messageMng.messageList.Last();
        Assert.Equal("The team for Bone crypt is called. Join?", call.text);

        // As a member who is not the caller, Kai gets no call button; call again gives message 55
        // and disband gives 435.
        Assert.False(Shows("Teamcopy/call"));
        Game.Do("click UIRoot/Teamcopy/callAgain");
        Assert.Equal(55, LastMessage());
        Game.Do("click UIRoot/Teamcopy/disband");
        Assert.Equal(435, LastMessage());
        // Accepting the call prompt sends 1712, and its answer makes Kai the caller, so the next
        // disband sends 1709.
        call.delArr[0](null);
        Game.Until(() => GameCenter.guildMng.CallPlayerID == 77);
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":1712"));
        Game.Do("click UIRoot/Teamcopy/disband");
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":1709"));
        Game.Do("click UIRoot/Teamcopy/close");
        Assert.True(Shows("Society/functions") && !Shows("Teamcopy"));
    }

    static string Ranked(int rank, int uid, string name, int camp, int lev)
    {
        // prop is always 7, which row 1 shows as "(7)" in its peak label.
        return "{ \"rank\": " + rank + ", \"uid\": " + uid + ", \"name\": \"" + name + "\", \"camp\": " + camp + ", \"lev\": " + lev + ", \"prop\": 7 }";
    }

    const string Ranks = "rankLadder/union/list/Single_union(Clone)#";

    [Fact]
    public void LeaderboardsAskEachListShowRowsAndOwnRankInviteSameCampPlayersAndShowBoxRows()
    {
        // The type 4 list has Bo (rank 1, camp 3), Kai (rank 2, camp 3, my_rank 2) and Cy (rank 4,
        // camp 2). Types 1 and 17 hold one row each.
        Enter(1, "", @"""pt_req_rank_list_d1b8:4"": [ { ""pt_rank_list_d1b9"": { ""type"": 4, ""my_rank"": 2, ""ranklist"": [ "
            + Ranked(1, 5, "Bo", 3, 60) + ", " + Ranked(2, 77, "Kai", 3, 40) + ", " + Ranked(4, 6, "Cy", 2, 30) + @" ] } } ],
            ""pt_req_rank_list_d1b8:1"": [ { ""pt_rank_list_d1b9"": { ""type"": 1, ""ranklist"": [ " + Ranked(1, 9, "Gus", 0, 1) + @" ] } } ],
            ""pt_req_rank_list_d1b8:17"": [ { ""pt_rank_list_d1b9"": { ""type"": 17, ""ranklist"": [ " + Ranked(1, 8, "Di", 2, 9) + " ] } } ]");
        Game.Do("click UIRoot/Map/buttons/rankBtn");
        Game.Until(() => Shows(Ranks + "3"));
        Assert.Equal(new[] { "Rank", "Name", "Camp", "Level", "[b]2" }, new[] { "header/rank", "header/name", "header/belong", "header/fighting", "myRank/num" }.Select(l => Text("rankLadder/" + l)));
        // Row 1 shows a crown sprite. In these rows camp 3 names come tinted f2c875 and camp 2
        // names 95d8e8, and row 3 shows Cy's rank 4 from the data rather than its position.
        Assert.Equal(new[] { "Icon_huangguan_1", "[b][f2c875]Bo", "[b][f2c875]Red", "[b][f2c875]60", "[b][f2c875](7)", "[b][95d8e8]Cy", "4" },
            new[] { UIConsole.Find("UIRoot/" + Ranks + "1/crown").GetComponent<UISprite>().spriteName }.Concat(new[] { "1/name", "1/belong", "1/fighting", "1/peak", "3/name", "3/rank" }.Select(l => Text(Ranks + l))));
        // The crowned row hides its rank number, and only Kai's row 2 carries the me marker.
        Assert.Equal(new[] { false, false, true, false }, new[] { "1/rank", "1/me", "2/me", "3/crown" }.Select(l => Shows(Ranks + l)));

        // Clicking one's own row opens no menu. Bo shares Kai's camp 3, so his menu invites him
        // with uid 5.
        Game.Do("click UIRoot/" + Ranks + "2");
        Assert.False(Shows("CheckMenu"));
        Game.Do("click UIRoot/" + Ranks + "1");
        Game.Do("click UIRoot/CheckMenu/grid/guildInvite");
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1262", "\"data\":5"));

        Game.Do("click UIRoot/rankLadder/menu/fight");
        Game.Until(() => Shows(Ranks + "1") && Text(Ranks + "1/name") == "[b]Gus" && Text(Ranks + "1/fighting") == "[b]0");
        Game.Do("click UIRoot/rankLadder/menu/fightTabs/campFight");
        Game.Do("click UIRoot/rankLadder/menu/arena");
        Game.Do("click UIRoot/rankLadder/menu/arenaTabs/box");
        Game.Until(() => Shows(Ranks + "1") && Text(Ranks + "1/name") == "[b][95d8e8]Di");
        Assert.False(Shows(Ranks + "2"));
        // The closing "}" pins each number, so "action":1 cannot match "action":14 or "action":17.
        Game.Until(() => new[] { 1, 3, 14, 17 }.All(t => Game.Received(server, "pt_req_rank_list_d1b8", "\"action\":" + t + "}")));
    }

    static GuildInfo Chairman(int funds, FDictionary buildings)
    {
        // The info has no link to the guild manager: guild 1 with the given funds, post 1 and the
        // given buildings.
        GuildInfo info = new GuildInfo(new GuildData(new pt_guild_commonality_d114 { guild_id = 1, guild_res = (uint)funds }));
        info.UpdatePosition(1);
        info.UpdataBuilding(buildings);
        return info;
    }

    [Fact]
    public void BuildingCardShowsItsLevelUpByRightAndFundsGreyUntilBuiltAndLootRowQueues()
    {
        // The building and loot messages arrive in connect, ending with a comma because Enter
        // appends the scene load. Building 1 is at level 1 with exp 30, and item 2001 in scene 301
        // has 4 held and 2 queued.
        Enter(4, @"{ ""pt_guild_building_list_d11a"": { ""guild_building_list"": [ { ""building_id"": 1, ""building_lev"": 1, ""building_exp"": 30 } ] } },
            { ""pt_guild_copy_trophy_d11d"": { ""guild_copy_trophy_list"": [ { ""scene_id"": 301, ""guild_trophy_list"": [ { ""item_id"": 2001, ""item_num"": 4, ""queued_num"": 2 } ] } ] } },", "");
        Game.Until(() => GameCenter.guildMng.MyGuildInfo.GetGuildSpoils(301, 2001) != null);
        TechnologyRef forge = new TechnologyRef { id = 1, technologyName = "Forge", openLevel = 3 };
        List<GuildBuildingData> levelUp = new List<GuildBuildingData>();
        GuildBuildingItem card = GuildBuildingItem.CreateNew(null);
        string Card = "Single_scientific_card (Texture)(Clone)/";
        // The level-up callback only appends to levelUp, so its calls can be counted.
        card.SetData(forge, GameCenter.guildMng.MyGuildInfo, levelUp.Add);
        Assert.Equal(new[] { "[b]Forge", "[b]1", "[b]10", "[b]25", "[b]30/100" }, new[] { "name", "lv", "prop/value", "next/value", "exp/num" }.Select(l => UIConsole.Find(Card + l).GetComponent<UILabel>().text));
        Assert.False(card.conditionObj.activeSelf || card.maxLvObj.activeSelf);
        Game.Do("click " + Card + "levelUp");
        // As a post-4 member Kai gets message 69 instead of a level-up.
        Assert.Equal(69, LastMessage());
        FDictionary built = new FDictionary();
        // Copies building 1 from the manager into a new dictionary for the chairman infos below.
        built[1] = GameCenter.guildMng.MyGuildInfo.GetGuildBuildingDic(1);
        foreach (int funds in new[] { 0, 100 })
        {
            card.SetData(forge, Chairman(funds, built), levelUp.Add);
            Game.Do("click " + Card + "levelUp");
        }
        Assert.Equal(79, LastMessage());
        // After the click at funds 0 and the click at funds 100, the newest message is 79 and the
        // callback has received the building just once, with exp 30.
        Assert.Equal(new[] { 30 }, levelUp.Select(b => b.exp));
        card.SetData(forge, Chairman(100, new FDictionary()), levelUp.Add);
        // Without building 1 the card shows level 0 and the condition level 3 from openLevel,
        // greys its icon and hides level-up.
        Assert.Equal(new object[] { "[b]0", "[b]3", Color.gray, false }, new object[] { card.lvLab.text, card.conditionLv.text, card.icon.color, card.lvUpBtn.gameObject.activeSelf });

        List<guild_trophy_list> queued = new List<guild_trophy_list>();
        GuildSpoilsItem loot = GuildSpoilsItem.CreateNew(null);
        loot.SetData(new DropContentRef { rewardItemId = 2001 }, 301, queued.Add);
        Assert.Equal(new[] { "Iron", "0", "4", "2" }, new[] { loot.nameLab, loot.positionLab, loot.hasItemLab, loot.queuedNumLab }.Select(l => l.text));
        // SetData alone does not call the queue callback; the apply click sends scene 301 and item
        // 2001 in 1065.
        Assert.Empty(queued);
        Game.Do("click Single_loot(Clone)/apply");
        Game.Until(() => Game.Received(server, "pt_action_two_int_d012", "\"action\":1065", "\"data_One\":301", "\"data_Two\":2001"));
    }

    [Fact]
    public void OpenServerTabsShowOwnRankRowsAndCountdownAndTheGuildTabItsClassPrizes()
    {
        // 1430 and 1431 carry the countdowns, 3570 and 7170 seconds. The two 1432 replies fill the
        // level list (sort 2, own rank 3) and the hero list (sort 3, no rank).
        Enter(1, "", @"""pt_action_d002:1430"": [ { ""pt_open_svr_time_limit_d257"": { ""time"": 3570 } } ],
            ""pt_action_d002:1431"": [ { ""pt_open_svr_five_day_time_d249"": { ""time"": 7170 } } ],
            ""pt_action_int_d003:1432"": [ { ""pt_open_svr_five_day_data_d24a"": { ""sort"": 2, ""rank"": 3, ""datas"": [ { ""name"": ""Bo"", ""data"": 60 } ] } },
                { ""pt_open_svr_five_day_data_d24a"": { ""sort"": 3, ""datas"": [ { ""name"": ""Cy"", ""ent_name"": ""Wolf"", ""data"": 900 } ] } } ]");
        Game.Until(() => GameCenter.openServiceMng.LevelMyRank == 3 && GameCenter.openServiceMng.openHeroInfoList[1].Name == "Cy" && GameCenter.openServiceMng.OpenServiceWholeTimes > 0);
        Game.Do("open OPENSERVICEACT");
        const string Level = "Carnival_Activities/levelRank/", Hero = "Carnival_Activities/heroRank/";
        Assert.Equal(new[] { "3", "Bo", "60" }, new[] { "rank", "rows/r2/name", "rows/r2/value" }.Select(l => Text(Level + l)));
        // 7170 seconds is 1 hour 59 minutes 30 seconds, so "01:59:" holds while under 30 seconds
        // have passed; likewise 3570 gives "00:59:" at 441.
        Assert.StartsWith("01:59:", Text(Level + "time"));
        Assert.Equal(new[] { "Iron", "Great sword" }, Items(Level + "rows/r1/items"));
        Game.Do("click UIRoot/Carnival_Activities/tabs/hero");
        // The hero data has no rank, so noRank shows and the level panel is hidden.
        Assert.True(Shows(Hero + "noRank") && !Shows(Hero + "rank") && !Shows("Carnival_Activities/levelRank"));
        Assert.Equal(new[] { "Cy", "Wolf", "900" }, new[] { "rows/r2/name", "rows/r2/hero", "rows/r2/value" }.Select(l => Text(Hero + l)));
        Game.Do("click UIRoot/Carnival_Activities/tabs/guild");
        Assert.StartsWith("00:59:", Text("Carnival_Activities/guildRank/time"));
        Assert.Equal(new[] { "Iron", "Great sword" }, Items("Carnival_Activities/guildRank/prizes"));
    }
}
