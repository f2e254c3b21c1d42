// PvP activities against the server stand-in, from the boot on: battlefields, the fight info, the
// climbing tower, the sky ladder, the hero challenge and the escort.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test boots the game against a scripted GameServer.Server, drives the UI by object paths
/// through Game.Do and UIConsole, and then checks labels, the message list and the lines the server
/// received. xUnit builds a new instance for every test and calls Dispose after it, so each test
/// starts from a fresh boot.
/// </summary>
public class PvpTests : IDisposable
{
    /// <summary>
    /// Set by Start. It stays null if a test never calls Start, and Dispose checks for that before
    /// stopping it.
    /// </summary>
    GameServer.Server server;

    // connect: the player (level 30) and more before entering scene _scene; answers: by message key
    void Start(int _scene, string connect, string answers, string player = "")
    {
        // The script is built by string concatenation. `player` goes inside the pt_usr_info_b102
        // object just before its closing braces, so it must begin with a comma, as the escort
        // test's server_time does. `connect` goes before the scene load, so each of its entries
        // must end with a comma. `answers` goes inside the answers object as "key": [replies]
        // pairs. Example: Start(2, "", "") pushes only the user info and the load of scene 2, with
        // an empty answers object.
        server = Game.StartWithServer(@"{ ""connect"": [ { ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""level"": 30, ""hp"": 100" + player
            + @" } }, " + connect + @" { ""pt_req_load_scene_b104"": { ""scene"": " + _scene + @" } } ], ""answers"": { " + answers + " } }");
        // Start returns only once the main map exists, so tests can click map buttons straight
        // away.
        Game.Until(() => UIConsole.Find("UIRoot/Map") != null);
    }

