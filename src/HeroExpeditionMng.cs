/*
 * Keeps the client's copy of hero expedition state: the tasks on offer, the tasks in progress,
 * rental data and the last task reward. Handlers registered in Init each cast an incoming packet
 * to their expected type, replace or update the matching cache, and then raise an event so
 * listeners can read the public getters. The C2S methods only build and send requests and change
 * no local state. CreateNew reuses an existing instance by unregistering its handlers before
 * registering them again.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class HeroExpeditionMng
{
    /// <summary>
    /// Offered tasks keyed by the packet's task id, with HeroExpeditionInfo values; rebuilt from
    /// scratch on every task-list message.
    /// </summary>
    protected FDictionary heroTaskDic = new FDictionary();
    public FDictionary HeroTaskDic
    {
        get { return heroTaskDic; }
    }
    /// <summary>
    /// In-progress tasks, keyed the same way; DoingTaskShortestTime scans its values.
    /// </summary>
    protected FDictionary heroDoingTaskDic = new FDictionary();
    public FDictionary HeroDoingTaskDic
    {
        get { return heroDoingTaskDic; }
    }
    protected int enAddExp;
    public int EnAddExp
    {
        get { return enAddExp; }
    }
    protected int extraRewardItem;
    public int ExtraRewardItem
    {
        get { return extraRewardItem; }
    }
    /// <summary>
    /// Replaced only when a reward packet carries a non-null item list, so an older list stays
    /// visible otherwise.
    /// </summary>
    protected List<NetBase.item_list> finishRewardList = new List<NetBase.item_list>();
    public List<NetBase.item_list> FinishRewardList
    {
        get { return finishRewardList; }
    }
    /// <summary>
    /// Like finishRewardList, this changes only when the reward packet's en_list is non-null.
    /// </summary>
    protected List<NetBase.id_list> finishTaskEnIDList = new List<NetBase.id_list>();
    public List<NetBase.id_list> FinishTaskEnIDList
    {
        get { return finishTaskEnIDList; }
    }
    public System.Action OnGetHeroTaskEvent;//获得任务，刷新任务表现
    public System.Action OnGetDoingTaskEvent;//开始任务
    public System.Action OnGetRentListEvent;//获得租借列表
    public System.Action OnGetMyRentHeroEvent;//获得自己的租借英雄
    public System.Action OnGetTaskRewardEvent;//获得任务奖励

    /// <summary>
    /// Returns the manager the caller should store; on the reuse path the same object comes back
    /// with fresh handler registrations.
    /// </summary>
    public static HeroExpeditionMng CreateNew(MainPlayerMng _main)
    {
        if (_main == null)
        {
            Debug.LogError("MainPlayerMng 为空");
        }
        if (_main.heroExpeditionMng == null)
        {
            HeroExpeditionMng expMng = new HeroExpeditionMng();
            expMng.Init();
            return expMng;
        }
        else
        {
            // Unregistering before Init keeps each message id bound to a single handler on this
            // object.
            _main.heroExpeditionMng.UnRegist();
            _main.heroExpeditionMng.Init();
            return _main.heroExpeditionMng;
        }
    }
    protected void Init()
    {
        // These ids must match the ones removed in UnRegist, or a reused instance would receive
        // each message twice.
        MsgHander.Regist(0xD24D, S2C_GetMyRentHero);
        MsgHander.Regist(0xD24E, S2C_GetHeroDoingTask);
        MsgHander.Regist(0xD24F, S2C_GetHeroTask);
        MsgHander.Regist(0xD250, S2C_GetRentHeroList);
        MsgHander.Regist(0xD256, S2C_GetRewardInfo);
    }
    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD24D, S2C_GetMyRentHero);
        MsgHander.UnRegist(0xD24E, S2C_GetHeroDoingTask);
        MsgHander.UnRegist(0xD24F, S2C_GetHeroTask);
        MsgHander.UnRegist(0xD250, S2C_GetRentHeroList);
        MsgHander.UnRegist(0xD256, S2C_GetRewardInfo);
    }
    protected void S2C_GetHeroTask(NetBase.Pt _pt)//获得任务信息
    {
        pt_exped_task_d24f pt = _pt as pt_exped_task_d24f;
        if (pt != null)
        {
            // Clearing first means the dictionary ends up with exactly the ids in this packet; the
            // else branch runs only if the packet repeats an id, and then the later entry updates
            // the earlier one.
            heroTaskDic.Clear();
            HeroExpeditionInfo info = null;
            leftTaskCount = (int)pt.count;
            refreshTimes = (int)pt.reflush_times;
            for (int i = 0; i < pt.datas.Count; i++)
            {
                if(!heroTaskDic.ContainsKey(pt.datas[i].id))
                {
                    HeroExpeditionData data = new HeroExpeditionData(pt.datas[i]);
                    info = new HeroExpeditionInfo(data);
                    heroTaskDic.Add(pt.datas[i].id, info);
                }
                else
                {
                    info = heroTaskDic[pt.datas[i].id] as HeroExpeditionInfo;
                    info.UpdateTask(pt.datas[i]);
                }
            }
            if(OnGetHeroTaskEvent != null)
            {
                OnGetHeroTaskEvent();
            }
            // Progress is reported against a fixed total of 10, so a packet with count 3 reports 7
            // of 10.
            GameCenter.mainPlayerMng.UpdateFunProcess(FunctionTipTag.HeroExpedition, 10 - leftTaskCount
                , 10);
        }
    }
    protected void S2C_GetHeroDoingTask(NetBase.Pt _pt)//获得进行中的任务信息
    {
        pt_doing_exped_task_d24e pt = _pt as pt_doing_exped_task_d24e;
        if (pt != null)
        {
            // Cleared first so tasks the server no longer lists drop out; a repeated id updates
            // the earlier entry through UpdateDoingTask.
            heroDoingTaskDic.Clear();
            HeroExpeditionInfo info = null;
            for (int i = 0; i < pt.datas.Count; i++)
            {
                if (!heroDoingTaskDic.ContainsKey(pt.datas[i].id))
                {
                    HeroExpeditionData data = new HeroExpeditionData(pt.datas[i]);
                    info = new HeroExpeditionInfo(data);
                    heroDoingTaskDic.Add(pt.datas[i].id, info);
                }
                else
                {
                    info = heroDoingTaskDic[pt.datas[i].id] as HeroExpeditionInfo;
                    info.UpdateDoingTask(pt.datas[i]);
                }
            }
            if(OnGetDoingTaskEvent != null)
            {
                OnGetDoingTaskEvent();
            }
        }
    }
    protected void S2C_GetRentHeroList(NetBase.Pt _pt)
    {
        pt_rent_entourage_info_d250 pt = _pt as pt_rent_entourage_info_d250;
        if (pt != null)
        {
            renHeroList.Clear();
            // From here on RenHeroList returns the packet's own datas list.
            renHeroList = pt.datas;
            if(OnGetRentListEvent != null)
            {
                OnGetRentListEvent();
            }
        }
    }
    protected void S2C_GetMyRentHero(NetBase.Pt _pt)
    {
        pt_rent_entourage_d24d pt = _pt as pt_rent_entourage_d24d;
        if (pt != null)
        {
            // The packet's type and time fields are narrowed to int.
            myRentHeroID = (int)pt.type;
            rentCdTime = (int)pt.time;
            if(OnGetMyRentHeroEvent != null)
            {
                OnGetMyRentHeroEvent();
            }
        }
    }
    protected void S2C_GetRewardInfo(NetBase.Pt _pt)
    {
        pt_entourage_expedition_reward_d256 pt = _pt as pt_entourage_expedition_reward_d256;
        if (pt != null)
        {
            if (pt.en_list != null)
            {
                finishTaskEnIDList = pt.en_list;
            }
            // Experience and the extra item are overwritten on every reward message, even when the
            // lists above are kept.
            enAddExp = (int)pt.en_exp;
            extraRewardItem = (int)pt.item_ex;
            if (pt.items != null)
            {
                finishRewardList = pt.items;
            }
            if(OnGetTaskRewardEvent != null)
            {
                OnGetTaskRewardEvent();
            }
        }
    }
    // 派遣英雄
    public void C2S_AskExpedition(List<exped_entourage_list> _heroList, int _taskID)
    {
        pt_expedition_request_d251 pt = new pt_expedition_request_d251();
        // The task id travels in the action field, beside the chosen hero list.
        pt.datas = _heroList;
        pt.action = _taskID;
        NetMsgMng.SendMsg(pt);
    }
    // 刷新任务
    public void C2S_AskReset()
    {
        pt_action_d002 pt = new pt_action_d002();
        // Action code 68 with no payload; nothing here waits for or reads a reply.
        pt.action = 68;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_AskHeroInfo()
    {
        pt_action_d002 info = new pt_action_d002();
        info.action = 66;
        // Only this request and C2S_AskGetReward attach a sequence id from CreateNewSerializeID.
        info.seq = NetMsgMng.CreateNewSerializeID();
        NetMsgMng.SendMsg(info);
    }
    public void C2S_RentMyHero(UInt64 _id)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        // The 64-bit id travels in data; the action code selects the request.
        info.data = _id;
        info.action = 64;
        NetMsgMng.SendMsg(info);
    }
    public void C2S_CancelRent()
    {
        pt_action_d002 info = new pt_action_d002();
        info.action = 69;
        NetMsgMng.SendMsg(info);
    }
    public void C2S_AskHeroTask(UInt64 _id)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.data = _id;
        info.action = 65;
        NetMsgMng.SendMsg(info);
    }
    public void C2S_AskGetReward(UInt64 _id)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.data = _id;
        info.action = 67;
        info.seq = NetMsgMng.CreateNewSerializeID();
        NetMsgMng.SendMsg(info);
    }
    protected int leftTaskCount;
    public int LeftTaskCount
    {
        get { return leftTaskCount; }
    }
    protected int refreshTimes;
    public int RefreshTimes
    {
        get { return refreshTimes; }
    }
    protected int myRentHeroID;
    public int MyRentHeroID
    {
        get { return myRentHeroID; }
    }
    protected int rentCdTime;
    public int RentCdTime
    {
        get { return rentCdTime; }
    }
    protected List<NetBase.rent_entourage_list> renHeroList = new List<NetBase.rent_entourage_list>();
    public List<NetBase.rent_entourage_list> RenHeroList
    {
        get { return renHeroList; }
    }

    /// <summary>
    /// Cache that the getter overwrites on every read.
    /// </summary>
    protected int doingTaskShortestTime;//正在进行任务的最短剩余时间
    public int DoingTaskShortestTime
    {
        get
        {
            // -1 means no task is in progress.
            if (HeroDoingTaskDic.Count == 0)
                return -1;
            else
            {
                doingTaskShortestTime = -1;
                foreach (var item in HeroDoingTaskDic.Values)
                {
                    HeroExpeditionInfo _info = item as HeroExpeditionInfo;
                    // -1 also marks 'not yet set', so the first entry is always taken; left times
                    // 30, 12 and 45 give 12.
                    if (doingTaskShortestTime > _info.TaskLeftTime || doingTaskShortestTime == -1)
                    {
                        doingTaskShortestTime = _info.TaskLeftTime;
                    }
                }
                return doingTaskShortestTime;
            }
            
        }
    }
}
