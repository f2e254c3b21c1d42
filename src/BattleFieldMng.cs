/*
 * The battlefield as the server reports it: the battlefields and their entries used today
 * (pt_battle_times_d2b3), the fight's report (pt_battle_report_d2b1: kind, camp scores, the main
 * player's kill streak, kills and points), resources, flags and the stronghold (d2b4-d2b6), and the
 * damage statistics, the player's own damage and each player's (pt_battle_damage_info_d2b2). Each
 * report replaces the last and is told by an event. Sends the battlefield requests: entries, match,
 * a team leader's entry, cancel.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// GameCenter keeps one instance of this class. Server packets arrive through the handlers that
/// Init registers; each handler replaces the stored state and then fires its event. Getters read
/// that state without calling the server.
/// </summary>
public class BattleFieldMng
{
    /// <summary>
    /// 战报更新（连斩）
    /// </summary>
    public Action OnBattleReportUpdate;
    /// <summary>
    /// 伤害统计更新
    /// </summary>
    public Action OnBattleDamageInfoUpdate;
    /// <summary>
    /// 各玩家的伤害
    /// </summary>
    public List<BattleDamageInfo> battleDamageList = new List<BattleDamageInfo>();
    /// <summary>
    /// 战场次数更新
    /// </summary>
    public Action OnBattleTimesDicUpdate;
    /// <summary>
    /// 资源数更新
    /// </summary>
    public Action OnResourceNumUpdate;
    /// <summary>
    /// 旗帜更新
    /// </summary>
    public Action OnFlagNumUpdateEvent;
    /// <summary>
    /// 据点归属更新
    /// </summary>
    public Action OnFightOneAreaUpdate;

    /// <summary>
    /// Comes from the last damage packet and is reset to 0 between sessions.
    /// </summary>
    protected int selfDamage;
    /// <summary>
    /// Maps a BattleFieldRef id to its BattleFieldInfo. It is rebuilt in full by each entries
    /// packet.
    /// </summary>
    protected FDictionary battleTimesDic = new FDictionary();
    /// <summary>
    /// Starts as an empty packet, so the report getters return defaults before the first report
    /// arrives.
    /// </summary>
    protected pt_battle_report_d2b1 report = new pt_battle_report_d2b1();
    protected AlxResource redResourceNum = AlxResource.Zero;
    protected AlxResource blueResourceNum = AlxResource.Zero;
    protected FlagGrab redFlagNum = FlagGrab.None;
    protected FlagGrab blueFlagNum = FlagGrab.None;
    protected FightOnePointArea fightOneArea = FightOnePointArea.Green;

    /// <summary>
    /// On the first call it builds and registers a new manager. After that it reuses GameCenter's
    /// instance: UnRegist runs before Init, so each handler is removed before it is added again,
    /// and the last session's state is cleared.
    /// </summary>
    public static BattleFieldMng CreateNew()
    {
        if (GameCenter.battleFieldMng == null)
        {
            BattleFieldMng res = new BattleFieldMng();
            res.Init();
            return res;
        }
        else
        {
            GameCenter.battleFieldMng.UnRegist();
            GameCenter.battleFieldMng.Init();
            return GameCenter.battleFieldMng;
        }
    }

    /// <summary>
    /// Ties each battlefield packet id to its handler. UnRegist must list the same pairs.
    /// </summary>
    protected void Init()
    {
        MsgHander.Regist(0xD2B1, S2C_BattleReport);
        MsgHander.Regist(0xD2B2, S2C_BattleDamageInfo);
        MsgHander.Regist(0xD2B3, S2C_BattleTimes);
        MsgHander.Regist(0xD2B4, S2C_ResourceNum);
        MsgHander.Regist(0xD2B5, S2C_FlagNum);
        MsgHander.Regist(0xD2B6, S2C_FightOneArea);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD2B1, S2C_BattleReport);
        MsgHander.UnRegist(0xD2B2, S2C_BattleDamageInfo);
        MsgHander.UnRegist(0xD2B3, S2C_BattleTimes);
        MsgHander.UnRegist(0xD2B4, S2C_ResourceNum);
        MsgHander.UnRegist(0xD2B5, S2C_FlagNum);
        MsgHander.UnRegist(0xD2B6, S2C_FightOneArea);
        // Resets every stored value to the same defaults the fields start with.
        battleTimesDic.Clear();
        report = new pt_battle_report_d2b1();
        redResourceNum = blueResourceNum = AlxResource.Zero;
        redFlagNum = blueFlagNum = FlagGrab.None;
        fightOneArea = FightOnePointArea.Green;
        selfDamage = 0;
        battleDamageList.Clear();
    }

    /// <summary>
    /// 当前连斩数
    /// </summary>
    public int CurContinueKill
    {
        // The kill streak is narrowed to int.
        get { return (int)report.continue_kill; }
    }

    /// <summary>
    /// 自己的伤害
    /// </summary>
    public int SelfDamage
    {
        get { return selfDamage; }
    }

    /// <summary>
    /// 战场id→BattleFieldInfo
    /// </summary>
    public FDictionary BattleTimesDic
    {
        get { return battleTimesDic; }
    }

    /// <summary>
    /// 当前战场的战报类型
    /// </summary>
    public BattleReport BattleReport
    {
        // The packet's sort value is cast to the enum as is. A value with no named member stays a
        // bare number.
        get { return (BattleReport)report.sort; }
    }

    /// <summary>
    /// Another name for CurContinueKill.
    /// </summary>
    public int ContinueKill { get { return CurContinueKill; } }
    public int CampTwo { get { return report.camp_two; } }
    public int CampThree { get { return report.camp_three; } }
    public int KillPlayer { get { return (int)report.kill_player; } }
    public int PlayerPoint { get { return (int)report.player_point; } }
    public int Speed { get { return (int)report.speed; } }
    public int KillRank { get { return (int)report.kill_rank; } }
    public AlxResource RedResourceNum { get { return redResourceNum; } }
    public AlxResource BlueResourceNum { get { return blueResourceNum; } }
    public FlagGrab RedFlagNum { get { return redFlagNum; } }
    public FlagGrab BlueFlagNum { get { return blueFlagNum; } }
    public FightOnePointArea FightOneArea { get { return fightOneArea; } }

    /// <summary>
    /// 请求各战场今日次数
    /// </summary>
    public void C2S_RequestBattleUseNum()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)MsgAcitonType.BattleUseNum });
    }

    /// <summary>
    /// 个人匹配战场
    /// </summary>
    public void C2S_RequestMatchBattle(ulong _id)
    {
        // _id is the battlefield to match for. The reply comes later through the dungeon manager's
        // match list.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)MsgAcitonType.MatchBattle, data = _id });
    }

    /// <summary>
    /// 队长带队进入战场
    /// </summary>
    public void C2S_TeamateLeaderEnter(ulong _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)MsgAcitonType.TeamateLeaderEnter, data = _id });
    }

    /// <summary>
    /// 取消战场匹配
    /// </summary>
    public void C2S_CancleBattleMatch(ulong _id)
    {
        // Cancels through the dungeon manager's match queue with queue kind 2. The id is narrowed
        // to int.
        GameCenter.dungeonMng.C2S_MatchQueueCancle(2, (int)_id);
    }

    /// <summary>
    /// 战场匹配中做别的事：询问放弃匹配，确认后取消匹配再执行_callBack；返回是否匹配中
    /// </summary>
    public bool IsAbandonBattleMatch(Action _callBack)
    {
        // The battlefield ids currently being matched. An empty list means the player is not
        // matching.
        List<int> matchList = GameCenter.dungeonMng.MatchBattleIDList;
        bool isMatch = matchList.Count != 0;
        if (isMatch)
        {
            // Shows client message 274. Confirming sends a cancel for each id in matchList, then
            // runs _callBack. Declining does nothing, so _callBack never runs.
            GameCenter.messageMng.AddClientMsg(274, delegate(object[] a)
            {
                for (int i = 0; i < matchList.Count; i++)
                {
                    C2S_CancleBattleMatch((ulong)matchList[i]);
                }
                _callBack();
            }, delegate(object[] a) { });
        }
        // When this returns false, no prompt was shown and _callBack was not run, so the caller
        // has to carry out its action itself.
        return isMatch;
    }

    /// <summary>
    /// Rebuilds the dictionary from scratch. An id with no config row is skipped; if an id repeats,
    /// the later entry wins. The event fires even when the result is empty.
    /// </summary>
    protected void S2C_BattleTimes(Pt _pt)
    {
        pt_battle_times_d2b3 pt = _pt as pt_battle_times_d2b3;
        if (pt == null) return;
        battleTimesDic.Clear();
        for (int i = 0; i < pt.battles.Count; i++)
        {
            BattleFieldRef battleRef = ConfigMng.Instance.GetBattleFieldRef((int)pt.battles[i].id);
            if (battleRef != null)
            {
                // Keyed by the config row's id. BattleFieldInfo keeps the server entry for today's
                // used entries and the open state.
                battleTimesDic[battleRef.id] = new BattleFieldInfo(battleRef, pt.battles[i]);
            }
        }
        if (OnBattleTimesDicUpdate != null)
        {
            OnBattleTimesDicUpdate();
        }
    }

    protected void S2C_ResourceNum(Pt _pt)
    {
        pt_battle_resource_d2b4 pt = _pt as pt_battle_resource_d2b4;
        if (pt == null) return;
        // The raw counts are cast to their enums with no range check.
        redResourceNum = (AlxResource)pt.red;
        blueResourceNum = (AlxResource)pt.blue;
        if (OnResourceNumUpdate != null)
        {
            OnResourceNumUpdate();
        }
    }

    protected void S2C_FlagNum(Pt _pt)
    {
        pt_battle_flag_d2b5 pt = _pt as pt_battle_flag_d2b5;
        if (pt == null) return;
        redFlagNum = (FlagGrab)pt.red;
        blueFlagNum = (FlagGrab)pt.blue;
        if (OnFlagNumUpdateEvent != null)
        {
            OnFlagNumUpdateEvent();
        }
    }

    protected void S2C_FightOneArea(Pt _pt)
    {
        pt_battle_area_d2b6 pt = _pt as pt_battle_area_d2b6;
        if (pt == null) return;
        // Which camp holds the stronghold, cast straight from the packet.
        fightOneArea = (FightOnePointArea)pt.area;
        if (OnFightOneAreaUpdate != null)
        {
            OnFightOneAreaUpdate();
        }
    }

    protected void S2C_BattleReport(Pt _pt)
    {
        pt_battle_report_d2b1 pt = _pt as pt_battle_report_d2b1;
        if (pt == null) return;
        // The whole packet becomes the report, and every report getter reads from it afterwards.
        report = pt;
        if (OnBattleReportUpdate != null)
        {
            OnBattleReportUpdate();
        }
    }

    protected void S2C_BattleDamageInfo(Pt _pt)
    {
        pt_battle_damage_info_d2b2 pt = _pt as pt_battle_damage_info_d2b2;
        if (pt == null) return;
        // The player's own damage is kept apart from the list.
        selfDamage = (int)pt.self_damage;
        // The list is cleared and filled in the server's order. It is not sorted here;
        // BattleDamageComparer orders it from the most damage down.
        battleDamageList.Clear();
        for (int i = 0; i < pt.battle_damage_list.Count; i++)
        {
            battleDamageList.Add(new BattleDamageInfo(pt.battle_damage_list[i]));
        }
        if (OnBattleDamageInfoUpdate != null)
        {
            OnBattleDamageInfoUpdate();
        }
    }
}
