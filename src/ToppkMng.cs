/*
 * Keeps ranked-arena state received from the server and sends the matching requests. CreateNew
 * either builds a fresh instance or re-registers the handlers on GameCenter.toppkMng, and in that
 * case the stored score data and reward states are kept. Three handlers fill toppkData, rewardDic
 * and toppkResult from incoming packets. The score and reward handlers then raise their events so
 * listeners can re-read the stored state, while the result handler opens the finish screen
 * instead. Request methods only send packets, and their answers arrive later through these
 * handlers.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
//天界之巅

public class ToppkMng
{
    /// <summary>
    /// Raised after every score packet, including one that failed to cast and left toppkData as it
    /// was.
    /// </summary>
    public Action OnToppkScoreUpdate;
    //匹配状态
    public bool isMatchToppk = false;

    /// <summary>
    /// Null until the first score packet arrives; after that the same object is kept and updated in
    /// place.
    /// </summary>
    public ToppkData toppkData;

    /// <summary>
    /// Maps each reward id to its state value and is rebuilt in full from each reward packet.
    /// </summary>
    public Dictionary<int, int> rewardDic = new Dictionary<int, int>();
    public Action OnToppkRewardUpdate;

    public int toppkResult;

    public static ToppkMng CreateNew()
    {
        if (GameCenter.toppkMng == null)
        {
            ToppkMng res = new ToppkMng();
            res.Init();
            return res;
        }
        else
        {
            // Handlers are removed before Init adds them again so the existing instance does not
            // hold a second registration; the match flag is reset here, but toppkData and
            // rewardDic are kept.
            GameCenter.toppkMng.UnRegist();
            GameCenter.toppkMng.Init();
            return GameCenter.toppkMng;
        }
    }

    protected virtual void Init()
    {
        MsgHander.Regist(0xD266, S2C_GetToppkData);
        MsgHander.Regist(0xD267, S2C_GetToppkReward);
        MsgHander.Regist(0xD268, S2C_GetToppkResult);
    }

    protected virtual void UnRegist()
    {
        MsgHander.UnRegist(0xD266, S2C_GetToppkData);
        MsgHander.UnRegist(0xD267, S2C_GetToppkReward);
        MsgHander.UnRegist(0xD268, S2C_GetToppkResult);
        isMatchToppk = false;
    }


    protected void S2C_GetToppkData(Pt _info)
    {
        pt_sky_ladder_info_d266 info = _info as pt_sky_ladder_info_d266;

        if (info != null)
        {
            // The first packet object becomes the stored data itself; later packets are copied
            // into it field by field through ToppkData.Update.
            if (toppkData == null)
            {
                toppkData = new ToppkData(info);
            }
            else
            {
                toppkData.Update(info);
            }
        }

        if (OnToppkScoreUpdate != null)
        {
            OnToppkScoreUpdate();
        }
    }

    protected void S2C_GetToppkReward(Pt _info)
    {
        pt_sky_ladder_reward_d267 info = _info as pt_sky_ladder_reward_d267;

        if (info != null)
        {
            // The dictionary is cleared only when the packet casts, so a failed cast leaves the
            // previous states in place. For rewards [(1,0),(1,2)] the later entry wins and
            // rewardDic holds 1 -> 2.
            rewardDic.Clear();
            for (int i = 0; i < info.rewards.Count; i++)
            {
                reward_info rewordinfo = info.rewards[i] as reward_info;
                rewardDic[(int)rewordinfo.id] = (int)rewordinfo.stat;
            }
        }
        if (OnToppkRewardUpdate != null)
        {
            OnToppkRewardUpdate();
        }
    }

    protected void S2C_GetToppkResult(Pt _info)
    {
        pt_sky_ladder_scene_result_d268 info = _info as pt_sky_ladder_scene_result_d268;

        if (info != null)
        {
            toppkResult = info.result;
            // Unlike the other two handlers, no event is raised; the result is only stored in
            // toppkResult before the screen switch.
            GameCenter.uIMng.SwitchToUI(GUIType.TOPPKFINISH);
        }
    }
    //开始天界之巅匹配
    public void C2S_MatchToppk()
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 89;
        pt.data = 1;
        NetMsgMng.SendMsg(pt);
    }
    //取消天界之巅匹配
    public void C2S_MatchToppkCancle()
    {
        pt_action_two_int_d012 pt = new pt_action_two_int_d012();
        pt.action = 21;
        pt.data_One = 3;
        pt.data_Two = 1;
        NetMsgMng.SendMsg(pt);
    }

    //请求天界之巅信息
    public void C2S_GetToppkData()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 90;
        NetMsgMng.SendMsg(pt);
    }

    //请求天界之巅奖励状态
    public void C2S_GetToppkRewardData()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 91;
        NetMsgMng.SendMsg(pt);
    }

    //领取天界之巅奖励
    public void C2S_GetToppkReward(int _id)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 92;
        pt.data = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// Returns the match flag as it stood at call time. When the flag is true, a confirmation
    /// message is shown whose confirm action cancels the match and then runs _callBack, and whose
    /// other action does nothing. A caller that gets true should stop and leave the rest to the
    /// callback.
    /// </summary>
    public bool IsAbandonToppkMatch(Action _callBack)
    {   //如果匹配中
        if (isMatchToppk)
        {
            GameCenter.messageMng.AddClientMsg(274, (object[] param) => { C2S_MatchToppkCancle(); _callBack(); }, (object[] param) => { });
        }
        //判断是否匹配中,返回该状态
        return isMatchToppk;
    }
}

/// <summary>
/// Wraps the score packet; every property reads one field of it and gives 0 while serverData is
/// null.
/// </summary>
public class ToppkData
{
    public pt_sky_ladder_info_d266 serverData;
    public ToppkData(pt_sky_ladder_info_d266 _data)
    {
        serverData = _data;
    }
    //更新数据
    public void Update(pt_sky_ladder_info_d266 _data)
    {
        // Only these eight fields are copied, so any other field of serverData keeps the value
        // from the first packet.
        if (serverData == null)
        {
            serverData = _data;
        }
        else
        {
            serverData.rank = _data.rank;
            serverData.score = _data.score;
            serverData.total = _data.total;
            serverData.win = _data.win;
            serverData.lose = _data.lose;
            serverData.reward_time = _data.reward_time;
            serverData.max_score = _data.max_score;
            serverData.first_reward = _data.first_reward;
        }
    }
    //我的分数
    public int MyScore
    {
        get
        {
            return serverData != null ? serverData.score : 0;
        }
    }
    //我的排名
    public int MyRank
    {
        get
        {
            return serverData != null ? serverData.rank : 0;
        }
    }
    //总战斗次数
    public int TotalGames
    {
        get
        {
            return serverData != null ? serverData.total : 0;
        }
    }
    //胜利次数
    public int WinGames
    {
        get
        {
            return serverData != null ? serverData.win : 0;
        }
    }

    //失败次数
    public int LoseGames
    {
        get
        {
            return serverData != null ? serverData.lose : 0;
        }
    }
    //奖励次数
    public int RewardTime
    {
        get
        {
            return serverData != null ? serverData.reward_time : 0;
        }
    }
    //最大分数
    public int MaxScore
    {
        get
        {
            return serverData != null ? serverData.max_score : 0;
        }
    }
    //是否领取首日奖励
    public int FirstReward
    {
        get
        {
            return serverData != null ? serverData.first_reward : 0;
        }
    }
}
