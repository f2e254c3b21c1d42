/*
 * The camps: the main player's camp info (pt_camp_info_b109, told by OnGetCountryEvent) and the
 * country war's state and time left (asked for, answered by pt_country_war_time_b10a, told by
 * OnGetTimerEvent).
 */
using System;
using st.net.NetBase;

public class CampMng
{
    protected CampInfo myCampInfo;
    protected int curState;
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
    protected int callCDtime;
    protected float callCDAt;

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
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xB109, S2C_CampInfo);
        MsgHander.UnRegist(0xB10A, S2C_CountryWarTime);
        MsgHander.UnRegist(0xB111, S2C_CallTime);
        myCampInfo = null;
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

    protected void S2C_CampInfo(Pt _pt)
    {
        pt_camp_info_b109 pt = _pt as pt_camp_info_b109;
        if (pt == null) return;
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
        curState = (int)pt.state;
        countryWarTime = (int)pt.time;
        if (OnGetTimerEvent != null)
        {
            OnGetTimerEvent();
        }
    }
}
