/*
 * The ancient relics and the rubbish sword. When the player arrives it asks the relics (d1c0: each
 * relic's state and the active one) and the sword's level (d1c1); the relics are kept by id, one
 * RelicInfo each, updated in place. Requests go by RelicActionType. A relic got after "get and
 * activate" (isActive) has its skill activated.
 */
using System;
using st.net.NetBase;

public class RelicMng
{
    /// <summary>
    /// 遗物或废剑的数据更新
    /// </summary>
    public Action OnRefreshEvent;
    /// <summary>
    /// 获得了新遗物
    /// </summary>
    public Action OnChangeRelicEvent;
    /// <summary>
    /// 遗物升级、修复或激活
    /// </summary>
    public Action OnUpOrFixRelicEvent;
    /// <summary>
    /// 获得遗物后激活它
    /// </summary>
    public bool isActive;
    /// <summary>
    /// 遗物，按ID
    /// </summary>
    public FDictionary RelicInfoDictionary = new FDictionary();
    /// <summary>
    /// 激活技能的遗物，0为无
    /// </summary>
    public int ShowActId;
    public int RubbishSwordLev;
    public SwordInfo CurSword;

    protected RelicInfo curRelicInfo;

    public static RelicMng CreateNew()
    {
        if (GameCenter.relicMng == null)
        {
            RelicMng mng = new RelicMng();
            mng.Init();
            return mng;
        }
        GameCenter.relicMng.UnRegist();
        GameCenter.relicMng.Init();
        return GameCenter.relicMng;
    }

    protected void Init()
    {
        RelicInfoDictionary.Clear();
        ShowActId = 0;
        isActive = false;
        RubbishSwordLev = 0;
        CurSword = new SwordInfo(0);
        MsgHander.Regist(0xD1C0, S2C_RelicList);
        MsgHander.Regist(0xD1C1, S2C_SwordLev);
        C2S_Ask(RelicActionType.AskForAllData);
        C2S_Ask(RelicActionType.AskSwordLv);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD1C0, S2C_RelicList);
        MsgHander.UnRegist(0xD1C1, S2C_SwordLev);
    }

    /// <summary>
    /// 遗物的数量
    /// </summary>
    public int AllCount
    {
        get { return RelicInfoDictionary.Count; }
    }

    /// <summary>
    /// 选中（要升级的）遗物
    /// </summary>
    public RelicInfo CurRelicInfo
    {
        get { return curRelicInfo; }
        set { curRelicInfo = value; }
    }

    public RelicInfo GetRelicInfoById(int _id)
    {
        return RelicInfoDictionary[_id] as RelicInfo;
    }

    #region S2C
    protected void S2C_RelicList(Pt _pt)
    {
        pt_relic_list_d1c0 pt = _pt as pt_relic_list_d1c0;
        if (pt == null) return;
        RelicInfo got = null;
        for (int i = 0; i < pt.relic_list.Count; i++)
        {
            int id = (int)pt.relic_list[i].relic_id;
            RelicInfo info = GetRelicInfoById(id);
            if (info == null)
            {
                if (ConfigMng.Instance.GetRelicRef(id) == null) continue;
                info = new RelicInfo(id);
                RelicInfoDictionary[id] = info;
            }
            else if (!info.ServerHasGot && pt.relic_list[i].lev > 0)
            {
                got = info;
            }
            info.Update(pt.relic_list[i]);
        }
        ShowActId = (int)pt.act_id;
        if (got != null)
        {
            if (isActive)
            {
                isActive = false;
                C2S_RequesSkillAct(got.ID);
            }
            if (OnChangeRelicEvent != null) OnChangeRelicEvent();
        }
        if (OnUpOrFixRelicEvent != null) OnUpOrFixRelicEvent();
        if (OnRefreshEvent != null) OnRefreshEvent();
    }

    protected void S2C_SwordLev(Pt _pt)
    {
        pt_glory_sword_d1c1 pt = _pt as pt_glory_sword_d1c1;
        if (pt == null) return;
        RubbishSwordLev = (int)pt.lev;
        CurSword = new SwordInfo(RubbishSwordLev);
        if (OnRefreshEvent != null) OnRefreshEvent();
    }
    #endregion

    #region C2S
    protected void C2S_Ask(RelicActionType _type)
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)_type;
        NetMsgMng.SendMsg(pt);
    }

    protected void C2S_Ask(RelicActionType _type, int _id)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = (int)_type;
        pt.data = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// 获得遗物
    /// </summary>
    public void C2S_RequestGetRelic(RelicInfo _info)
    {
        C2S_Ask(RelicActionType.AskForGet, _info.ID);
    }

    public void C2S_RequestUpRelic(int _id)
    {
        C2S_Ask(RelicActionType.AskForUPgrade, _id);
    }

    /// <summary>
    /// 激活遗物技能
    /// </summary>
    public void C2S_RequesSkillAct(int _id)
    {
        C2S_Ask(RelicActionType.AskForActive, _id);
    }

    /// <summary>
    /// 取消激活
    /// </summary>
    public void C2S_RequesDisAct(int _id)
    {
        C2S_Ask(RelicActionType.AskForCancel, _id);
    }

    /// <summary>
    /// 修复遗物
    /// </summary>
    public void C2S_RequireFix(int _id)
    {
        C2S_Ask(RelicActionType.AskFix, _id);
    }

    /// <summary>
    /// 废剑升级
    /// </summary>
    public void C2S_RequireSwordUp()
    {
        C2S_Ask(RelicActionType.AskSwordUp);
    }

    /// <summary>
    /// 请求遗物所需道具数量
    /// </summary>
    public void C2S_RequestNeedItemNum()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 1450;
        NetMsgMng.SendMsg(pt);
    }
    #endregion
}
