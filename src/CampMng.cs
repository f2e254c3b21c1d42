/*
 * The camps: the main player's camp info (pt_camp_info_b109, told by OnGetCountryEvent) and the
 * country war's state and time left (asked for, answered by pt_country_war_time_b10a, told by
 * OnGetTimerEvent); the rank's activity (exp, today's honour, the prize: pt_camp_activity_d0c2)
 * and the rank skills (pt_military_skill_list_d0c3), asked for and changed by the rank window.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// GameCenter keeps one instance of this class. Handlers store what the server sends, and events
/// tell windows to redraw. Activity packets are applied only once camp info exists.
/// </summary>
public class CampMng
{
    /// <summary>
    /// Null until the camp info packet arrives. Each new packet replaces it with a fresh object.
    /// </summary>
    protected CampInfo myCampInfo;
    protected int curState;
    /// <summary>
    /// The seconds as received. They are not counted down here; C2S_AskCountryWarTime fetches a
    /// fresh value.
    /// </summary>
    protected int countryWarTime;
    /// <summary>
    /// 收到国战时间
    /// </summary>
    public Action OnGetTimerEvent;
    /// <summary>
    /// 收到我的阵营信息（守方阵营、国战状态）
    /// </summary>
    public Action OnGetCountryEvent;
    /// <summary>
    /// 阵营召集冷却变化
    /// </summary>
    public Action OnRefreshCallTimeEvent;
    /// <summary>
    /// The cooldown in seconds at the moment callCDAt was taken. CallCDtime subtracts the time
    /// elapsed since then.
    /// </summary>
    protected int callCDtime;
    protected float callCDAt;
    /// <summary>
    /// 领取军衔俸禄后、俸禄状态变化
    /// </summary>
    public Action OnGotPrizeEvent;
    /// <summary>
    /// 军衔经验、今日荣誉变化
    /// </summary>
    public Action OnCampHonorEvent;
    /// <summary>
    /// 军衔技能列表变化
    /// </summary>
    public Action OnSkillLevUpdate;
    /// <summary>
    /// 军衔技能
    /// </summary>
    public List<military_skill_info> militarySkillDataList = new List<military_skill_info>();
    /// <summary>
    /// 当前使用的军衔技能
    /// </summary>
    public int curChooseId;

    /// <summary>
    /// The first call builds and registers a new manager. Later calls reuse GameCenter's instance,
    /// unregistering and clearing it before registering again.
    /// </summary>
    public static CampMng CreateNew()
    {
        if (GameCenter.campMng == null)
        {
            CampMng res = new CampMng();
            res.Init();
            return res;
        }
        else
        {
            GameCenter.campMng.UnRegist();
            GameCenter.campMng.Init();
            return GameCenter.campMng;
        }
    }

    protected void Init()
    {
        MsgHander.Regist(0xB109, S2C_CampInfo);
        MsgHander.Regist(0xB10A, S2C_CountryWarTime);
        MsgHander.Regist(0xB111, S2C_CallTime);
        MsgHander.Regist(0xD0C2, S2C_CampActivity);
        MsgHander.Regist(0xD0C3, S2C_MilitarySkillList);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xB109, S2C_CampInfo);
        MsgHander.UnRegist(0xB10A, S2C_CountryWarTime);
        MsgHander.UnRegist(0xB111, S2C_CallTime);
        MsgHander.UnRegist(0xD0C2, S2C_CampActivity);
        MsgHander.UnRegist(0xD0C3, S2C_MilitarySkillList);
        // Clears the camp info, the skills, the chosen skill and the call cooldown for the next
        // session.
        myCampInfo = null;
        militarySkillDataList.Clear();
        curChooseId = 0;
        callCDtime = 0;
    }

    /// <summary>
    /// 我的阵营信息，未加入阵营为空
    /// </summary>
    public CampInfo MyCampInfo
    {
        get { return myCampInfo; }
    }

    /// <summary>
    /// 国战状态：0准备，1战斗
    /// </summary>
    public int CurState
    {
        get { return curState; }
    }

    /// <summary>
    /// 国战当前状态剩余的秒数
    /// </summary>
    public int CountryWarTime
    {
        get { return countryWarTime; }
    }

    /// <summary>
    /// 阵营召集还要冷却的秒数，0为可召集
    /// </summary>
    public int CallCDtime
    {
        // The whole seconds elapsed are subtracted from the cooldown, and the result is held at 0.
        // For example, a cooldown of 60 received at 100.0 reads 30 at 130.7 and 0 from 160 on.
        get { return Math.Max(0, callCDtime - (int)(UnityEngine.Time.realtimeSinceStartup - callCDAt)); }
    }

    /// <summary>
    /// 阵营官员召集全阵营
    /// </summary>
    public void C2S_CallEveryBody()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)MsgAcitonType.CallEveryBody;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_AskCountryWarTime()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)MsgAcitonType.AskCountryWarTime;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Sends a camp action with one number. _data is cast to ulong, so ids and 0 pass through as
    /// they are.
    /// </summary>
    protected void SendAction(CampAction _action, int _data)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)_action;
        msg.data = (ulong)_data;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求军衔活跃（经验、今日荣誉、俸禄）
    /// </summary>
    public void C2S_AskCampActivity()
    {
        SendAction(CampAction.ASKACTIVITY, 0);
    }

    public void C2S_ReqSkillList()
    {
        SendAction(CampAction.SKILLLIST, 0);
    }

    /// <summary>
    /// 更换使用的军衔技能
    /// </summary>
    public void C2S_ChangeSkill(int _skillID)
    {
        SendAction(CampAction.CHANGESKILL, _skillID);
    }

    public void C2S_ReqAddSkillLev(int _skillID)
    {
        SendAction(CampAction.ADDSKILLLEV, _skillID);
    }

    /// <summary>
    /// The caller chooses the action code, which is CampAction.GETPRIZE for the rank prize.
    /// </summary>
    public void C2S_AskGetPrize(CampAction _action)
    {
        SendAction(_action, 0);
    }

    protected void S2C_CampActivity(Pt _pt)
    {
        pt_camp_activity_d0c2 pt = _pt as pt_camp_activity_d0c2;
        // Activity that arrives before camp info is dropped, because there is no object to update.
        if (pt == null || myCampInfo == null) return;
        myCampInfo.Update(pt);
        // Both events fire on every activity packet, whether or not the prize state changed.
        if (OnCampHonorEvent != null) OnCampHonorEvent();
        if (OnGotPrizeEvent != null) OnGotPrizeEvent();
    }

    protected void S2C_MilitarySkillList(Pt _pt)
    {
        pt_military_skill_list_d0c3 pt = _pt as pt_military_skill_list_d0c3;
        if (pt == null) return;
        // The packet's own list becomes the skill list. Anyone still holding the previous list
        // keeps the old entries.
        militarySkillDataList = pt.skill_list;
        curChooseId = (int)pt.cur_skill;
        if (OnSkillLevUpdate != null) OnSkillLevUpdate();
    }

    protected void S2C_CampInfo(Pt _pt)
    {
        pt_camp_info_b109 pt = _pt as pt_camp_info_b109;
        if (pt == null) return;
        // A fresh CampInfo sets the activity fields (rank exp, honour, prize) back to 0 and false
        // until the next activity packet.
        myCampInfo = new CampInfo(pt);
        if (OnGetCountryEvent != null)
        {
            OnGetCountryEvent();
        }
    }

    protected void S2C_CallTime(Pt _pt)
    {
        pt_camp_call_time_b111 pt = _pt as pt_camp_call_time_b111;
        if (pt == null) return;
        callCDtime = (int)pt.cd;
        // The cooldown is counted from the moment this packet is received.
        callCDAt = UnityEngine.Time.realtimeSinceStartup;
        if (OnRefreshCallTimeEvent != null)
        {
            OnRefreshCallTimeEvent();
        }
    }

    protected void S2C_CountryWarTime(Pt _pt)
    {
        pt_country_war_time_b10a pt = _pt as pt_country_war_time_b10a;
        if (pt == null) return;
        // The state and the seconds left are stored together, so CountryWarTime always belongs to
        // CurState.
        curState = (int)pt.state;
        countryWarTime = (int)pt.time;
        if (OnGetTimerEvent != null)
        {
            OnGetTimerEvent();
        }
    }
}
