/*
 * Wraps one row of the daily-activity table (ActivitiesRef) together with a server record of how
 * many times the player has done it, and derives display text, a progress state and a click action
 * from them. Every getter falls back to a neutral value (0, -1 or an empty string) when the row is
 * null. Whether the activity is open comes from the main player's unlocked functions or level.
 * Extra allowed runs come from the VIP table row for the player's VIP level. UpdateNewFuntion
 * records a baseline of whether the activity is already open; IsNewFunction then flags an activity
 * that opened after that baseline until SetNewFuctoin marks it seen.
 */
using UnityEngine;
using System;

public class ActivityEveryDaysData
{
    protected ActivitiesRef curRef;
    /// <summary>
    /// Server-side run counter, created empty in the constructor and filled through
    /// UpdateCurActivityDot by ActivityEveryDaysInfo when an activity packet arrives.
    /// </summary>
    protected ActivityEveryDaysSerData curSerData;
    /// <summary>
    /// Baseline flag: true once the activity was open at a baseline call or was marked seen through
    /// SetNewFuctoin.
    /// </summary>
    protected bool isInitFunctionOpen;
    public ActivityEveryDaysData(ActivitiesRef _curRef)
    {
        curRef = _curRef;
        // Every instance gets its own empty server record, so CurSerData is non-null right after
        // construction.
        curSerData = new ActivityEveryDaysSerData();
    }

    /// <summary>
    /// Logs an error when the server record is null but still returns it, so callers keep their own
    /// null checks.
    /// </summary>
    public ActivityEveryDaysSerData CurSerData { get { if (curSerData == null) { Debug.LogError("当前的服务器服务为Null"); } return curSerData; } }
    /// <summary>
    /// ID
    /// </summary>
    public int ID { get { return curRef == null ? 0 : curRef.id; } }
    /// <summary>
    /// camp
    /// </summary>
    public int Camp { get { return curRef == null ? -1 : curRef.camp; } }
    /// <summary>
    /// True only for an activity that is open now but was not open when UpdateNewFuntion last took
    /// the baseline, and that has not been marked through SetNewFuctoin since.
    /// </summary>
    public bool IsNewFunction { get { return !isInitFunctionOpen && IsOpen; } }
    /// <summary>
    /// IndexID
    /// </summary>
    public int IndexID { get { return curRef == null ? 0 : curRef.indexId; } }
    /// <summary>
    /// Snapshots the current IsOpen into the baseline; calling it while the activity is closed sets
    /// the flag back to false, undoing an earlier SetNewFuctoin.
    /// </summary>
    public void UpdateNewFuntion() { isInitFunctionOpen = IsOpen ? true : false; }
    public void SetNewFuctoin() { isInitFunctionOpen = true; }
    /// <summary>
    /// name
    /// </summary>
    public string Name { get { return curRef == null ? string.Empty : curRef.name; } }
    /// <summary>
    /// actText
    /// </summary>
    public string Des { get { return curRef == null ? string.Empty : curRef.actText; } }
    /// <summary>
    /// productName
    /// </summary>
    public string TypeName { get { return curRef == null ? string.Empty : curRef.productName; } }
    /// <summary>
    /// actTimes + VIPAddCount（VIP加成的次数）
    /// </summary>
    public int ActoinNum { get {  return curRef != null? curRef.actTimes + VIPAddCount : VIPAddCount; } }
    /// <summary>
    /// 当前次数/(actTimes + VIPAddCount)
    /// </summary>
    public string ActoinNumTest { get { int temp = CurSerData != null? CurSerData.CurActivityDot : 0; return curRef != null? temp + "/" + (curRef.actTimes + VIPAddCount): temp + "/" + VIPAddCount; } }
    /// <summary>
    /// actRewards
    /// </summary>
    public string GetActivityCount { get { return curRef == null ? string.Empty : curRef.actRewards.ToString(); } }
    /// <summary>
    /// Builds a path-like string from the VIP level's tens and ones digits, always ending in a ones
    /// segment: level 12 gives "/vip/v1/v2", level 10 gives "/vip/v1/v0", level 5 gives "/vip/v5"
    /// and level 0 gives "/vip/v0". Missing player info counts as level 0.
    /// </summary>
    public string VIPLevelTest { get { int vipLv = GameCenter.mainPlayerMng.MainPlayerInfo != null ? GameCenter.mainPlayerMng.MainPlayerInfo.VipLev : 0; string s = vipLv / 10 > 0 ? "/v" + (vipLv / 10).ToString() : string.Empty; string f = vipLv % 10 > 0 ? "/v" + (vipLv % 10).ToString() : "/v0"; return "/vip" + s + f; } }

