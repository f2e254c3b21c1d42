// Guild, chat and team managers fed by the in-process server stand-in through the booted game.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The tests feed guild, chat, friend and team data through the booted game and read the managers
/// directly. An engine log hook turns any logged exception into an immediate failure while a test
/// waits.
/// </summary>
public class SocialTests : IDisposable
{
    GameServer.Server server;
    /// <summary>
    /// Static because OnLog is static. Start clears it for each test.
    /// </summary>
    static string exceptions = "";

    void Start(string script)
    {
        // Removing before adding keeps exactly one subscription, even when an earlier test's
        // Dispose did not run.
        Application.logMessageReceived -= OnLog;
        Application.logMessageReceived += OnLog;
        exceptions = "";
        server = Game.StartWithServer(script);
    }

    static void OnLog(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Exception) exceptions += condition + "\n" + stackTrace;
    }

    // Waits as Game.Until does, failing at once on an exception the engine logged.
    static void Until(Func<bool> done)
    {
        Game.Until(() =>
        {
            if (done()) return true;
            // The assertion throws out of the wait, so a logged exception fails the test with its
            // message and stack instead of timing out.
            Assert.True(exceptions == "", exceptions);
            return false;
        }, 5000);
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    // the main player (id 11, "Ann"): the guild manager is built when it is
    const string Player = @"{ ""pt_usr_info_b102"": { ""uid"": 11, ""name"": ""Ann"", ""prof"": 3, ""level"": 30 } }, ";

    static string Chat(ulong uid, string name, int channel, params string[] content)
    {
        // Content strings are quoted but not escaped, so a content containing a quote would break
        // the JSON.
        return "{ \"pt_chat_d208\": { \"send_uid\": " + uid + ", \"send_name\": \"" + name + "\", \"rec_name\": \"\", \"chanle\": " + channel
            + ", \"content\": [" + string.Join(",", content.Select(c => "\"" + c + "\"")) + "] } }";
    }

    [Fact]
    public void GuildInfoAndMembersReachGuildMngAndANewNoticeComesBack()
    {
        Start(@"{ ""connect"": [ " + Player + @"
            { ""pt_guild_commonality_d114"": { ""guild_id"": 7, ""guild_name"": ""Dawn"", ""chairman_name"": ""Ann"", ""guild_lev"": 2, ""guild_rank"": 3,
                ""guild_exp"": 40, ""guild_res"": 500, ""member_num"": 2, ""notice"": ""old"", ""donate_times"": 1, ""apply_state"": 1 } },
            { ""pt_guild_post_d171"": { ""post_id"": 1 } },
            { ""pt_guild_member_info_d112"": { ""guild_member_list"": [
                { ""member_id"": 11, ""memberlevel"": 30, ""member_name"": ""Ann"", ""member_post"": 1, ""contribution"": 9, ""recentOnlineTime"": 0, ""friends_state"": 0, ""online_state"": 1 },
                { ""member_id"": 12, ""memberlevel"": 20, ""member_name"": ""Bo"", ""member_post"": 4, ""contribution"": 3, ""recentOnlineTime"": 0, ""friends_state"": 1, ""online_state"": 0 } ] } } ],
          ""answers"": { ""pt_action_string_d004:1066"": [ { ""pt_guild_notice_d138"": { ""data"": ""new"" } } ] } }");
        // Both the guild info and its two members must have arrived before anything is read.
        Until(() => GameCenter.guildMng != null && GameCenter.guildMng.MyGuildInfo != null && GameCenter.guildMng.MyGuildInfo.GuildMemberDic.Count == 2);
        GuildMng guild = GameCenter.guildMng;

        GuildInfo info = guild.MyGuildInfo;
        Assert.Equal(new object[] { 7, "Dawn", "Ann", 2, 500, 1, true }, new object[] { info.GuildId, info.GuildName, info.ChairmanName, info.GuildLv, info.GuildRes, info.DonateTime, info.GuildState });
        Assert.Equal(GuildMemPosition.CHAIRMAN, info.MyPosition);
        Assert.Equal(1, info.Authority.approval);
        // Members are keyed by ulong, so the key must be 12UL; an int 12 would not match.
        GuildMemberData bo = (GuildMemberData)info.GuildMemberDic[12UL];
        Assert.Equal(new object[] { "Bo", 20, GuildMemPosition.MEMBER, true, false }, new object[] { bo.memberName, bo.memberLv, bo.memberPosition, bo.isFriend, bo.isOnline });

        bool noticeEvent = false;
        guild.OnUpdateNoticeEvent += () => noticeEvent = true;
        // The change goes out as a string action. The scripted d138 answer sets the notice and
        // raises the event.
        guild.C2S_StringAsk(GuildAction.REVISENOTICE, "new");
        Until(() => noticeEvent);
        Assert.Equal("new", info.Notice);
        Game.Until(() => Game.Received(server, "pt_action_string_d004", "\"data\":\"new\""));
    }

    [Fact]
    public void ChatReceivedIsListedByChannelAndChatSentReachesTheServer()
    {
        // Bob's world-channel line arrives on connect. Any send is answered with Cid's line on
        // channel 3, which carries a voice link in the bracket form.
        Start(@"{ ""connect"": [ " + Player + Chat(5, "Bob", 1, "hello all") + @" ],
          ""answers"": { ""pt_req_chat_d209"": [ " + Chat(6, "Cid", 3, "[1,see you,http://voice/1]") + @" ] } }");
        ChatMng chat = GameCenter.chatMng;
        ChatInfo last = null;
        chat.ChatInfoOutEvent += i => last = i;
        Until(() => last != null);

        Assert.Equal("Bob", last.senderName);
        // The same object is listed under both World and All.
        Assert.Same(last, chat.GetInfoList((int)ChatInfo.Type.World).Single());
        Assert.Same(last, chat.GetInfoList((int)ChatInfo.Type.All).Single());
        Assert.Equal(1, chat.GetChatNumIsNotRead(ChatInfo.Type.World));

        Assert.True(chat.SendChatContent("hi", (int)ChatInfo.Type.World, ""));
        Until(() => last.senderName == "Cid");
        // The send goes out with channel 1 and the raw text.
        Game.Until(() => Game.Received(server, "pt_req_chat_d209", "\"chanle\":1,\"content\":\"hi\""));
        // The bracket content is split into the text and the voice URL.
        Assert.Equal("see you", last.ChatContent);
        Assert.Equal("http://voice/1", last.VoiceUrlPath);
        Assert.Equal(2, chat.GetInfoList((int)ChatInfo.Type.All).Count);
    }

    [Fact]
    public void ChatDropsBlockedSendersAndNoticesAndKeepsTheLastFiftyOfAChannel()
    {
        // Uid 9 is blacklisted first, so the chat that follows from uid 9 is dropped.
        StringBuilder script = new StringBuilder(@"{ ""connect"": [ " + Player + @"{ ""pt_blacklist_d291"": { ""blacklist_list"": [ { ""blacklist_uid"": 9 } ] } }, ");
        // A channel 7 notice with no sender is added; it must not reach the System list.
        script.Append(Chat(9, "Foe", 1, "blocked") + ", " + Chat(0, "", 7, "416", "x") + ", ");
        // 51 world lines, one more than the 50 a channel keeps.
        script.Append(string.Join(", ", Enumerable.Range(1, 51).Select(i => Chat(5, "Bob", 1, "m" + i))) + " ] }");
        Start(script.ToString());
        ChatMng chat = GameCenter.chatMng;
        Until(() => chat.GetInfoList((int)ChatInfo.Type.World).Any(i => i.chatContent == "m51"));

        // The oldest line, m1, is dropped, leaving m2 to m51 in order.
        Assert.Equal(Enumerable.Range(2, 50).Select(i => "m" + i), chat.GetInfoList((int)ChatInfo.Type.World).Select(i => i.chatContent));
        Assert.Empty(chat.GetInfoList((int)ChatInfo.Type.System));
        Assert.True(GameCenter.newMyFriendMng.CheckPlayerIsBalckListByID(9));
    }

    [Fact]
    public void ChatLinksAreReadFromTheText()
    {
        // A leading 1 marks voice. The middle keeps its own comma, "a, b", and the last part is
        // taken as the URL.
        ChatInfo voice = new ChatInfo((int)ChatInfo.Type.Team, "[1,a, b,http://v/2]", "");
        Assert.Equal(new object[] { true, false, "a, b", "http://v/2" }, new object[] { voice.isContinVoice, voice.isContinEquipment, voice.ChatContent, voice.VoiceUrlPath });
        // A leading 0 marks equipment. The copy constructor takes the count 3.
        ChatInfo item = new ChatInfo(new ChatInfo((int)ChatInfo.Type.World, "[0,88,1001]", ""), 3);
        Assert.Equal(new object[] { true, false, 3 }, new object[] { item.isContinEquipment, item.isContinVoice, item.equipCount });
        ChatInfo plain = new ChatInfo((int)ChatInfo.Type.World, "[b]hello", "");
        Assert.False(plain.isContinVoice || plain.isContinEquipment);
        Assert.Equal("[b]hello", plain.ChatContent);
        // Whitespace-only text is not legal content.
        Assert.False(new ChatInfo((int)ChatInfo.Type.World, "  ", "").ContentIsLegal);
        Assert.Equal(ChatInfo.ChatHornType.SystemHorn, new ChatInfo().HornType);
    }

    [Fact]
    public void GuildListInvitationsLeavingTheGuildAndTeamsFollowTheirRules()
    {
        // Three guild lists arrive, the last with state 2. Two invitations arrive, then a guild
        // with success action 2 for the player's uid 11. Then one nearby team and the player's own
        // team led by uid 30.
        Start(@"{ ""connect"": [ " + Player + @"
            { ""pt_all_guild_list_info_d111"": { ""guild_state"": 1, ""guild_info_list"": [ { ""guild_id"": 1 }, { ""guild_id"": 2 } ] } },
            { ""pt_all_guild_list_info_d111"": { ""guild_state"": 1, ""guild_info_list"": [ { ""guild_id"": 3 } ] } },
            { ""pt_all_guild_list_info_d111"": { ""guild_state"": 2, ""guild_info_list"": [ { ""guild_id"": 4, ""guild_name"": ""Four"" } ] } },
            { ""pt_invite_join_guild_d119"": { ""usr_name"": ""Ann"", ""guild_name"": ""Dawn"" } },
            { ""pt_invite_join_guild_d119"": { ""usr_name"": ""Ann"", ""guild_name"": ""Dusk"" } },
            { ""pt_guild_commonality_d114"": { ""guild_id"": 7 } },
            { ""pt_guild_member_verify_d141"": { } },
            { ""pt_guild_succeed_d115"": { ""get_success_list"": [ { ""success_action"": 2, ""success_data"": 11 } ] } },
            { ""pt_near_team_d281"": { ""near_team_list"": [ { ""team_id"": 3, ""leader_id"": 21, ""team_member_list"": [
                { ""uid"": 20, ""name"": ""Cy"", ""lev"": 9, ""prof"": 1 }, { ""uid"": 21, ""name"": ""Di"", ""lev"": 8, ""prof"": 2 } ] } ] } },
            { ""pt_team_info_d280"": { ""team_id"": 5, ""leader_id"": 30, ""team_member_list"": [ { ""uid"": 30, ""name"": ""Ed"" } ] } } ] }");
        TeamMng team = GameCenter.teamMng;
        // The player's team message comes last, so being in a team means everything before it was
        // handled.
        Until(() => team.isInTeam);

        // Guilds 1 and 2 from the first list are gone. Guild 3 and the state 2 guild 4 remain.
        Assert.Equal(new object[] { 3, 4 }, GameCenter.guildMng.GuildDic.Keys.Cast<object>());
        Assert.Equal("Four", ((GuildData)GameCenter.guildMng.GuildDic[4]).guildName);
        Assert.Equal("Dawn", GameCenter.guildMng.guildeInvitedDataList.Single().GuildeName);
        Assert.Null(GameCenter.guildMng.MyGuildInfo);
        Assert.False(GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild);
        // Neither a new-member tip nor a guild red point is raised.
        Assert.False(GameCenter.guildMng.NewMemberTip || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Union));
        NearTeamInfo near = (NearTeamInfo)team.NearTeam[3];
        Assert.Equal(new object[] { "Di", 2 }, new object[] { near.LeaderName, near.memberList.Count });
        Assert.Equal(5, team.TeamId);
        // The leader is uid 30, not the player's 11.
        Assert.False(team.isLeader);
        Assert.True(team.TeammatesDic.ContainsKey(30UL));
    }

    [Fact]
    public void TimerShowsTheTimeLeftAndTimesOutOnce()
    {
        // Runs without a server. The timer writes into the label on its own GameObject.
        Game.Reset();
        GameObject go = new GameObject("timer");
        UILabel label = go.AddComponent<UILabel>();
        UITimer timer = go.AddComponent<UITimer>();
        int timeOuts = 0;
        timer.onTimeOut = x => timeOuts++;
        // 3661 seconds is 1 hour, 1 minute and 1 second, shown as "01:01:01".
        timer.StartIntervalTimer(3661);
        Assert.Equal("01:01:01", label.text);
        Game.Frames(45);
        // 45 frames are enough to drop the label by exactly one second.
        Assert.Equal("01:01:00", label.text);

        // The first timer never reached zero, so the single time-out counted below comes from this
        // one-second timer, and it fires only once.
        timer.StartIntervalTimer(1);
        Game.Frames(40);
        Assert.Equal(new object[] { 1, "00:00:00" }, new object[] { timeOuts, label.text });
    }
}
