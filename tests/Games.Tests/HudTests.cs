// HUD pieces and components, from the boot on against the server stand-in. Components whose
// window is not in this slice come from test views and files under HudData, read while the
// persistent data path points there.
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using st.net.NetBase;
using UnityEngine;
using Xunit;

public class HudTests : IDisposable
{
    GameServer.Server server;

    // the main player (30 of 100 HP) enters the field (scene 2)
    const string Player = @"{ ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""level"": 1, ""hp"": 30 } },
        { ""pt_update_property_b105"": { ""property_list"": [ { ""sort"": 1, ""type"": 1, ""data"": 100 } ] } },
        { ""pt_req_load_scene_b104"": { ""scene"": 2 } }";
    // asking to fly loads that scene
    static string FlyTo(int _scene)
    {
        // Answers action 1721 with a load of the given scene.
        return @"{ ""pt_action_int_d003:1721"": [ { ""pt_req_load_scene_b104"": { ""scene"": " + _scene + " } } ] }";
    }

    void Start(string connect, string answers = "{}")
    {
        // connect is appended after Player, so a non-empty one must begin with a comma, as at 531
        // and 576; answers defaults to an empty object.
        server = Game.StartWithServer(@"{ ""connect"": [ " + Player + connect + @" ], ""answers"": " + answers + " }");
    }

