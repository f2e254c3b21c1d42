// The friends window against the server stand-in, from the boot on; and the orders the friend lists are shown in.
using System;
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;
using Xunit;

public class FriendTests : IDisposable
{
    GameServer.Server server;

    public void Dispose()
    {
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    /// <summary>
    /// Values are pasted in without escaping, so names must not hold quotes; praised fills
    /// by_thumb_up and scene fills scene_id.
    /// </summary>
    static string Friend(int uid, string name, int lev, int prof, int state, int praised, int scene)
    {
        return "{ \"uid\": " + uid + ", \"name\": \"" + name + "\", \"lev\": " + lev + ", \"prof\": " + prof + ", \"state\": " + state
            + ", \"by_thumb_up\": " + praised + ", \"scene_id\": " + scene + " }";
    }

    // The active labels on screen, one "name text" a line, joined by '|'.
    static string Shown()
    {
        // Lines without a double quote, such as object lines with no text, are dropped, so an
        // assertion can match a run of labels as one substring.
        return string.Join("|", Game.Do("show").Split('\n').Select(l => l.Trim()).Where(l => l.Contains('"')));
    }

    [Fact]
    public void FriendWindowListsFriendsAndEnemiesAndSendsAddPraiseAndDelete()
    {
        // Bo (uid 21, already a friend) plus 49 players with uids 100 to 148 make 50 entries, the
        // list that answers the add request and fills the list to its cap.
        string fifty = string.Join(", ", new[] { Friend(21, "Bo", 20, 3, 1, 4, 2) }.Concat(Enumerable.Range(100, 49).Select(i => Friend(i, "P" + i, 1, 3, 0, 0, 1))));
        // The connect messages log Ann in, load scene 1 and push one history entry about Bo; the
        // answers reply to actions 1274 (friends), 1261 (enemies) and 1032 (add by name).
        server = Game.StartWithServer(@"{ ""connect"": [
            { ""pt_usr_info_b102"": { ""uid"": 11, ""name"": ""Ann"", ""prof"": 3, ""level"": 30 } },
            { ""pt_req_load_scene_b104"": { ""scene"": 1 } },
            { ""pt_history_list_d293"": { ""history_info_list"": [ { ""time"": 1000, ""history_sort"": 4, ""object_name"": ""Bo"" } ] } } ],
          ""answers"": {
            ""pt_action_int_d003:1274"": [ { ""pt_friends_list_d290"": { ""thumb_up_num"": 3, ""by_thumb_up_num"": 9, ""friends_info"": [ "
                + Friend(22, "Cy", 40, 6, 0, 1, 1) + ", " + Friend(21, "Bo", 20, 3, 1, 4, 2) + @" ] } } ],
            ""pt_action_int_d003:1261"": [ { ""pt_enemy_list_d292"": { ""enemy_info"": [ { ""uid"": 31, ""name"": ""Hal"", ""lev"": 50, ""prof"": 3, ""scene_id"": 0 },
                { ""uid"": 32, ""name"": ""Gus"", ""lev"": 10, ""prof"": 6, ""state"": 1, ""scene_id"": 1 } ] } } ],
            ""pt_action_string_d004:1032"": [ { ""pt_friends_list_d290"": { ""friends_info"": [ " + fifty + @" ] } } ] } }");
        bool history = false;
        GameCenter.newMyFriendMng.OnHistoryInfoUpdate += () => history = true;
        // The window is opened only once the city is loaded and the history push has been handled.
        Game.Until(() => GameCenter.curGameStage is CityStage && history);
        GameCenter.uIMng.SwitchToUI(GUIType.FRIEND);
        Game.Until(() => GameCenter.myFriendMng.myFriendsList.Count == 2 && GameCenter.myFriendMng.myEnemyList.Count == 2);
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1274") && Game.Received(server, "pt_action_int_d003", "\"action\":1261"));

        // online first: Bo, then Cy offline (no scene, "Offline"); praised 9 times, 10 - 3 praises left
        Assert.Contains("myself \"[b]9\"|remainder \"[b]7\"|name \"[b]Bo\"|lv \"[b]20\"|scene \"[b]Field\"|praiseNum \"[b]4\"|"
            + "name \"[b]Cy\"|lv \"[b]40\"|unline \"Offline\"|praiseNum \"[b]1\"", Shown());

        // The path without a # index names the first row, which is Bo because the online friend
        // comes first, so the praise carries uid 21.
        Game.Do("click UIRoot/Friend_New/friend/grid/Single_friend(Clone)/praiseBtn");
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1030", "\"data\":21"));

        Game.Do("type UIRoot/Friend_New/addInput Bo");
        Game.Do("click UIRoot/Friend_New/addBtn");
        Assert.Equal("Bo is already on your list", GameCenter.messageMng.messageList.Last().text);
        Game.Do("type UIRoot/Friend_New/addInput Dan");
        Game.Do("click UIRoot/Friend_New/addBtn");
        // The answer to Dan's request replaces the list with the 50 entries built above.
        Game.Until(() => Game.Received(server, "pt_action_string_d004", "\"action\":1032", "\"data\":\"Dan\"") && GameCenter.myFriendMng.myFriendsList.Count == 50);
        Game.Do("type UIRoot/Friend_New/addInput Eve");
        Game.Do("click UIRoot/Friend_New/addBtn");
        Assert.Equal("Your list is full (50 players)", GameCenter.messageMng.messageList.Last().text);

        Game.Do("click UIRoot/Friend_New/delBtn");
        MessageST confirm = GameCenter.messageMng.messageList.Last();
        Assert.Equal(57, confirm.messID);
        // Invoking the first callback of the confirmation stands for accepting it; the delete then
        // goes out for Bo, uid 21, the selected row.
        confirm.delArr[0](null);
        Game.Until(() => Game.Received(server, "pt_action_int_d003", "\"action\":1029", "\"data\":21"));
        Assert.False(Game.Received(server, "pt_action_string_d004", "\"Bo\"") || Game.Received(server, "pt_action_string_d004", "\"Eve\""));

        // the enemy tab: online first, then level
        Game.Do("click UIRoot/Friend_New/tabs/enemy");
        // Gus comes first although his level is lower, because his state 1 is online; Hal sends no
        // state and shows as offline.
        Assert.Matches("name \"\\[b]Gus\"\\|lv \"\\[b]10\"\\|scene \"\\[b]Town\".*name \"\\[b]Hal\"\\|lv \"\\[b]50\"\\|unline \"Offline\"", Shown());
        // the empty blacklist: delete has no one to ask about
        Game.Do("click UIRoot/Friend_New/tabs/black");
        // Comparing the message count before and after the click shows that no confirmation was
        // posted.
        int messages = GameCenter.messageMng.messageList.Count;
        Game.Do("click UIRoot/Friend_New/delBtn");
        Assert.Equal(messages, GameCenter.messageMng.messageList.Count);
    }

