// The skill and rank windows against the server stand-in (skills.json), from the boot on: Ann
// (level 30, 1000 gold, 15 diamonds, 50 honour, 5 emblems, rank 3 of camp 3) enters the game.
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test boots the game from skills.json, which sits beside this source file. It then drives
/// the skill or rank window and checks labels, local messages and the actions sent.
/// </summary>
public class SkillTests : IDisposable
{
    GameServer.Server server;
    /// <summary>
    /// Path prefixes for the skill window and the rank window's base panel.
    /// </summary>
    const string S = "Skill_Wnd/skill/", B = "Rank (Texture)/base/";

    public void Dispose()
    {
        NetMsgMng.Close();
        if (server != null) server.Stop();
    }

    /// <summary>
    /// CallerFilePath is filled in at compile time with this source's own path, so the file
    /// resolves beside it whatever the working directory.
    /// </summary>
    static string Here(string file, [CallerFilePath] string me = "")
    {
        return Path.Combine(Path.GetDirectoryName(me), file);
    }

    // Enters the game (the inscriptions come last) and opens the window, if any.
    void Enter(string open)
    {
        server = Game.StartWithServer(File.ReadAllText(Here("skills.json")));
        // The inscriptions come last in the script, so once skill 101's inscription reaches level
        // 3, every earlier message has been handled.
        Game.Until(() => GameCenter.curGameStage is CityStage && GameCenter.skillMng.SkillInscriptionInfo.Level(101) == 3);
        if (open != null) Game.Do("open " + open);
    }

    /// <summary>
    /// Joins the label texts with "|", so one assertion covers several labels in the given order.
    /// </summary>
    static string Texts(string dir, params string[] paths)
    {
        return string.Join("|", paths.Select(p => UIConsole.Find("UIRoot/" + dir + p).GetComponent<UILabel>().text));
    }

    static bool Shown(string path)
    {
        // Counts any object that is found. Unlike the relic tests, it does not check
        // activeInHierarchy.
        return UIConsole.Find("UIRoot/" + path) != null;
    }

    static int LastMessage()
    {
        return GameCenter.messageMng.messageList.Last().messID;
    }

    void Sent(string pt, params string[] parts)
    {
        // Waits until the server has seen a message of that name containing every given part.
        Game.Until(() => Game.Received(server, pt, parts));
    }

    [Fact]
    public void SkillWindowShowsLearnedAndLockedSlotsAndTheSelectedSkill()
    {
        Enter("SKILLUPGRADE");
        // Slots 1 and 2 are learned. Slot 3 is locked and shows its unlock text.
        Assert.Equal("[b]Quick slash|1/2|[b]Whirlwind|2/3|[b]Quake|35级解锁", Texts(S + "skills/", "slot1/name", "slot1/learned/lv", "slot2/name", "slot2/learned/lv", "slot3/name", "slot3/locked/unlock"));
        // Clicking the locked slot reports that the slot takes no touch, so the selection stays on
        // slot 1.
        Assert.Contains("takes no touch", Game.Do("click UIRoot/" + S + "skills/slot3"));
        Assert.Equal("[b]50%\n100|[b]75%\n150|Player level 10 required|200", Texts(S, "des", "next", "need", "coin"));
        Game.Do("click UIRoot/" + S + "skills/slot2");
        // The unmet level 40 is coloured red, and a skill-point need is added on the same line.
        Assert.Equal("[b]125%\n200|[b]150%\n260|Player level [FF0000]40 required, skill points 2\n|500", Texts(S, "des", "next", "need", "coin"));
    }

    [Fact]
    public void LevelUpSendsTheSkillAndAtTheCapMaxShows()
    {
        Enter("SKILLUPGRADE");
        Game.Do("click UIRoot/" + S + "upBtn");
        // The level-up carries action 1381 and the skill id 101.
        Sent("pt_action_int_d003", "\"action\":1381", "\"data\":101");
        Game.Until(() => Texts(S, "skills/slot1/learned/lv") == "2/2");
        // At 2 of 2, max shows and both the level-up button and the next-level text are removed.
        Assert.True(Shown(S + "max") && !Shown(S + "upBtn") && !Shown(S + "next"));
    }

