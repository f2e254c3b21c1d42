// Entering the game against the server stand-in, in process on free ports, from the boot on: the
// main player's info, its scene and its value updates; and the rules its values rest on.
using System;
using System.Linq;
using st.net.NetBase;
using UnityEngine;
using Xunit;

public class PlayerTests : IDisposable
{
    GameServer.Server server;

    void Start(string script)
    {
        server = Game.StartWithServer(script);
    }

    public void Dispose()
    {
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    /// <summary>
    /// Builds one entry of a property update the way the server sends it, with sort 2 and the tag
    /// as its type.
    /// </summary>
    static property Value(ActorBaseTag _tag, int _data)
    {
        property p = new property();
        p.sort = 2;
        p.type = (uint)_tag;
        p.data = _data;
        return p;
    }

    /// <summary>
    /// Builds the main player's info straight from a b102 message, with no connection.
    /// </summary>
    static MainPlayerInfo NewPlayer(int _level, int _exp)
    {
        pt_usr_info_b102 pt = new pt_usr_info_b102();
        pt.uid = 9;
        pt.prof = 3;
        pt.level = (uint)_level;
        pt.exp = (uint)_exp;
        return new MainPlayerInfo(pt);
    }

    [Fact]
    public void EnteringTheGameBuildsThePlayerPutsItInItsSceneAndFollowsTheServer()
    {
        Start(@"{ ""connect"": [
            { ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""camp"": 2, ""level"": 1, ""exp"": 50, ""coin"": 1000,
                ""diamond"": 5, ""bind_diamond"": 7, ""hp"": 300, ""server_time"": 1000 } },
            { ""pt_req_load_scene_b104"": { ""scene"": 1, ""x"": 10, ""y"": 0, ""z"": 20 } },
            { ""pt_error_info_d001"": { ""error"": 11, ""msg"": [] } } ],
          ""answers"": { ""pt_action_int_d003:1721"": [
            { ""pt_req_load_scene_b104"": { ""scene"": 2, ""x"": 4, ""y"": 0, ""z"": 6 } },
            { ""pt_update_property_b105"": { ""property_list"": [
                { ""sort"": 2, ""type"": 7, ""data"": 1500 }, { ""sort"": 2, ""type"": 1, ""data"": 2 }, { ""sort"": 2, ""type"": 2, ""data"": 30 } ] } } ] } }");
        Game.Until(() => GameCenter.curGameStage is CityStage && GameCenter.curMainPlayer != null);

        MainPlayerInfo info = GameCenter.mainPlayerMng.MainPlayerInfo;
        // camp 2 maps to CampType.BLUE and uid 9 becomes the 9UL instance id.
        Assert.Equal(new object[] { 9UL, "Kai", 1, 50, 1000, 5, 7, CampType.BLUE, 1 },
            new object[] { info.ServerInstanceID, info.Name, info.Level, info.CurExp, info.GoldCount, info.DiamondCount, info.BindDiamondCount, info.PlayerCamp, info.SceneID });
        Assert.Same(info, GameCenter.curMainPlayer.actorInfo);
        Assert.Equal(new Vector3(10, 0, 20), GameCenter.curMainPlayer.transform.position);
        // The sector's column and row equal the load position's x 10 and z 20.
        Assert.Equal(new object[] { 1, SceneType.CITY, 10, 20 }, new object[] { GameCenter.curGameStage.SceneID, GameCenter.curGameStage.SceneType,
            GameCenter.curMainPlayer.curSector.c, GameCenter.curMainPlayer.curSector.r });
        // The error 11 sent on connect posts this message.
        Game.Until(() => GameCenter.messageMng.messageList.Any(m => m.text == "Please enter a name"));

        int coin = 0;
        int expGot = 0;
        info.OnBaseUpdate += (tag, value, init) => { if (tag == ActorBaseTag.Coin) coin = value; };
        info.OnBaseDiffUpdate += (tag, delta, init) => { if (tag == ActorBaseTag.Exp) expGot = delta; };
        // Sends action 1721 with scene 2; the reply loads scene 2 and updates coin to 1500, level
        // to 2 and exp to 30.
        GameCenter.flyShoesMng.C2S_AskFlyToScene(2);
        Game.Until(() => expGot != 0 && GameCenter.curGameStage.SceneID == 2 && GameCenter.curMainPlayer != null);

        Assert.True(server.Lines.Any(l => l.StartsWith("recv pt_action_int_d003 ") && l.Contains("\"action\":1721") && l.Contains("\"data\":2")));
        // expGot 80 is the 50 left of level 1's 100 plus 30 into level 2.
        Assert.Equal(new object[] { 1500, 1500, 2, 30, 80 }, new object[] { coin, info.GoldCount, info.Level, info.CurExp, expGot });
        Assert.Equal(new Vector3(4, 0, 6), GameCenter.curMainPlayer.transform.position);
        Assert.Equal(SceneType.PEACEFIELD, GameCenter.curGameStage.SceneType);
    }

    [Fact]
    public void ExperienceGotAcrossLevelsAddsWhatEachLevelStillNeeded()
    {
        Game.Start();
        MainPlayerInfo info = NewPlayer(1, 50);
        int got = -1;
        info.OnBaseDiffUpdate += (tag, delta, init) => { if (tag == ActorBaseTag.Exp) got = delta; };

        // Level goes up first, so the next exp update counts the levels crossed from level 1 at
        // 50.
        info.ChangeValue(Value(ActorBaseTag.Level, 3));
        info.ChangeValue(Value(ActorBaseTag.Exp, 20));
        // 50 left of level 1's 100, all 200 of level 2, and 20 into level 3
        Assert.Equal(new[] { 3, 20, 270, 300 }, new[] { info.Level, info.CurExp, got, info.MaxExp });

        info.ChangeValue(Value(ActorBaseTag.Exp, 45));
        // Within one level the change is just the difference: 45 - 20 = 25.
        Assert.Equal(25, got);
    }

    [Fact]
    public void ValuesChangeWithTheirDifferenceAndTheStaminaLimitAddsTheVipBonus()
    {
        Game.Start();
        MainPlayerInfo info = NewPlayer(1, 0);
        ActorBaseTag changed = ActorBaseTag.Level;
        int diff = 0;
        info.OnBaseDiffUpdate += (tag, delta, init) => { changed = tag; diff = delta; };

        info.ChangeValue(Value(ActorBaseTag.Diamond, 30));
        Assert.Equal(new object[] { ActorBaseTag.Diamond, 30, 30 }, new object[] { changed, diff, info.DiamondCount });
        info.ChangeValue(Value(ActorBaseTag.Diamond, 12));
        // The diff is new minus old: 12 - 30 = -18.
        Assert.Equal(new[] { -18, 12 }, new[] { diff, info.DiamondCount });

        // paraConfig 811 (100) plus the exSpLimit of VIP level 0 (0)
        Assert.Equal(100, info.MaxTirdValue);
        // Compared to 3 decimal places, since it is a float.
        Assert.Equal(2f, info.AttackDistance, 3);
    }
}