    static EnemyData Enemy(string name, uint lev, uint state)
    {
        enemy_info info = new enemy_info();
        info.name = name;
        info.lev = lev;
        info.state = state;
        return new EnemyData(info);
    }

    /// <summary>
    /// The time is the count of seconds from the Unix epoch to noon UTC on the given day, cast to
    /// uint.
    /// </summary>
    static HistoryData History(string name, int year, int month, int day)
    {
        history_info_list info = new history_info_list();
        info.object_name = name;
        info.time = (uint)(new DateTime(year, month, day, 12, 0, 0, DateTimeKind.Utc) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        return new HistoryData(info);
    }

    [Fact]
    public void EnemiesGoOnlineFirstThenByLevelAndHistoryNewestFirst()
    {
        List<EnemyData> enemies = new List<EnemyData> { Enemy("a", 5, 0), Enemy("b", 9, 0), Enemy("c", 1, 1), Enemy("d", 3, 1) };
        enemies.Sort(NewMyEnemyComparer.Instance);
        // a (5, offline), b (9, offline), c (1, online) and d (3, online) sort to "dcba": online
        // first, then the higher level first within each group.
        Assert.Equal("dcba", string.Concat(enemies.Select(e => e.enemyName)));

        List<HistoryData> history = new List<HistoryData> { History("sep", 2016, 9, 30), History("oct", 2016, 10, 1), History("old", 2015, 12, 31), History("new", 2017, 1, 2) };
        history.Sort(NewHistoryComparer.Instance);
        // Newest first: 2 Jan 2017, 1 Oct 2016, 30 Sep 2016, 31 Dec 2015.
        Assert.Equal(new[] { "new", "oct", "sep", "old" }, history.Select(h => h.historyName));
    }
}