    public void Dispose()
    {
        // The net layer is closed before the server stops. The escort test calls Dispose in the
        // middle of the test and then calls Start again, so these two steps must leave a state
        // that a second boot can start from.
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    static string Text(string path)
    {
        // This assumes the object exists. For a path that may be missing, wait on Shows first.
        return UIConsole.Find("UIRoot/" + path).GetComponent<UILabel>().text;
    }

    static bool Shows(string path)
    {
        // Used both ways: tests assert presence with it and also assert absence with it.
        return UIConsole.Find("UIRoot/" + path) != null;
    }

    static MessageST Message()
    {
        // The latest message is the last entry, so tests read it right after the click that should
        // raise it. Last() throws on an empty list, which is why the escort test checks Count
        // first.
        return GameCenter.messageMng.messageList.Last();
    }

    [Fact]
    public void BattlefieldListsEntriesMatchesAndCancels()
    {
        // Answer keys join the request name and its action number, so each request gets its own
        // scripted replies. Battle 1 has times 1 and its row is expected to read 2/3. Battle 2
        // carries no times.
        Start(2, "", @"""pt_action_d002:1760"": [ { ""pt_battle_times_d2b3"": { ""battles"": [ { ""id"": 1, ""times"": 1, ""state"": 1 }, { ""id"": 2, ""state"": 1 } ] } } ],
            ""pt_action_int_d003:1761"": [ { ""pt_start_match_d217"": { ""sort"": 2, ""id"": 1 } } ],
            ""pt_action_two_int_d012:21"": [ { ""pt_stop_match_d215"": { ""sort"": 2, ""id"": 1 } } ]");
        Game.Do("click UIRoot/Map/buttons/battleBtn");
        // The "#2" suffix names the second clone. Waiting for it makes sure both rows from the
        // list reply are built before they are read.
        Game.Until(() => Shows("Battlefield_wnd/grid/Single_battle(Clone)#2"));
        Assert.Equal("2/3", Text("Battlefield_wnd/grid/Single_battle(Clone)#1/times"));
        Assert.True(Shows("Battlefield_wnd/maps/mapOne") && Shows("Battlefield_wnd/legend/resource") && Shows("Battlefield_wnd/team"));
        Assert.Contains("Iron", Text("Battlefield_wnd/items/ItemUI(Clone)/name"));

        Game.Do("click UIRoot/Battlefield_wnd/grid/Single_battle(Clone)#2");
        // Selecting battle 2 swaps in its own map and hides the team panel that battle 1 showed.
        Assert.True(Shows("Battlefield_wnd/maps/mapTwo") && !Shows("Battlefield_wnd/maps/mapOne") && !Shows("Battlefield_wnd/team"));
        Game.Do("click UIRoot/Battlefield_wnd/single");
        // Joining with battle 2 selected gives message 13 and no matching state.
        Assert.Equal(13, Message().messID);

        Game.Do("click UIRoot/Battlefield_wnd/grid/Single_battle(Clone)#1");
        Game.Do("click UIRoot/Battlefield_wnd/single");
        Game.Until(() => Shows("Battlefield_wnd/cancel"));
        // The join sends action 1761 with the selected battle id as data. The scripted
        // pt_start_match_d217 reply then puts the window into matching: cancel appears and single
        // goes.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1761", "\"data\":1") && !Shows("Battlefield_wnd/single"));
        Game.Do("click UIRoot/Battlefield_wnd/cancel");
        Game.Until(() => Shows("Battlefield_wnd/single"));
        // The cancel sends the sort and id from the start-match reply (2 and 1) as data_One and
        // data_Two, and the stop-match reply brings single back.
        Game.Until(() => Game.Received(server, "pt_action_two_int_d012", "\"action\":21", "\"data_One\":2", "\"data_Two\":1"));
    }

    [Fact]
    public void FightInfoShowsTheReportAndTimeAndQuitsOnConfirm()
    {
        // Both connect entries reach the client during boot. With report sort 1 the resource panel
        // is used, and time_len 300 s is meant to render as 00:05:00.
        Start(301, @"{ ""pt_battle_report_d2b1"": { ""sort"": 1, ""camp_two"": 80, ""camp_three"": 120 } }, { ""pt_copy_exist_time_d223"": { ""time_len"": 300 } },", "");
        Game.Until(() => Shows("Battle_stateWnd/resource/time"));
        // The camps cross over: camp_three (120) goes to the sun label and camp_two (80) to dawn.
        Assert.Equal(new[] { "[b]120", "[b]80", "00:05:00" }, new[] { Text("Battle_stateWnd/resource/sun"), Text("Battle_stateWnd/resource/dawn"), Text("Battle_stateWnd/resource/time") });
        Game.Do("click UIRoot/Battle_stateWnd/quit");
        // Quitting asks for confirmation first. Only the OK on message 273 sends action 17.
        Assert.Equal(273, Message().messID);
        Game.Do("click UIRoot/MessgeUI/ok");
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":17"));
    }

    [Fact]
    public void FlagFightInfoShowsEachCampItsOwnScore()
    {
        // Report sort 2 routes the same camp values into the flag panel instead of the resource
        // panel.
        Start(301, @"{ ""pt_battle_report_d2b1"": { ""sort"": 2, ""camp_two"": 80, ""camp_three"": 120 } },", "");
        Game.Until(() => Shows("Battle_stateWnd/flag/sun"));
        Assert.Equal(new[] { "[b]120", "[b]80" }, new[] { Text("Battle_stateWnd/flag/sun"), Text("Battle_stateWnd/flag/dawn") });
    }

    // the names of the items shown under a grid, colours dropped
    static string Items(string grid)
    {
        Transform t = UIConsole.Find("UIRoot/" + grid).transform;
        // Inactive children are skipped, so pooled but unused cells do not count. The regex strips
        // every bracketed tag, for example "[b]Iron" becomes "Iron". Active cells with empty names
        // still add entries: "Iron,,," is one named item and three blank cells.
        return string.Join(",", Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf)
            .Select(c => Regex.Replace(c.GetComponent<ItemUI>().itemName.text, @"\[[^]]*]", "")));
    }

    // the tower on floor 3 (2 done) of best 4, ranked 7, one reset left; floor 5's first-pass reward to claim, floor 10's claimed
    const string Tower = @"""pt_action_d002:1763"": [ { ""pt_climb_tower_data_d252"": { ""curr_tower"": 2, ""max_tower"": 4, ""rank"": 7, ""times"": 1,
                ""rewards"": [ { ""tower_id"": 5, ""stat"": 1 }, { ""tower_id"": 10 } ] } } ], ";

    // floor i of the five shown: done, ongoing or ahead
    static string Floors()
    {
        // Each slot is checked for finish first, then onGoing, and a slot with neither counts as
        // ahead. With curr_tower 2 the expected string is "ddoaa": two done, the third ongoing.
        return string.Concat(Enumerable.Range(0, 5).Select(i => Shows("Boxing_club/levels/level" + i + "/finish") ? "d" : Shows("Boxing_club/levels/level" + i + "/onGoing") ? "o" : "a"));
    }

    [Fact]
    public void BoxingClubShowsFloorsResetsAndStopsPastTheTop()
    {
        // Reset (1764) gets an empty reply. Sweep (1766) gets curr_tower 15, which lies past every
        // slot shown.
        Start(2, "", Tower + @"""pt_action_d002:1764"": [ { ""pt_climb_tower_reset_d2c0"": { } } ], ""pt_action_d002:1766"": [ { ""pt_climb_tower_sweep_d2c1"": { ""curr_tower"": 15 } } ]");
        Game.Do("open BOXINGCLUB");
        Game.Until(() => Text("Boxing_club/rank") == "7");
        // The score label reads max_tower (4), resets reads times (1), and the ongoing third slot
        // shows 300.
        Assert.Equal(new[] { "4", "1", "ddoaa", "300", "Iron" }, new[] { Text("Boxing_club/score"), Text("Boxing_club/resets"), Floors(), Text("Boxing_club/levels/level2/onGoing/gs"), Items("Boxing_club/drops") });
        Assert.True(UIConsole.Find("UIRoot/Boxing_club/sweep").GetComponent<UIButton>().isEnabled);

        // reset: floor 1's drops only (the bow of another class was never shown, Iron goes)
        Game.Do("click UIRoot/Boxing_club/reset");
        // The reset goes through message 412. Only its OK sends action 1764.
        Assert.Equal(412, Message().messID);
        Game.Do("click UIRoot/MessgeUI/ok");
        // The reply to 1764 carries no fields. The test expects resets to drop to 0 and progress
        // to restart, with only floor 1's drops left.
        Game.Until(() => Text("Boxing_club/resets") == "0");
        Assert.Equal(new[] { "oaaaa", "Sword" }, new[] { Floors(), Items("Boxing_club/drops") });

        Game.Do("click UIRoot/Boxing_club/sweep");
        // After the sweep reply reports floor 15, all five shown slots read done.
        Game.Until(() => Floors() == "ddddd");
        Game.Do("click UIRoot/Boxing_club/challenge");
        // Past the top, challenge yields message 438.
        Assert.Equal(438, Message().messID);
        Game.Do("click UIRoot/Boxing_club/viewRank");
        Assert.Equal(GUIType.RANKING, GameCenter.uIMng.CurOpenType);
    }

    [Fact]
    public void FirstPassRewardsShowEachFifthFloorAndClaimOne()
    {
        // A claim on action 1767 is answered with tower_id 5.
        Start(2, "", Tower + @"""pt_action_int_d003:1767"": [ { ""pt_climb_tower_first_reward_d2c2"": { ""tower_id"": 5 } } ]");
        Game.Do("open BOXINGCLUB");
        // The effect is expected to be lit because floor 5's reward is still to claim.
        Game.Until(() => Shows("Boxing_club/firstPass/effect"));
        Game.Do("click UIRoot/Boxing_club/firstPass");
        string row = "Boxing_club/firstReward/grid/Single_firstreward(Clone)#";
        Assert.Equal(new[] { "Floor 5", "Floor 10", "Floor 15", "Iron" }, new[] { Text(row + "1/name"), Text(row + "2/name"), Text(row + "3/name"), Items(row + "1/items") });
        // Floor 15 is not in the rewards list and lies above the best floor, 4, so its row is
        // expected to be locked and have no claim button.
        Assert.True(Shows(row + "1/claim") && Shows(row + "2/claimed") && Shows(row + "3/locked") && !Shows(row + "3/claim"));
        Game.Do("click UIRoot/" + row + "1/claim");
        Game.Until(() => Shows(row + "1/claimed"));
        // The claim sends the floor, 5, as data. Once nothing is left to claim, the effect is
        // expected to go out.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1767", "\"data\":5") && !Shows("Boxing_club/firstPass/effect"));
    }

    // ranked 5th with 20 points (Silver: 3 stars, 2 lit), 7 won of 10, best 30 points, rewards in 100 s
    const string Ladder = @"""pt_action_d002:90"": [ { ""pt_sky_ladder_info_d266"": { ""rank"": 5, ""score"": 20, ""total"": 10, ""win"": 7, ""lose"": 3, ""reward_time"": 100, ""max_score"": 30 } } ], ";

    [Fact]
    public void SkyLadderShowsTheTierCancelsAndStartsAfterLeavingABattlefieldQueue()
    {
        // in a battlefield queue and a sky ladder queue before entering
        Start(2, @"{ ""pt_start_match_d217"": { ""sort"": 2, ""id"": 1 } }, { ""pt_start_match_d217"": { ""sort"": 3 } },", Ladder
            + @"""pt_action_two_int_d012:21"": [ { ""pt_stop_match_d215"": { ""sort"": 3 } } ],
            ""pt_action_int_d003:89"": [ { ""pt_start_match_d217"": { ""sort"": 3 } }, { ""pt_match_succ_d218"": { ""sort"": 3 } } ]");
        Game.Do("open TOPPK");
        Game.Until(() => Text("Toppk/info/rank") == "5");
        Transform stars = UIConsole.Find("UIRoot/Toppk/tier/stars").transform;
        // The win rate is 7 of 10, which shows as "70.0%". Of the star slots, 3 are active and 2
        // of them have star1 lit.
        Assert.Equal(new[] { "10", "7", "3", "70.0%", "Silver", "3", "2" }, new[] { Text("Toppk/info/total"), Text("Toppk/info/win"), Text("Toppk/info/lose"),
            Text("Toppk/info/winRate"), Text("Toppk/tier/name"), stars.Cast<Transform>().Count(t => t.gameObject.activeSelf).ToString(), stars.Cast<Transform>().Count(t => t.gameObject.activeSelf && t.Find("star1").gameObject.activeSelf).ToString() });
        // Opening asks for action 90. Because the player is already in the ladder queue, the
        // window shows cancel rather than start.
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":90") && Shows("Toppk/cancel"));

        Game.Do("click UIRoot/Toppk/cancel");
        Game.Until(() => !GameCenter.toppkMng.isMatchToppk);
        // Leaving the ladder queue sends data_One 3, and the start button comes back.
        Game.Until(() => Game.Received(server, "pt_action_two_int_d012", "\"data_One\":3", "\"data_Two\":1") && Shows("Toppk/start"));
        Game.Do("click UIRoot/Toppk/start");
        // Start while the battlefield queue is still held raises message 274 and sends nothing
        // until it is confirmed.
        Assert.Equal(274, Message().messID);
        Assert.False(Game.Received(server, "pt_action_int_d003", "\"action\":89"));
        // The OK click goes through UIConsole.Execute with its output thrown away.
        UIConsole.Execute("click UIRoot/MessgeUI/ok", System.IO.TextWriter.Null);
        // Right after the OK the window already shows cancel.
        Assert.True(Shows("Toppk/cancel") && !Shows("Toppk/start"));

        // the match is found: the popup replaces the window and shuts after 5 s
        Game.Until(() => Shows("Toppk_popup"));
        // Timing starts only once the popup is seen, so the measured time can fall short of 5 s.
        // The lower bound of 4 s leaves room for that.
        float opened = Time.realtimeSinceStartup;
        // The confirmed start first leaves the battlefield queue (data_One 2, data_Two 1) and then
        // sends 89 with data 1. Action 89 is answered with a start-match and then a match success.
        Game.Until(() => Game.Received(server, "pt_action_two_int_d012", "\"data_One\":2", "\"data_Two\":1") && Game.Received(server, "pt_action_int_d003", "\"action\":89", "\"data\":1"));
        Game.Until(() => !Shows("Toppk_popup"));
        Assert.InRange(Time.realtimeSinceStartup - opened, 4f, 5.1f);
    }

    [Fact]
    public void SkyLadderPanelsListRanksRankRewardsAndScoreRewardsToClaim()
    {
        // The rank list reply has type 21. The reward list on action 91 marks id 2 with stat 1.
        Start(2, "", Ladder + @"""pt_req_rank_list_d1b8"": [ { ""pt_rank_list_d1b9"": { ""type"": 21, ""ranklist"": [
                { ""rank"": 1, ""name"": ""Ann"", ""lev"": 30, ""fighting"": 655 }, { ""rank"": 4, ""name"": ""Bo"", ""lev"": 20, ""fighting"": 500 } ] } } ],
            ""pt_action_d002:91"": [ { ""pt_sky_ladder_reward_d267"": { ""rewards"": [ { ""id"": 1 }, { ""id"": 2, ""stat"": 1 }, { ""id"": 3 } ] } } ]");
        Game.Do("open TOPPK");
        Game.Until(() => Text("Toppk/info/rank") == "5");
        Game.Do("click UIRoot/Toppk/rankBtn");
        string row = "Toppk/rankPanel/scroll/grid/row";
        Game.Until(() => Shows(row + "(Clone)"));
        // The template row itself shows rank 1 and the clone shows rank 4. The fighting field
        // renders in tenths of a percent: 655 reads 65.5% and 500 reads 50%.
        Assert.Equal(new[] { "Ann", "Gold", "65.5%", "4", "Bo", "Silver", "50%" }, new[] { Text(row + "/name"), Text(row + "/score"), Text(row + "/win"),
            Text(row + "(Clone)/rank"), Text(row + "(Clone)/name"), Text(row + "(Clone)/score"), Text(row + "(Clone)/win") });
        // Rank 1 shows the first icon in place of its rank label.
        Assert.True(Shows(row + "/first") && !Shows(row + "/rank") && !Shows(row + "(Clone)/first"));

        Game.Do("click UIRoot/Toppk/rewardBtn");
        row = "Toppk/rankRewardPanel/scroll/grid/row";
        // reward_time 100 s is 1 min 40 s, so the timer is matched exactly before it starts
        // ticking down.
        Game.Until(() => Shows("Toppk/rankRewardPanel/timer") && Text("Toppk/rankRewardPanel/timer") == "00:01:40");
        Assert.Equal(new[] { "5", "Rank 1", "Iron", "Rank 2-10", "Sword" }, new[] { Text("Toppk/rankRewardPanel/myRank"),
            Text(row + "/des"), Items(row + "/items"), Text(row + "(Clone)/des"), Items(row + "(Clone)/items") });

        // 10 points to claim, 20 claimed, 50 above the best score (30): no touch
        Game.Do("click UIRoot/Toppk/scoreBtn");
        row = "Toppk/scorePanel/scroll/grid/row";
        // Reward ids 1, 2 and 3 fill the template row, clone #1 and clone #2. Id 2 has stat 1 and
        // is the one shown as got.
        Game.Until(() => Shows(row + "(Clone)#1/got"));
        Assert.Equal(new[] { "Silver", "10 points", "20 points", "50 points" }, new[] { Text("Toppk/scorePanel/myScore"), Text(row + "/des"), Text(row + "(Clone)#1/des"), Text(row + "(Clone)#2/des") });
        Assert.True(Shows(row + "/get") && !Shows(row + "/got") && !Shows(row + "(Clone)#1/get") && Shows(row + "(Clone)#2/get"));
        // Game.Do returns the console output. Row 3's button is shown but reports that it takes no
        // touch, so no claim for id 3 goes out, as the last assert confirms.
        Assert.Contains("takes no touch", Game.Do("click UIRoot/" + row + "(Clone)#2/get"));
        Game.Do("click UIRoot/" + row + "/get");
        // The claim sends the reward id as data.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":92", "\"data\":1"));
        Assert.False(Game.Received(server, "pt_action_int_d003", "\"action\":92", "\"data\":3"));
    }

    [Fact]
    public void HeroChallengeReadsItsStageAndAfterAKillAsksToGoOn()
    {
        // joining: no monster killed yet, then the first is killed; going on: the next is killed
        string kill = @"{ ""pt_req_continue_hc_e118"": { ""drops"": [ { ""type"": 2001, ""num"": 3 } ] } } ]";
        // pt_join_hero_challenge_d416 is answered by the join reply and then one kill. Action 8015
        // is answered by another kill.
        Start(2, "", @"""pt_action_d002:1338"": [ { ""pt_hero_challenge_info_d415"": { ""hero_challenge_wave"": 3, ""hero_challenge_difficulty"": 2 } } ],
            ""pt_join_hero_challenge_d416"": [ { ""pt_ret_hero_challenge_e117"": { ""times"": 2 } }, " + kill + @", ""pt_action_d002:8015"": [ " + kill);
        // The data request uses action 1338, whose reply sets the checkpoint to 3 and the
        // difficulty to 2.
        GameCenter.heroKillerMng.C2S_RequestHeroData();
        Game.Until(() => GameCenter.heroKillerMng.CurCheckpoint == 3 && GameCenter.heroKillerMng.CurLevDiff == 2);

        GameCenter.heroKillerMng.C2S_RequestChanllenge(new List<uint> { 1 }, 2);
        Game.Until(() => Shows("HeroKillerContinueUI"));
        // A drop of 3 × type 2001 shows as one named item and three blank cells.
        Assert.Equal(new[] { "Monster defeated. Take on the next one?", "Iron,,," }, new[] { Text("HeroKillerContinueUI/text"), Items("HeroKillerContinueUI/drops/grid") });
        Assert.True(Shows("HeroKillerContinueUI/cancel") && !Shows("HeroKillerContinueUI/back"));
        // The continue label counts down, and the test waits until it reads 5.
        Game.Until(() => Text("HeroKillerContinueUI/continue/label") == "Go on(5)");
        // Going on sends action 8015, and its scripted kill brings the popup back.
        Game.Do("click UIRoot/HeroKillerContinueUI/continue");
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":8015"));

        Game.Until(() => Shows("HeroKillerContinueUI"));
        Game.Do("click UIRoot/HeroKillerContinueUI/cancel");
        // Cancel sends action 17, the same action the battlefield quit sends, and the popup
        // closes.
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":17"));
        Assert.False(Shows("HeroKillerContinueUI"));
    }

