// Tasks, npcs and the team against the server stand-in, from the boot on: the main screen's task
// and team tabs, chapter and boss panels, the npc talk, quick and posted teams, the bounty and the
// seven-day targets.
using System;
using System.Linq;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test and disposes it afterwards, so every test boots its
/// own scripted server and has it stopped again.
/// </summary>
public class TaskTests : IDisposable
{
    /// <summary>
    /// Enter sets this field, so it stays null when a test fails before the server is started.
    /// </summary>
    GameServer.Server server;

    /// <summary>
    /// Closes the client's connection first, then stops the server only if Enter got far enough to
    /// create it.
    /// </summary>
    public void Dispose()
    {
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    // Kai (camp 1, 5 diamonds) enters the town two steps from Elder Rowan (npc 101, no guild function without a guild);
    // `known` comes before the scene, so the main screen opens on it
    void Enter(string connect, string answers = "{}", int level = 1, int vip = 0, string known = "")
    {
        // The script is JSON built by concatenation. "connect" lists the messages pushed on
        // connecting: player info, then `known`, then the scene load, then `connect`. "answers"
        // maps a message the client sends, optionally keyed with its action id, to the replies.
        // Pieces start with a comma, as Tasks and Update show, so an empty `known` or `connect`
        // keeps the array valid. For example, level 30 and vip 0 give `"level": 30, "diamond": 5,
        // "vip_lev": 0`.
        server = Game.StartWithServer(@"{ ""connect"": [ { ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""camp"": 1, ""level"": " + level
            + @", ""diamond"": 5, ""vip_lev"": " + vip + @", ""server_time"": 1000 } }" + known + @", { ""pt_req_load_scene_b104"": { ""scene"": 1, ""x"": 10, ""z"": 20 } }" + connect
            + @" ], ""answers"": " + answers + " }");
        // Every test starts only once the main screen's Renwu tracker object exists.
        Game.Until(() => UIConsole.Find("UIRoot/Renwu") != null);
    }

    /// <summary>
    /// The tasks are joined into one list message, with a leading comma so the result can follow
    /// the scene load in the connect array.
    /// </summary>
    static string Tasks(string list)
    {
        return @", { ""pt_task_list_d013"": { ""tasks"": [ " + list + " ] } }";
    }

    // a task of the list becomes finished (committable) by an update; one the list gives as finished is over
    static string Update(string task)
    {
        // The leading comma lets several updates be chained after a Tasks list, as in Tasks(...) +
        // Update(...) + Update(...).
        return @", { ""pt_update_task_d014"": { ""tasks"": [ " + task + " ] } }";
    }

    /// <summary>
    /// Builds a task object without progress. Task(12, 2) gives { "taskid": 12, "taskstep": 1,
    /// "state": 2 }. These tests list untaken tasks with state 0, and the finish answers reply with
    /// state 3.
    /// </summary>
    static string Task(int id, int state, int step = 1)
    {
        return @"{ ""taskid"": " + id + @", ""taskstep"": " + step + @", ""state"": " + state + " }";
    }

    /// <summary>
    /// Returns null when nothing is at the path, so callers can compare the result to null or use
    /// it in a Select. An object that is found must carry a UILabel.
    /// </summary>
    static string Text(string path)
    {
        UnityEngine.GameObject go = UIConsole.Find(path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    /// <summary>
    /// Game.Received only answers yes or no, so this counts instead. It counts the logged lines in
    /// which the server received `name` and that contain every part as a substring. The space after
    /// the name stops a longer message name that starts with `name` from matching.
    /// </summary>
    static int Sent(GameServer.Server server, string name, params string[] parts)
    {
        return server.Lines.Count(l => l.StartsWith("recv " + name + " ") && parts.All(l.Contains));
    }

    /// <summary>
    /// Tests append "#n" to pick the nth row clone, counting from 1.
    /// </summary>
    const string Row = "UIRoot/Renwu/task/grid/TaskInstance(Clone)";

    [Fact]
    public void TrackerListsTasksByTypeCommitsAKillAcceptsABranchAndDropsADoneTask()
    {
        // Tasks 12, 13 and 10 are listed as running and 11 as untaken. The updates then finish 12
        // and send 11 again, still untaken. Any finish is answered by setting 12 to state 3.
        Enter(Tasks(Task(12, 1) + ", " + Task(13, 1) + ", " + Task(11, 0) + ", " + Task(10, 1)) + Update(Task(12, 2)) + Update(Task(11, 0)),
            @"{ ""pt_finish_task_d016"": [ { ""pt_update_task_d014"": { ""tasks"": [ " + Task(12, 3) + " ] } } ] }");
        Game.Until(() => UIConsole.Find(Row + "#4") != null);

        // The rows run 10, 11, 13, 12, not in list order. Row 2 is therefore the branch task 11
        // and row 4 the kill task 12, which the clicks below rely on.
        Assert.Equal(new[] { "[b]The Letter", "[b]Herbs", "[b]Bounty", "[b]Wolves" }, Enumerable.Range(1, 4).Select(i => Text(Row + "#" + i + "/name")));
        // the untaken branch task the server updated was accepted at once (once), and its row accepts it
        Game.Do("click " + Row + "#2");
        // Two accepts of task 11 are expected: the one sent by itself after its update and the one
        // from the click.
        Game.Until(() => Sent(server, "pt_accept_task_d015", "\"taskid\":11,") >= 2);
        // The extra frames give a third accept time to arrive, so the count of exactly 2 shows
        // that each path sent once.
        Game.Frames(5);
        Assert.Equal(2, Sent(server, "pt_accept_task_d015", "\"taskid\":11,"));
        Game.Do("click " + Row + "#4");
        // Clicking the finished kill task's row sends the commit. The state 3 reply then removes
        // that row, leaving only three.
        Game.Until(() => Game.Received(server, "pt_finish_task_d016", "\"taskid\":12,") && UIConsole.Find(Row + "#4") == null);
        Assert.Equal(32, GameCenter.messageMng.messageList.Last().messID);
    }

    [Fact]
    public void UntakenMainTaskWalksToTheNpcWhoseTalkAcceptsItOnClickOrAfterTenSeconds()
    {
        // A single untaken task, so the tracker has one row and Row needs no "#n".
        Enter(Tasks(Task(10, 0)));
        Game.Until(() => UIConsole.Find(Row) != null);
        // The click first walks Kai to the npc, so the talk opens only after some frames.
        Game.Do("click " + Row);
        Game.Until(() => UIConsole.Find("UIRoot/NPC_dialog/npc") != null);
        Assert.Equal(new[] { "[b]Elder Rowan", "[b]The roads are not safe.", "[b]The Letter" },
            new[] { "name", "text", "tasks/10/name" }.Select(p => Text("UIRoot/NPC_dialog/npc/" + p)));

        Game.Do("click UIRoot/NPC_dialog/npc/functions/func1");
        // Kai is in no guild, so the npc's guild function only posts this notice.
        Assert.Equal("没有公会!", GameCenter.messageMng.messageList.Last().text);

        Game.Do("click UIRoot/NPC_dialog/npc/tasks/10");
        Assert.Equal(new[] { "[b]Take this letter to the smith.", "[b]Talk to Elder Rowan", "[b]100" },
            new[] { "text", "reward/goal", "reward/coin" }.Select(p => Text("UIRoot/NPC_dialog/npc/" + p)));
        // "next" sends the accept and the talk then closes, which the wait below checks together.
        Game.Do("click UIRoot/NPC_dialog/npc/reward/next");
        Game.Until(() => Game.Received(server, "pt_accept_task_d015", "\"taskid\":10,") && UIConsole.Find("UIRoot/NPC_dialog") == null);

        // again, left alone: the talk accepts by itself once its ten seconds run out
        Game.Do("click " + Row);
        Game.Until(() => UIConsole.Find("UIRoot/NPC_dialog/npc/tasks/10") != null);
        Game.Do("click UIRoot/NPC_dialog/npc/tasks/10");
        // 240 frames fall short of the ten seconds, so only the first accept has been sent so far.
        Game.Frames(240);
        Assert.Equal(1, Sent(server, "pt_accept_task_d015"));
        Game.Until(() => Sent(server, "pt_accept_task_d015") == 2);
    }

    static string Member(int uid, string name, int hp, int limit)
    {
        // The hp bar reads hp over limit_hp: 30/100 gives 0.3 and 450/600 gives 0.75, as asserted
        // below.
        return @"{ ""uid"": " + uid + @", ""name"": """ + name + @""", ""lev"": 20, ""prof"": 3, ""hp"": " + hp + @", ""limit_hp"": " + limit + " }";
    }

    static float Value(string path)
    {
        // Unlike Text, this expects the object to exist.
        return UIConsole.Find(path).GetComponent<UISlider>().value;
    }

    [Fact]
    public void TeamTabShowsTheMembersAndJoinOpensQuickTeamAskingTheTeamsNearby()
    {
        // The answer to action 1422 is a team in which Kai (uid 9) leads and Bo is the second
        // member.
        Enter("", @"{ ""pt_action_d002:1422"": [ { ""pt_team_info_d280"": { ""team_id"": 5, ""leader_id"": 9, ""team_member_list"": [ "
            + Member(9, "Kai", 30, 100) + ", " + Member(21, "Bo", 450, 600) + " ] } } ] }");
        Game.Do("click UIRoot/Renwu/tabs/team");
        // At level 1 only cantRelease shows. The posted-team test enters at level 30 to get the
        // release button.
        Assert.NotNull(UIConsole.Find("UIRoot/Renwu/team/cantRelease"));
        Assert.Null(UIConsole.Find("UIRoot/Renwu/team/release"));

        // A single click on join both sends action 1422, whose answer fills the member grid, and
        // opens the Team window.
        Game.Do("click UIRoot/Renwu/team/join");
        Game.Until(() => UIConsole.Find("UIRoot/Renwu/team/grid/TeamInstance(Clone)#2") != null);
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":1422") && UIConsole.Find("UIRoot/Team") != null);
        string member = "UIRoot/Renwu/team/grid/TeamInstance(Clone)#";
        Assert.Equal(new object[] { "Kai", "Bo", 0.3f, 0.75f }, new object[] { Text(member + "1/name"), Text(member + "2/name"), Value(member + "1/hp"), Value(member + "2/hp") });
        // The leader mark appears only on the row whose uid matches leader_id 9.
        Assert.True(UIConsole.Find(member + "1/leader") != null && UIConsole.Find(member + "2/leader") == null);
    }

    [Fact]
    public void QuickTeamListsOtherTeamsJoinsByLeaderAndInvitesPlayersOfTheCamp()
    {
        // Lia shares Kai's camp 1 and Orm is in camp 2. Action 1422 is answered with teams 5 (Bo
        // and Cy, led by 21) and 7 (Dan, led by 31). Applying with action 1420 answers with team 5
        // now holding Kai.
        Enter(@", { ""pt_scene_add_ply_b106"": { ""ply_list"": [ { ""pid"": 41, ""name"": ""Lia"", ""level"": 20, ""prof"": 6, ""camp"": 1 },
            { ""pid"": 42, ""name"": ""Orm"", ""level"": 25, ""prof"": 9, ""camp"": 2 } ] } }",
            @"{ ""pt_action_d002:1422"": [ { ""pt_near_team_d281"": { ""near_team_list"": [
                { ""team_id"": 5, ""leader_id"": 21, ""team_member_list"": [ " + Member(21, "Bo", 1, 1) + ", " + Member(22, "Cy", 1, 1) + @" ] },
                { ""team_id"": 7, ""leader_id"": 31, ""team_member_list"": [ " + Member(31, "Dan", 1, 1) + @" ] } ] } } ],
              ""pt_action_int_d003:1420"": [ { ""pt_team_info_d280"": { ""team_id"": 5, ""leader_id"": 21, ""team_member_list"": [ " + Member(21, "Bo", 1, 1) + ", " + Member(9, "Kai", 1, 1) + " ] } } ] }");
        // the window lists the players nearby once, as it opens
        Game.Until(() => GameCenter.sceneMng.OPCInfoDictionary.Count == 2);
        Game.Do("click UIRoot/Renwu/team/join");
        Game.Until(() => UIConsole.Find("UIRoot/Team/teams/grid/team(Clone)#2") != null);
        Game.Do("click UIRoot/Team/teams/grid/team(Clone)#1");
        // Selecting the first team fills the member list, with Cy as its second member.
        Assert.Equal("Cy", Text("UIRoot/Team/teams/members/member(Clone)#2/name"));

        // nearby players: one of the camp can be invited, one of another camp not
        Game.Do("click UIRoot/Team/tabs/players");
        Game.Until(() => UIConsole.Find("UIRoot/Team/players/grid/player(Clone)#2") != null);
        Game.Do("click UIRoot/Team/players/grid/player(Clone)#1");
        Game.Do("click UIRoot/Team/players/detail/invite");
        // Inviting sends action 1421 with the chosen player's pid, 41 for Lia.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1421", "\"data\":41"));
        Game.Do("click UIRoot/Team/players/grid/player(Clone)#2");
        // Orm's camp 2 differs from Kai's, so the invite button is replaced by campDiff.
        Assert.True(UIConsole.Find("UIRoot/Team/players/detail/invite") == null && UIConsole.Find("UIRoot/Team/players/detail/campDiff") != null);

        // joining Bo's team closes the window; reopened, it hides that team, and joining another is refused
        Game.Do("click UIRoot/Team/tabs/teams");
        Game.Do("click UIRoot/Team/teams/apply");
        // The apply is sent with the leader's uid, 21, not with team_id 5.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1420", "\"data\":21") && UIConsole.Find("UIRoot/Team") == null);
        Game.Do("open QUICKTEAM");
        // After reopening, team 5, which Kai now belongs to, is not listed, so Dan's team 7 is the
        // first and only row.
        Assert.Equal("Dan", Text("UIRoot/Team/teams/grid/team(Clone)#1/leader"));
        Assert.Null(UIConsole.Find("UIRoot/Team/teams/grid/team(Clone)#2"));
        Game.Do("click UIRoot/Team/teams/grid/team(Clone)#1");
        Game.Do("click UIRoot/Team/teams/apply");
        // Kai is already in a team, so a second apply only posts message 24.
        Assert.Equal(24, GameCenter.messageMng.messageList.Last().messID);
    }

    [Fact]
    public void PostedTeamKeepsTheStepsInRangeAndCoolsDown()
    {
        Enter("", "{}", 30);
        Game.Do("click UIRoot/Renwu/tabs/team");
        Game.Do("click UIRoot/Renwu/team/release");
        Game.Until(() => UIConsole.Find("UIRoot/Release_team") != null);
        // One click on each: people up, fight down, level down.
        foreach (string step in new[] { "people/plus", "fight/minus", "level/minus" }) Game.Do("click UIRoot/Release_team/" + step);
        Assert.Equal(new[] { "20", "0", "5" }, new[] { "level", "fight", "people" }.Select(p => UIConsole.Find("UIRoot/Release_team/" + p + "/count").GetComponent<UIInput>().value));

        Game.Do("click UIRoot/Release_team/confirm");
        // The confirm sends the three input values as they read: level 20 as lev_limit, fight 0 as
        // gs_limit, people 5 as num_limit.
        Game.Until(() => Game.Received(server, "pt_req_release_team_d282", "\"lev_limit\":20,", "\"gs_limit\":0,", "\"num_limit\":5"));
        Assert.Null(UIConsole.Find("UIRoot/Release_team"));
        Game.Do("click UIRoot/Renwu/team/release");
        // Reopened right after posting, the window keeps confirm disabled while the cooldown runs.
        Assert.False(UIConsole.Find("UIRoot/Release_team/confirm").GetComponent<UIButton>().isEnabled);
    }

    [Fact]
    public void BountyShowsTheRoundAndRewardsRefusesMaxStarsWithoutDiamondsAndGivesTheTenRoundAndWeeklyRewards()
    {
        // The star-count answer puts round 10 at three stars. A finish moves task 13 to step 2 and
        // the round to 11. The ten-round and weekly requests are answered with a success entry and
        // five bounties this week.
        Enter(Tasks(Task(13, 1)) + Update(Task(13, 2)), @"{
            ""pt_action_d002:" + (int)NetProtoType.C2S_ASK_STAR_COUNT + @""": [ { ""pt_wanted_task_d132"": { ""wanted_task_loop"": 10, ""wanted_task_star"": 3 } } ],
            ""pt_finish_task_d016"": [ { ""pt_update_task_d014"": { ""tasks"": [ " + Task(13, 1, 2) + @" ] } }, { ""pt_wanted_task_d132"": { ""wanted_task_loop"": 11, ""wanted_task_star"": 3 } } ],
            ""pt_action_d002:" + (int)NetProtoType.C2S_ASK_TEN_REWARD + @""": [ { ""pt_task_rewards_succeed_d133"": { ""get_success_list"": [ { ""success_action"": 3 } ] } } ],
            ""pt_action_d002:" + (int)NetProtoType.C2S_GET_TASK_WEEK_INFO + @""": [ { ""pt_week_rewards_info_d16d"": { ""week_rewards_time"": 5 } } ] }");
        // curStar is set only by the star-count answer, so the panel is opened after the three
        // stars are known.
        Game.Until(() => GameCenter.taskMng.curStar == 3 && UIConsole.Find(Row) != null);
        Game.Do("click " + Row);
        Game.Until(() => UIConsole.Find("UIRoot/PostReward") != null);
        string one = "UIRoot/PostReward/one/";
        // three stars add 20% to the step's 1000 coin and 500 experience
        Assert.Equal(new[] { "[b]Round 10/10", "[b]Bandits raid the road.", "[b]1200", "[b]600", "[b]500" },
            new[] { one + "count", one + "have/des", one + "have/coin", one + "have/exp", "UIRoot/PostReward/ten/coin" }.Select(Text));

        // the last round done: the max stars cost 10 diamonds Kai lacks; the ten-round reward is taken
        Game.Do("click " + one + "have/finish");
        // Round 11 passes the ten allowed rounds. This changes the count text and brings up the
        // weekly slots.
        Game.Until(() => GameCenter.taskMng.curPostCount == 11 && UIConsole.Find(one + "week") != null);
        Assert.Equal("[b]All rounds done today", Text(one + "count"));
        Game.Do("click " + one + "maxStar");
        Assert.Equal(137, GameCenter.messageMng.messageList.Last().messID);
        Game.Do("click UIRoot/PostReward/ten/getReward");
        // The success entry in the ten-round answer swaps the reward's "have" view for "none".
        Game.Until(() => UIConsole.Find("UIRoot/PostReward/ten/none") != null && UIConsole.Find("UIRoot/PostReward/ten/have") == null);
        // The refused max-star click sent nothing to the server.
        Assert.False(Game.Received(server, "pt_action_d002", "\"action\":" + (int)NetProtoType.C2S_POST_ACT_MAX_SATR + ","));

        // five bounties this week: the slot of 5 is claimed, the slot of 10 shows its drop
        Game.Until(() => GameCenter.taskMng.postWeekCount == 5);
        // The slots show their thresholds, 5 and 10 bounties.
        Assert.Equal(new[] { "5", "10" }, new[] { "slot1", "slot2" }.Select(p => Text(one + "week/" + p + "/num")));
        Game.Do("click " + one + "week/slot1");
        // With 5 done, slot 1 is reached, and clicking it claims with data 1.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":" + (int)NetProtoType.C2S_GET_TASK_WEEK_REWARD + ",", "\"data\":1,"));
        Game.Do("click " + one + "week/slot2");
        // Slot 2 is not reached at 5, so the click only previews its drop.
        Assert.Equal("[4fb4ff]Sword", Text("UIRoot/PostReward/preview/items/grid/ItemUI(Clone)/name"));
    }

    [Fact]
    public void ChapterProgressAndALiveBossShowAndATeleportWaitsTwentySeconds()
    {
        // boss news that came after the main screen opened would turn it to the boss panel
        Enter(@", { ""pt_chapter_info_d019"": { ""chapter_id"": 1, ""finish_num"": 3 } }", "{}", 1, 3, @", { ""pt_boss_ex_info_d247"": { ""boss_ex_info"": [ { ""boss_id"": 1, ""stat"": 1 } ] } }");
        // The 3 comes from finish_num. The 5 and the chapter name are not in the message.
        Game.Until(() => Text("UIRoot/Renwu/chapter/num") == "3/5");
        Assert.Equal("The Road", Text("UIRoot/Renwu/chapter/name"));
        Game.Do("click UIRoot/Renwu/check/boss");
        Game.Until(() => Text("UIRoot/Renwu/boss/exist/name") == "Ogre King");

        Game.Do("click UIRoot/Renwu/boss/exist/trans");
        // The second teleport click, made within the wait, only posts message 464.
        Game.Do("click UIRoot/Renwu/boss/exist/trans");
        Assert.Equal(464, GameCenter.messageMng.messageList.Last().messID);
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1616,", "\"data\":9001"));
        // The teleport request goes out after the wait, and only once despite the two clicks.
        Assert.Equal(1, Sent(server, "pt_action_int_d003", "\"action\":1616,"));
    }