    public void Dispose()
    {
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    static T FromData<T>(Func<T> load, [CallerFilePath] string me = "")
    {
        // CallerFilePath supplies this source file's path at compile time, so HudData is found
        // beside it; the finally step puts ResRoot back to null even when load throws.
        EngineLoop.ResRoot = Path.Combine(Path.GetDirectoryName(me), "HudData");
        try { return load(); }
        finally { EngineLoop.ResRoot = null; }
    }

    internal static T View<T>(string name) where T : Component
    {
        // Only Resources.Load runs while ResRoot points at HudData. Unity's Instantiate names the
        // copy with "(Clone)", so it is renamed to let paths like "ObtainObject/btn" find it.
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(FromData(() => Resources.Load("GUI/" + name)));
        go.name = name;
        return go.GetComponent<T>();
    }

    static void SetHp(int _hp)
    {
        property p = new property();
        p.sort = 2;
        p.type = (uint)ActorBaseTag.CurHP;
        p.data = _hp;
        // Sets the current HP through the same property change path that the server updates use.
        GameCenter.mainPlayerMng.MainPlayerInfo.ChangeValue(p);
    }

    [Fact]
    public void HpWarningShowsAtThirtyPercentOrLessOutsideTheCity()
    {
        Start("", FlyTo(1));
        Game.Until(() => GameCenter.curMainPlayer != null && GameCenter.curMainPlayer.MaxHp == 100);
        GameObject warn = new GameObject("warn");
        // Unity defers Awake and OnEnable of components added to an inactive object, so hp is
        // assigned before HpWarning first runs.
        warn.SetActive(false);
        GameObject hp = warn.AddComponent<HpWarning>().hp = new GameObject("hp");
        warn.SetActive(true);

        Game.Frames(1);
        // 30 of 100 HP is 30 percent, so the warning shows; 31 is above it and hides the warning.
        Assert.True(hp.activeSelf);
        SetHp(31);
        Game.Frames(1);
        Assert.False(hp.activeSelf);

        SetHp(10);
        GameCenter.flyShoesMng.C2S_AskFlyToScene(1);
        Game.Until(() => GameCenter.curGameStage.SceneType == SceneType.CITY && GameCenter.curMainPlayer != null);
        Game.Frames(1);
        // 10 HP would warn in the field, but after flying to the city (scene 1) the warning stays
        // hidden.
        Assert.False(hp.activeSelf);
    }

    [Fact]
    public void KillStreakPopupShowsTheCountAndTheDamageRankingItsTopFiveAndQuitsTheDungeon()
    {
        Start(@", { ""pt_battle_report_d2b1"": { ""continue_kill"": 5 } },
            { ""pt_battle_damage_info_d2b2"": { ""self_damage"": 70, ""battle_damage_list"": [ { ""name"": ""Ann"", ""damage"": 300 },
                { ""name"": ""Bo"", ""damage"": 900 }, { ""name"": ""Cy"", ""damage"": 150 }, { ""name"": ""Di"", ""damage"": 600 },
                { ""name"": ""Ed"", ""damage"": 50 }, { ""name"": ""Fay"", ""damage"": 450 } ] } }");
        GameCenter.uIMng.GenGUI(GUIType.BATTLEFKILL, true);
        GameCenter.uIMng.GenGUI(GUIType.DAMAGESTATISTICSWND, true);
        ContinueKillWnd kill = GameCenter.uIMng.GetGui<ContinueKillWnd>();
        DamageStatisticsWnd damage = GameCenter.uIMng.GetGui<DamageStatisticsWnd>();
        Game.Until(() => kill.continueKill.text == "5" && damage.selfDamage.text == "[b]70");

        // Sorted by damage, highest first, and cut to five: Ed's 50 is left out.
        Assert.Equal(new[] { "[b]Bo", "[b]Di", "[b]Fay", "[b]Ann", "[b]Cy" }, damage.playerName.Select(l => l.text));
        Assert.Equal(new[] { "[b]900", "[b]600", "[b]450", "[b]300", "[b]150" }, damage.playerDamage.Select(l => l.text));
        Assert.All(damage.tips, t => Assert.True(t.activeSelf));
        Game.Frames(85);
        Assert.NotNull(GameCenter.uIMng.GetGui<ContinueKillWnd>());
        Game.Frames(10);
        // The streak popup is still up after 85 frames and gone after 95.
        Assert.Null(GameCenter.uIMng.GetGui<ContinueKillWnd>());

        Game.Do("click UIRoot/DamageStatisticsWnd/quit");
        // Quitting sends action 17 and closes the damage window.
        Game.Until(() => Game.Received(server, "pt_action_d002", "\"action\":17"));
        Assert.Null(GameCenter.uIMng.GetGui<DamageStatisticsWnd>());
    }

    [Fact]
    public void ObtainRowOpensTheWindowOfItsSourceAndInADungeonShowsMessage481()
    {
        Start("", FlyTo(3));
        Game.Until(() => GameCenter.curGameStage is CityStage && GameCenter.curMainPlayer != null);
        ObtainObject row = View<ObtainObject>("ObtainObject");
        row.FillSource(ConfigMng.Instance.GetSourceRef(1));
        Assert.Equal(new[] { "Hero info", "Role" }, new[] { row.obtainName.text, row.obtainSysName.text });

        Game.Do("click ObtainObject/btn");
        Assert.NotNull(GameCenter.uIMng.GetGui<StateWnd>());

        GameCenter.flyShoesMng.C2S_AskFlyToScene(3);
        Game.Until(() => GameCenter.curGameStage is DungeonStage && GameCenter.curMainPlayer != null);
        Game.Do("click ObtainObject/btn");
        // In the dungeon (scene 3) the same click gives a message and opens no window.
        Assert.Equal("Not available in this scene", GameCenter.messageMng.messageList.Last().text);
        Assert.Null(GameCenter.uIMng.GetGui<StateWnd>());
    }

    [Fact]
    public void BuffsGuideArrowTitleAndMapShowWhatTheirDataSays()
    {
        // Buffs 101 (level 3, 120 seconds), 103 (level 1) and 102 (level 2), the last two with
        // time 0.
        Start(@", { ""pt_update_buff_b110"": { ""buff_list"": [ { ""buff_id"": 101, ""lev"": 3, ""time"": 120 },
            { ""buff_id"": 103, ""lev"": 1, ""time"": 0 }, { ""buff_id"": 102, ""lev"": 2, ""time"": 0 } ] } }");
        Game.Until(() => GameCenter.mainPlayerMng.MainPlayerInfo != null && GameCenter.mainPlayerMng.MainPlayerInfo.BuffList.Count == 3);

        BuffGroup group = View<BuffGroup>("BuffGroup");
        group.FillBuffList(GameCenter.mainPlayerMng.MainPlayerInfo.BuffList);
        Game.Do("click BuffGroup/show");
        Assert.True(group.buffGroup.activeSelf);
        BuffItem[] rows = group.buffParent.GetComponentsInChildren<BuffItem>().Where(r => r.gameObject.activeSelf).ToArray();
        Assert.Equal(new[] { "Swift", "3 Lv", "120S", "Poison", "2 Lv" },
            rows.SelectMany(r => new[] { r.buffName, r.buffLevel, r.buffContinue }).Where(l => l.gameObject.activeSelf).Select(l => l.text));
        Assert.Equal(new[] { "buff_swift", "buff_poison" }, group.parentGird.GetComponentsInChildren<BuffTitle>()
            .Where(t => t.gameObject.activeSelf).Select(t => t.buffIcon.spriteName));
        Game.Until(() => rows[0].buffContinue.text != "120S");
        // The countdown drops one second at a time, from 120S to 119S.
        Assert.Equal("119S", rows[0].buffContinue.text);

        NewBieArrowTip arrow = View<NewBieArrowTip>("NewBieArrowTip");
        arrow.FillInfo(ConfigMng.Instance.GetNewGuideRef(5), new Vector3(100, 50, 0), new Vector3(40, 20, 0));
        // With a target at (100, 50) and size (40, 20), guide 5 puts the arrow at (170, -15) and
        // shows only the up arrow.
        Assert.Equal(new Vector3(170, -15, 0), arrow.transform.localPosition);
        Assert.Equal(new[] { true, false, false, false }, new[] { arrow.up.activeSelf, arrow.down.activeSelf, arrow.left.activeSelf, arrow.right.activeSelf });
        Assert.Equal("Tap here", arrow.showText.text);

        title_obj got = new title_obj();
        got.title = 2;
        TitleInfo title = new TitleInfo(got);
        // A title object with id 2 counts as got.
        Assert.Equal(new object[] { true, "Dragon Slayer" }, new object[] { title.HadGot, title.Name });

        // The map file named "test" is read from HudData and gives a 4 by 3 map.
        MapConfig map = FromData(() => new MapConfig("test"));
        Assert.Equal(new uint[] { 4, 3 }, new[] { map.map_x, map.map_y });
    }
}
