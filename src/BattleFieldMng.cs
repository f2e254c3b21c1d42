/*
 * The battlefield as the server reports it: the main player's current kill streak
 * (pt_battle_report_d2b1) and the fight's damage statistics, the player's own damage and each
 * player's (pt_battle_damage_info_d2b2). Each report replaces the last and is told by an event.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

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

    protected int curContinueKill;
    protected int selfDamage;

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

    protected void Init()
    {
        MsgHander.Regist(0xD2B1, S2C_BattleReport);
        MsgHander.Regist(0xD2B2, S2C_BattleDamageInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD2B1, S2C_BattleReport);
        MsgHander.UnRegist(0xD2B2, S2C_BattleDamageInfo);
        curContinueKill = 0;
        selfDamage = 0;
        battleDamageList.Clear();
    }

    /// <summary>
    /// 当前连斩数
    /// </summary>
    public int CurContinueKill
    {
        get { return curContinueKill; }
    }

    /// <summary>
    /// 自己的伤害
    /// </summary>
    public int SelfDamage
    {
        get { return selfDamage; }
    }

    protected void S2C_BattleReport(Pt _pt)
    {
        pt_battle_report_d2b1 pt = _pt as pt_battle_report_d2b1;
        if (pt == null) return;
        curContinueKill = (int)pt.continue_kill;
        if (OnBattleReportUpdate != null)
        {
            OnBattleReportUpdate();
        }
    }

    protected void S2C_BattleDamageInfo(Pt _pt)
    {
        pt_battle_damage_info_d2b2 pt = _pt as pt_battle_damage_info_d2b2;
        if (pt == null) return;
        selfDamage = (int)pt.self_damage;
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