    [Fact]
    public void RunesAreChosenOrActivatedAndAPricedRuneNeedsDiamonds()
    {
        Enter("SKILLUPGRADE");
        string rune = "click UIRoot/" + S + "runes/Single_sealbox(Clone)#";
        Game.Do(rune + 2);
        Assert.Equal("符文效果：The foe bleeds", Texts(S, "runeDes"));
        Game.Do("click UIRoot/" + S + "chooseBtn");
        // Choosing sends action 1014 with the skill 101 and rune 202. Activating, below, sends
        // 1013.
        Sent("pt_action_two_int_d012", "\"action\":1014", "\"data_One\":101", "\"data_Two\":202");
        Game.Until(() => GameCenter.skillMng.skillDic[101].SkillCurRune == 202);
        Game.Do(rune + 3);
        Game.Do("click UIRoot/" + S + "activateBtn");
        Sent("pt_action_two_int_d012", "\"action\":1013", "\"data_Two\":203");
        Game.Until(() => GameCenter.skillMng.skillDic[101].SkillRuneGet.Contains(203));
        Game.Do(rune + 4);
        Game.Do("click UIRoot/" + S + "activateBtn");
        // The fourth rune has a price, so activating it first asks for confirmation.
        Assert.Equal("Spend 100 diamonds to unlock this rune?", GameCenter.messageMng.messageList.Last().text);
        Game.Do("click UIRoot/MessgeUI/ok");
        // Confirming with only 15 diamonds posts message 137. Confirming that message opens the
        // recharge window.
        Assert.Equal(137, LastMessage());
        Game.Do("click UIRoot/MessgeUI/ok");
        Assert.Equal(GUIType.CHARGEVIP, GameCenter.uIMng.CurOpenType);
        // Checked once, so the priced rune was never requested.
        Assert.False(Game.Received(server, "pt_action_two_int_d012", "\"data_Two\":204"));
    }

    [Fact]
    public void PresetTabsAskTheirRunesAndTabAndAutoUseStayAfterReopening()
    {
        Enter("SKILLUPGRADE");
        string click = "click UIRoot/" + S;
        // Switching tabs away and back selects tab 1 before its rune is chosen.
        Game.Do(click + "configs/2");
        Game.Do(click + "configs/1");
        Game.Do(click + "runes/Single_sealbox(Clone)#2");
        Game.Do(click + "chooseBtn");
        Game.Until(() => GameCenter.skillMng.skillDic[101].SkillCurRune == 202);
        Game.Do(click + "configs/2");
        // Going to tab 2 asks for that tab's rune 201 with action 1014.
        Sent("pt_action_two_int_d012", "\"action\":1014", "\"data_Two\":201");
        Game.Do(click + "skills/slot1/auto");
        // The window is released and opened again, so the tab and the toggles must survive a
        // rebuild.
        GameCenter.uIMng.ReleaseGUI(GUIType.SKILLUPGRADE);
        Game.Do("open SKILLUPGRADE");
        // The "show" output marks tab 2 as the selected one.
        Assert.Contains("2 [x]", Game.Do("show"));
        Assert.False(UIConsole.Find("UIRoot/" + S + "skills/slot1/auto").GetComponent<UIToggle>().value);
        Assert.True(UIConsole.Find("UIRoot/" + S + "skills/slot2/auto").GetComponent<UIToggle>().value);
    }