    /// <summary>
    /// Progress state used for sorting and display: a closed activity is NotOpen; an open one is
    /// Finish once the server count reaches ActoinNum (actTimes plus VIPAddCount) and Process
    /// before that. With actTimes 10 and no VIP bonus, a count of 3 gives Process and 10 gives
    /// Finish. NewFunction is never returned here.
    /// </summary>
    public State CurState
    {
        get
        {
            // IsOpen uses the unlocked-function check when both sysIdOne and sysIdTwo are
            // non-zero, and otherwise compares the player's level with openLv.
            if (IsOpen)
            {
                // A missing server record counts as zero runs done.
                int num = CurSerData != null ? CurSerData.CurActivityDot : 0;
                return num >= ActoinNum ? State.Finish : State.Process;
            }
            return State.NotOpen;
        }
    }

    /// <summary>
    /// 拿到VIP加成的次数
    /// </summary>
    public int VIPAddCount
    {
        get
        {
            int vipLv = VIPLevel;
            // A level with no VIP row yields null, which each case that reads the row turns into
            // 0.
            VIPexpRef refData = ConfigMng.Instance.GetVipRef(vipLv);
            int addCount = 0;
            // The row id is cast straight to IDType, so ids must follow the IDType numbering; an
            // id with no matching case goes to default and adds nothing.
            switch ((IDType)ID)
            {
                case IDType.None:
                    addCount = 0;
                    break;
                case IDType.Arene:
                    break;
                case IDType.Fight:
                    break;
                case IDType.GoldMonst:
                    break;
                case IDType.Farm:
                    break;
                case IDType.HeroChallenge:
                    break;
                case IDType.PostTask:
                    // Only PostTask and SearchTreasure gain extra runs, ten per VIP table unit:
                    // exWantedTimes 2 gives 20 extra runs for PostTask, and exArchTimes works the
                    // same way for SearchTreasure.
                    addCount = refData != null ? refData.exWantedTimes * 10 : 0;
                    break;
                case IDType.SearchTreasure:
                    addCount =refData != null? refData.exArchTimes * 10: 0;
                    break;
                case IDType.WildBoss:
                    break;
                case IDType.MorningCampTask:
                    break;
                case IDType.SunCampTask:
                    break;
                case IDType.SendSomething:
                    break;
                case IDType.SendHurtedMan:
                    break;
                case IDType.MonningCampTrafic:
                    break;
                case IDType.SunCampTrafic:
                    break;
                case IDType.ForestHole:
                    break;
                case IDType.NaturalDisasters:
                    break;
                case IDType.BadDreamer:
                    break;
                case IDType.FreezeTop:
                    break;
                case IDType.DeepHole:
                    break;
                case IDType.Traval:
                    break;
                case IDType.BossChallenge:
                    break;
                case IDType.StoryDungon:
                    break;
                case IDType.MonningMaterial:
                    break;
                case IDType.SunMaterial:
                    break;
                case IDType.FireGirl:
                    break;
                case IDType.GuildeTask:
                    addCount = 0;
                    break;
                default:
                    break;
            }
            return addCount;
        }
    }