    [Fact]
    public void HeroChallengeJoinedWithSavedProgressAsksToGoOnAfterTheNextKill()
    {
        // The join reply carries mission 1 and the kill reply carries no drops, yet the popup
        // still offers cancel.
        Start(2, "", @"""pt_join_hero_challenge_d416"": [ { ""pt_ret_hero_challenge_e117"": { ""mission"": 1, ""times"": 2 } }, { ""pt_req_continue_hc_e118"": { } } ]");
        GameCenter.heroKillerMng.C2S_RequestChanllenge(new List<uint> { 1 }, 2);
        Game.Until(() => Shows("HeroKillerContinueUI"));
        Assert.True(Shows("HeroKillerContinueUI/cancel") && !Shows("HeroKillerContinueUI/back"));
    }

    [Fact]
    public void EscortCountsDownToItsStartThenAsksToGoToItsNpcUnlessItsTimesAreUsed()
    {
        // the server's clock two seconds before the escort opens at 11:00
        string player = @", ""server_time"": " + new DateTimeOffset(DateTime.Today.AddHours(11).AddSeconds(-2)).ToUnixTimeSeconds();
        Start(2, @"{ ""pt_dart_info_b10c"": { ""dart_list"": [ { ""id"": 1, ""type"": 1, ""times"": 1 } ] } },", "", player);
        DartInfo info = GameCenter.dartMng.ProtectDartInfo;
        // Times 1 is expected to read [b]2/3 with 2 left, and the timer shows the 2 s to the
        // start.
        Assert.Equal(new object[] { "[b]2/3", 2, "00:00:02" }, new object[] { info.Times, info.RemainCount, Text("Map/dartTime") });
        // Count is checked first because Message() throws on an empty list.
        Game.Until(() => GameCenter.messageMng.messageList.Count > 0 && Message().messID == 377);
        Game.Do("click UIRoot/MessgeUI/ok");
        // The OK sets path finding's focus NPC to 7001.
        Assert.Equal(7001, PathFindUtility.CurfocusNpc);

        // The game is rebooted within the same test, now with times 3, so the escort has no runs
        // left.
        Dispose();
        Start(2, @"{ ""pt_dart_info_b10c"": { ""dart_list"": [ { ""id"": 1, ""type"": 1, ""times"": 3 } ] } },", "", player);
        // The test waits a fixed number of frames because it checks that nothing appears: no timer
        // text and no message 377.
        Game.Frames(90);
        Assert.Equal("", Text("Map/dartTime"));
        Assert.DoesNotContain(GameCenter.messageMng.messageList, m => m.messID == 377);
    }
}
