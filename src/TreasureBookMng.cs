/*
 * Holds growth-guide data and daily activity data for the main player, and forwards reward clicks
 * to the server. Init first builds fresh info objects from the given MainPlayerMng and then
 * registers three handlers, so re-creating through CreateNew discards everything stored before.
 * Each handler hands its packet to the matching info object and raises an event so views can
 * refresh. ClickRewardBox either sends a claim request or passes the click on to listeners.
 */
using System;
using UnityEngine;
using st.net.NetBase;
//藏宝图信息管理器
public class TreasureBookMng
{
	protected TreasureBookInfo curinfo;
	protected ActivityEveryDaysInfo curActivityEveryDaysInfo;
    public ActivityEveryDaysInfo CurActivityEveryDaysInfo
    {
        get { return this.curActivityEveryDaysInfo; }
    }

    public TreasureBookInfo Curinfo
    {
        get { return this.curinfo; }
    }
	/// <summary>
	/// Raised after every growth-guide packet, even when the cast failed and nothing was updated.
	/// </summary>
	public Action GetTreasureBookSerDataEvent;
    public Action GetActiveServerDataEvent;

    public Action GetCheckSucEvent;
    
    public Action<ActivityEveryDaysRewardData> ClickRewardBoxEvent;
	public Action<ActivityEveryDaysData> ClickDesEvent;
	public static TreasureBookMng CreateNew(MainPlayerMng mng)
	{
		if(GameCenter.treasureBookMng == null)
		{
			TreasureBookMng res = new TreasureBookMng();
			res.Init(mng);
			return res;
		}
		else
		{
			// When the instance already exists, its handlers come off before Init registers them
			// again, and InitCurinfo replaces both info objects.
			GameCenter.treasureBookMng.UnRegist();
			GameCenter.treasureBookMng.Init(mng);
			return GameCenter.treasureBookMng;
		}
	}
	private void Init(MainPlayerMng mng)
	{
		InitCurinfo(mng);
		MsgHander.Regist(0xD178, S2C_GetTreasureBookSerData);
        MsgHander.Regist(0xD106, S2C_GetActiveServerData);
        MsgHander.Regist(0xD14A, S2C_GetCheckSuc);
	}
	private void UnRegist()
    {
        MsgHander.UnRegist(0xD178, S2C_GetTreasureBookSerData);
        MsgHander.UnRegist(0xD106, S2C_GetActiveServerData);
        MsgHander.UnRegist(0xD14A, S2C_GetCheckSuc);
    }
	protected void S2C_GetTreasureBookSerData(Pt _pt)
	{
        pt_growth_bible_info_d178 info = _pt as pt_growth_bible_info_d178;
        if (info != null)
        {   
            if(curinfo != null)
            {
                curinfo.UpdateDataList(info);
            }
            
        }
        else
        {
            Debug.LogError("pt_growth_bible_info_d178拆包失败");
        }
        if (GetTreasureBookSerDataEvent != null)
        {
            GetTreasureBookSerDataEvent();
        }
	}
    private void S2C_GetActiveServerData(Pt _pt)
    {
        pt_activity_info_d106 info = _pt as pt_activity_info_d106;
        if(info != null)
        {   
            if(curActivityEveryDaysInfo != null)
            {
                // The activity list, the reward list and the current activity count are all
                // updated from the same packet, in this order.
                curActivityEveryDaysInfo.UpdateActivityEveryDaysDataList(info);
                curActivityEveryDaysInfo.UpdateActivityEveryDaysRewardDataList(info);
                curActivityEveryDaysInfo.UpdateCurActivityCount(info);
            }
            else
            {
                Debug.LogError("curActivityEveryDaysInfo为NULL");
            }
        }
        else
        {
            Debug.LogError("pt_activity_info_d106拆包失败");
        }
        if(this.GetActiveServerDataEvent != null)
        {
            GetActiveServerDataEvent();
        }
    }
     protected void S2C_GetCheckSuc(Pt _pt)
    {    
        pt_activity_success_d14a resList = _pt as pt_activity_success_d14a;
        // A failed cast returns early, so GetCheckSucEvent is not raised for it, unlike the other
        // two handlers.
        if(resList == null)
        {
            Debug.LogError("pt_activity_success_d14a拆包失败");
            return;
        }   
        curActivityEveryDaysInfo.UpdateGetRewardSuccess(resList);
        if (GetCheckSucEvent != null)
        {
            GetCheckSucEvent();
        }
    }
    /// <summary>
    /// These values are sent as the action code of the three requests below.
    /// </summary>
    public enum TreasureBookMngActionType
    {
        AskTreasureBookSerData = 1267,
        AskActivityData = 1046,
        AskActivityReward = 1026,
    }
    //请求藏宝图数据
    public void C2S_AskTreasureBookSerData()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (uint)TreasureBookMngActionType.AskTreasureBookSerData;
        NetMsgMng.SendMsg(pt);
    }
    //请求活动数据
    public void C2S_AskActivityData()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (uint)TreasureBookMngActionType.AskActivityData;
        NetMsgMng.SendMsg(pt);
    }
    //请求领取活动奖励
    public void C2S_AskActivityReward(int _id)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = (uint)TreasureBookMngActionType.AskActivityReward;
        pt.data = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }
	protected void InitCurinfo(MainPlayerMng mng)
	{
		curinfo = new TreasureBookInfo();
        curActivityEveryDaysInfo = new ActivityEveryDaysInfo(mng);
	}
    /// <summary>
    /// A box in the CanGet state sends a claim with its ID and raises no event. A box in any other
    /// state raises ClickRewardBoxEvent with that box so listeners can react.
    /// </summary>
    public void ClickRewardBox(ActivityEveryDaysRewardData _data)
    {
        
        if(_data != null)
        {
            //如果可领取
            if(_data.CurState == ActivityEveryDaysRewardData.State.CanGet)
            {
                C2S_AskActivityReward(_data.ID);
            }
            else
            {
                if (ClickRewardBoxEvent != null)
                {
                    ClickRewardBoxEvent(_data);
                }
            }
            
        }
        else
        {
            Debug.LogError("当前_data为null");
        }
        
    }
}
