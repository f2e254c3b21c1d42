/*
 * The field bosses (pt_boss_ex_info_d247), one WildBossInfo each by boss table id, kept as bosses
 * are born and die (pt_boss_born_and_die_d248); which boss the main screen shows (the first alive),
 * and the request to be carried to it, which the main screen allows once in 20 s (SynchroTime).
 */
using System;
using st.net.NetBase;

public class WildBossMng
{
    /// <summary>
    /// BOSS信息更新
    /// </summary>
    public Action OnWildBossInfoUpdate;
    /// <summary>
    /// 屏蔽的BOSS名单变化（屏蔽名单的界面不在本片中）
    /// </summary>
    public Action OnWildBossBlackListEvent;
    /// <summary>
    /// 主界面显示的BOSS（怪物ID），0为没有
    /// </summary>
    public int CheckBossID;
    /// <summary>
    /// 上次传送的服务器时间（秒）
    /// </summary>
    public int SynchroTime;
    protected FDictionary wildBossDic = new FDictionary();

    public static WildBossMng CreateNew()
    {
        if (GameCenter.wildBossMng == null)
        {
            WildBossMng mng = new WildBossMng();
            mng.Init();
            return mng;
        }
        GameCenter.wildBossMng.UnRegist();
        GameCenter.wildBossMng.Init();
        return GameCenter.wildBossMng;
    }

    protected void Init()
    {
        wildBossDic.Clear();
        CheckBossID = 0;
        SynchroTime = 0;
        MsgHander.Regist(0xD247, S2C_BossInfo);
        MsgHander.Regist(0xD248, S2C_BossBornAndDie);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD247, S2C_BossInfo);
        MsgHander.UnRegist(0xD248, S2C_BossBornAndDie);
    }

    protected void S2C_BossInfo(Pt _pt)
    {
        pt_boss_ex_info_d247 pt = _pt as pt_boss_ex_info_d247;
        if (pt == null) return;
        wildBossDic.Clear();
        for (int i = 0; i < pt.boss_ex_info.Count; i++)
        {
            wildBossDic[(int)pt.boss_ex_info[i].boss_id] = new WildBossInfo(pt.boss_ex_info[i]);
        }
        if (OnWildBossInfoUpdate != null)
        {
            OnWildBossInfoUpdate();
        }
    }

    protected void S2C_BossBornAndDie(Pt _pt)
    {
        pt_boss_born_and_die_d248 pt = _pt as pt_boss_born_and_die_d248;
        if (pt == null) return;
        WildBossInfo info = wildBossDic[(int)pt.boss_id] as WildBossInfo;
        if (info != null)
        {
            info.Update(pt);
        }
        else
        {
            boss_ex_info data = new boss_ex_info();
            data.boss_id = pt.boss_id;
            data.stat = pt.stat;
            wildBossDic[(int)pt.boss_id] = new WildBossInfo(data);
        }
        if (OnWildBossInfoUpdate != null)
        {
            OnWildBossInfoUpdate();
        }
    }

    /// <summary>
    /// 要显示的BOSS：第一个活着的BOSS的怪物ID，都没活着为0
    /// </summary>
    public int ShowCheckBossID()
    {
        foreach (WildBossInfo info in wildBossDic.Values)
        {
            if (info.BossIsAlive)
            {
                return info.MosterModelID;
            }
        }
        return 0;
    }

    /// <summary>
    /// 请求传送到BOSS（怪物ID）
    /// </summary>
    public void C2S_RequestTransBossID(int _bossID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)WildBossAction.TRANS;
        msg.data = (ulong)_bossID;
        NetMsgMng.SendMsg(msg);
    }
}