    [Fact]
    public void InscriptionsSumTheirLevelsAndARowSendsOnlyWhatIsAffordable()
    {
        Enter(null);
        SkillInscriptionInfo inscriptions = GameCenter.skillMng.SkillInscriptionInfo;
        // Lines already reached are coloured green and the next one grey, each closed by [-] and a
        // CRLF.
        Assert.Equal("[53E238]Cooldown -5%[-]\r\n[858686]Cooldown -10%[-]\r\n", inscriptions.Des(101));
        // The prefab is loaded from the SkillData folder. ResRoot is reset afterwards, so later
        // loads use the default root.
        EngineLoop.ResRoot = Here("SkillData");
        GameObject row = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("GUI/Single_inscription"));
        EngineLoop.ResRoot = null;
        row.name = "row";
        // Putting the row under UIRoot lets the "row/" paths find it.
        row.transform.parent = GameCenter.uIMng.uIRoot.transform;
        row.GetComponent<SkillInscriptionUI>().Init(inscriptions.GetSkillInscriptionUIInfo(303));
        // Inscription 303 is not open yet. Its material, 5 of 8, is short and shown in red, and
        // its open button has no handler.
        Assert.Equal("Cold|Slow +0%|0|100|[ff0000]5/8", Texts("row/", "name", "des", "level", "fee/coin", "fee/material"));
        Assert.Contains("takes no touch", Game.Do("click UIRoot/row/openBtn"));
        row.GetComponent<SkillInscriptionUI>().Init(inscriptions.GetSkillInscriptionUIInfo(301));
        // Inscription 301 is affordable at 5 of 3, so its level-up goes to the server.
        Assert.Equal("Keen edge|Damage +10%|2|150|5/3", Texts("row/", "name", "des", "level", "fee/upCoin", "fee/upMaterial"));
        Game.Do("click UIRoot/row/upBtn");
        Sent("pt_action_int_d003", "\"action\":1383", "\"data\":1");
    }

    [Fact]
    public void RankWindowListsTheCampsRanksFromLevelTwoAndShowsAnotherRankWithTheWayBack()
    {
        Enter("MILITARY");
        // Opening the rank window sends both 1384 and 1385 before the honour label fills.
        Sent("pt_action_int_d003", "\"action\":1384");
        Sent("pt_action_int_d003", "\"action\":1385");
        Game.Until(() => Texts(B, "honor") == "[b]40/200");
        string row = B + "ranks/Single_Rankbar(Clone)#";
        Assert.Equal("[b]Corporal|[b]Sergeant|[b]Captain", Texts(row, "1/name", "2/name", "3/name"));
        // The player's own rank 2 carries the mine marker and starts selected.
        Assert.True(Shown(row + "2/mine") && UIConsole.Find("UIRoot/" + row + "2").GetComponent<UIToggle>().value);
        Assert.Equal("[b]HP+     300\nIntellect+     30\n|[b]30/120|[ffffff]Iron|[ffffff]Diamond", Texts(B, "prop", "exp/num", "rewards/ItemUI(Clone)#1/name", "rewards/ItemUI(Clone)#2/name"));
        Assert.False(Shown(B + "locked") || Shown(B + "back"));
        Game.Do("click UIRoot/" + row + "3");
        Assert.Equal("[b]HP+     400\nIntellect+     40\n", Texts(B, "prop"));
        // Viewing another rank shows it as locked and offers the way back.
        Assert.True(Shown(B + "locked") && Shown(B + "back"));
        Game.Do("click UIRoot/" + B + "back");
        // back restores rank 2's properties and hides itself again.
        Assert.Equal("[b]HP+     300\nIntellect+     30\n", Texts(B, "prop"));
        Assert.False(Shown(B + "back"));
    }

    [Fact]
    public void ThePrizeIsClaimedAndTheTipGoes()
    {
        Enter("MILITARY");
        // The claim button appears only after the rank data arrives.
        Game.Until(() => Shown(B + "getRewardBtn"));
        Assert.True(Shown("Rank (Texture)/tabs/base/tip") && !Shown(B + "hasGot"));
        Game.Do("click UIRoot/" + B + "getRewardBtn");
        Sent("pt_action_int_d003", "\"action\":1388");
        Game.Until(() => Shown(B + "hasGot"));
        // The claim replaces the button with hasGot and clears the tab's tip.
        Assert.False(Shown(B + "getRewardBtn") || Shown("Rank (Texture)/tabs/base/tip"));
    }

    [Fact]
    public void RankSkillsChangeOnConfirmAndLevelUpOnlyWithRankAndResources()
    {
        Enter("MILITARY");
        Game.Until(() => Texts(B, "skills/1/name") == "[b]Rally");
        Assert.Equal("[b]LV.1|Captain|War cry|军衔达到", Texts(B, "skills/1/lv", "next/rank", "next/name", "next/des1"));
        Game.Do("click UIRoot/" + B + "skills/2");
        // Choosing the second skill first asks for confirmation with message 611. The confirmation
        // then sends 1386 with 511.
        Assert.Equal(611, LastMessage());
        Game.Do("click UIRoot/MessgeUI/ok");
        Sent("pt_action_int_d003", "\"action\":1386", "\"data\":511");
        Game.Do("click UIRoot/" + B + "addLev/2");
        Game.Do("click UIRoot/" + B + "skillDes/upBtn");
        // Levels 2 and 3 are refused on the client, with messages 612 and 613.
        Assert.Equal(612, LastMessage());
        Game.Do("click UIRoot/" + B + "addLev/3");
        Game.Do("click UIRoot/" + B + "skillDes/upBtn");
        Assert.Equal(613, LastMessage());
        Game.Do("click UIRoot/" + B + "addLev/1");
        // Level 1 is affordable, with 50 honour held against 20 needed.
        Assert.Equal("[b]Rally|Honour|50/20|100", Texts(B + "skillDes/", "name", "consumeName", "have", "gold"));
        Game.Do("click UIRoot/" + B + "skillDes/upBtn");
        Sent("pt_action_int_d003", "\"action\":1387", "\"data\":501");
    }

    [Fact]
    public void TheShopTabOpensTheHonourShop()
    {
        Enter("MILITARY");
        Game.Do("click UIRoot/Rank (Texture)/tabs/mall");
        Assert.Equal(MallType.HORNORMALL, UIConsole.Find("UIRoot/Rank (Texture)/mall").GetComponent<NomalMallWnd>().CurMallType);
        // The shop tab replaces the base panel instead of showing beside it.
        Assert.False(Shown("Rank (Texture)/base"));
    }
}