    /// <summary>
    /// VIPLevel
    /// </summary>
    protected int VIPLevel { get { return GameCenter.mainPlayerMng.MainPlayerInfo != null? GameCenter.mainPlayerMng.MainPlayerInfo.VipLev : 0;} }
    /// <summary>
    /// functiontype
    /// </summary>
    protected ActionType CurAcionType { get { return curRef != null ? (ActionType)curRef.functionType : ActionType.None; } }
    /// <summary>
    /// pathfindNPC
    /// </summary>
    protected int Npc { get { return curRef == null ? 0 : curRef.pathfindNPC; } }
    /// <summary>
    /// SystemID
    /// </summary>
    protected int SystemID { get { return curRef == null ? 0 : curRef.sysIdOne; } }
    /// <summary>
    /// SystemSecID
    /// </summary>
    protected int SystemSecID { get { return curRef == null ? 0 : curRef.sysIdTwo; } }
    /// <summary>
    /// openLv
    /// </summary>
    protected int OpenLv { get { return curRef == null ? 0 : curRef.openLv; } }
    /// <summary>
    /// 是否开通
    /// </summary>
    protected bool IsOpen { get { bool isFunction = true; if (SystemID != 0 && SystemSecID != 0) { isFunction = GameCenter.mainPlayerMng.IsOpenFun((FunctionType)SystemID, SystemSecID); } else { isFunction = GameCenter.mainPlayerMng.MainPlayerInfo.Level >= OpenLv; } return isFunction; } }