    [Fact]
    public void SevenDayTargetShowsTheDayAndItsStepsAndTakesTheReachedReward()
    {
        // Action 1440 is answered with day 1's reward 1 needing 2 targets, and with target 11 at 2
        // of 2 in state 1.
        Enter("", @"{ ""pt_action_d002:1440"": [
            { ""pt_seven_day_target_rewards_info_d184"": { ""day"": 1, ""seven_day_target_rewards_list"": [ { ""rewards_id"": 1, ""target_num"": 2 } ] } },
            { ""pt_seven_day_target_info_d183"": { ""seven_day_target_info_list"": [ { ""target_id"": 11, ""target_num"": 2, ""state"": 1 } ] } } ] }");
        Game.Do("click UIRoot/Map/buttons/sevenTargetBtn");
        string target = "UIRoot/SevendayTar/target/";
        // Two step rows and a receive button are needed before reading the labels.
        Game.Until(() => UIConsole.Find(target + "grid/Single_EverdayTar(Clone)#2") != null && UIConsole.Find(target + "receive") != null);
        // the unfinished step first
        Assert.Equal(new[] { "Day 1 First steps", "[ffffff]Iron", "Strengthen gear [EE0000]0/5[-]", "Kill wolves [B3EE3A]2/2[-]" },
            new[] { "name", "items/ItemUI(Clone)/name", "grid/Single_EverdayTar(Clone)#1/des", "grid/Single_EverdayTar(Clone)#2/des" }.Select(p => Text(target + p)));
        Game.Do("click " + target + "receive");
        // The receive sends action 1442 with rewards_id 1.
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1442,", "\"data\":1"));
    }
}