    /// <summary>
    /// 触发行为
    /// </summary>
    public void Action()
    {
        // The row's functionType chooses the response; None and values with no case do nothing.
        switch (CurAcionType)
        {
            case ActionType.None:
                break;
            case ActionType.OpenAreneWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.ARENE);
                break;
            case ActionType.OpenTrialsWnd:
                NewTrialMainWnd.OpenTrialsWndByType(TrialsOpenType.Exp);
                break;
            case ActionType.OpenGebulingWnd:
                NewTrialMainWnd.OpenTrialsWndByType(TrialsOpenType.Gold);
                break;
            case ActionType.OpenHeroChallengeWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER);
                break;
            case ActionType.OpenPostTaskWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.POSTREWARD);
                break;
            case ActionType.OpenSearchTreasureWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.SEARCHTREASURE);
                break;
            case ActionType.OpenWildbossWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.WILDBOSS);
                break;
            case ActionType.OpenDungeonWnd:
                // Asks the server for the free dungeon count before the chapter dungeon window
                // opens.
                GameCenter.dungeonMng.C2S_RequestDGFreeNum();
                GameCenter.uIMng.SwitchToUI(GUIType.ChapterDungen);
                break;
            case ActionType.FindNpc:
                // Path-finds the main player to the row's pathfindNPC.
                GameCenter.curMainPlayer.GoTraceNPC(Npc);
                break;
            case ActionType.Farm:
                NewTrialMainWnd.OpenTrialsWndByType(TrialsOpenType.Grass);
                break;
            case ActionType.DeepHole:
                GameCenter.uIMng.SwitchToUI(GUIType.ABYSS);
                break;
            case ActionType.StoryDungon:
                GameCenter.uIMng.SwitchToUI(GUIType.STORYDUNGEON);
                break;
            case ActionType.ManyPepleActivity:
                GameCenter.uIMng.SwitchToUI(GUIType.BATTLEFIELD);
                break;
            case ActionType.GuildeTask:
                // The guild task window opens only for players in a guild; others get client
                // message 358 instead.
                if (GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.GUILDEDAILY);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(358);
                }
                break;
            case ActionType.FightTask:
                // Opens the country fight window directly on its task sub-page.
                GameCenter.uIMng.SwitchToUI(GUIType.COUNTRYFIGHTWND, SubGUIType.COUNRYTASK);
                break;
            case ActionType.BoxingClub:
                GameCenter.uIMng.SwitchToUI(GUIType.BOXINGCLUB);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 根据类型获取在VIP用户的公用操作的增加次数
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    protected int GetVIPCount(ActionType _type)
    {
        int innercount = 0;
        int vipLv =  GameCenter.mainPlayerMng.MainPlayerInfo != null? GameCenter.mainPlayerMng.MainPlayerInfo.VipLev : 0;
        VIPexpRef refData = ConfigMng.Instance.GetVipRef(vipLv);
        // Action types OpenAreneWnd through DeepHole (values 1 to 11) all return the VIP row's
        // buyGoldTimes; None returns 0 at once, and every later type or a missing VIP row gives 0.
        switch (_type)
        {
            case ActionType.None:
                return 0;
            case ActionType.OpenAreneWnd:
                innercount = refData != null? refData.buyGoldTimes : 0;
                break;
            case ActionType.OpenTrialsWnd:
                innercount = refData != null ? refData.buyGoldTimes : 0;
                break;
            case ActionType.OpenGebulingWnd:
                innercount = refData != null ? refData.buyGoldTimes : 0;
                break;
            case ActionType.OpenHeroChallengeWnd:
                innercount = refData != null ? refData.buyGoldTimes : 0;
                break;
            case ActionType.OpenPostTaskWnd:
                innercount = refData != null ? refData.buyGoldTimes : 0;
                break;
            case ActionType.OpenSearchTreasureWnd:
                innercount = refData != null ? refData.buyGoldTimes : 0;
                break;
            case ActionType.OpenWildbossWnd:
                innercount = refData != null ? refData.buyGoldTimes : 0;
                break;
            case ActionType.OpenDungeonWnd:
                innercount = refData != null ? refData.buyGoldTimes : 0;
                break;
            case ActionType.FindNpc:
                innercount = refData != null ? refData.buyGoldTimes : 0;
                break;
            case ActionType.Farm:
                innercount = refData != null ? refData.buyGoldTimes : 0;
                break;
            case ActionType.DeepHole:
                innercount = refData != null ? refData.buyGoldTimes : 0;
                break;
            default:
                break;
        }
        return innercount;
    }

    /// <summary>
    /// Values come from the row's functionType; members after OpenAreneWnd count up from 1, so
    /// BoxingClub is 16 and inserting a member shifts the value of every member after it.
    /// </summary>
    public enum ActionType
    {
        None = 0,
        OpenAreneWnd = 1,
        OpenTrialsWnd,
        OpenGebulingWnd,
        OpenHeroChallengeWnd,
        OpenPostTaskWnd,
        OpenSearchTreasureWnd,
        OpenWildbossWnd,
        OpenDungeonWnd,
        FindNpc,
        Farm,
        DeepHole,
        StoryDungon,
        ManyPepleActivity,
        GuildeTask,
        FightTask,

        BoxingClub,
    }

    /// <summary>
    /// Explicit values must equal the activity row ids, since VIPAddCount casts the id directly to
    /// this type.
    /// </summary>
    public enum IDType
    {
        None = 0,
        Arene = 1,
        Fight = 2,
        GoldMonst = 3,
        Farm = 4,
        HeroChallenge = 5,
        PostTask = 6,
        SearchTreasure = 7,
        WildBoss = 8,
        MorningCampTask = 9,
        SunCampTask = 10,
        SendSomething = 11,
        SendHurtedMan = 12,
        MonningCampTrafic = 13,
        SunCampTrafic = 14,
        ForestHole = 15,
        NaturalDisasters = 16,
        BadDreamer = 17,
        FreezeTop = 18,
        DeepHole = 19,
        Traval = 20,
        BossChallenge = 21,
        StoryDungon = 22,
        MonningMaterial = 23,
        SunMaterial = 24,
        FireGirl = 25,
        GuildeTask = 27,
    }

    /// <summary>
    /// Numeric order matters: ActivityEveryDaysInfo sorts by these values ascending, so Process (1)
    /// comes before NotOpen (2) and Finish (3).
    /// </summary>
    public enum State
    {
        NewFunction = 0,
        NotOpen = 2, 
        Process = 1,
        Finish = 3,
    }
}
