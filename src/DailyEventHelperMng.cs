/*
 * Keeps the client-side model of the daily activity helper: the activity items, grouped by
 * category, and the staged activity-reward chests. CreateNew builds or reuses the single instance,
 * and Init loads both from the config tables and subscribes to the player manager's level and
 * function-unlock events. Server packets then fill in completion counts, the total activity value
 * and which chests have been claimed. Each per-category recount of items in the Process state
 * feeds canActoinRewardDic, which drives the DailyHelper red point and the UI update events.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// State lives in public dictionaries that UI code reads directly, so the lists returned here are
/// the live lists, not copies.
/// </summary>
public class DailyEventHelperMng
{
    protected enum MessageActionType
    {
        //获取活动信息
        AskActivityData = 1046,
        //  获取活动奖励
        AskActivityReward = 1026,
    }


    /// <summary>
    /// DailyEventHelperInfo.Type是类型 
    /// Dictionary<int,List<DailyEventHelperInfo>>
    /// List是该类型的内容
    /// </summary>
    public Dictionary<DailyEventHelperInfo.Type, List<DailyEventHelperInfo>> activeInfoDic = new Dictionary<DailyEventHelperInfo.Type, List<DailyEventHelperInfo>>();
    /// <summary>
    /// 活跃度要领取的奖励信息
    /// </summary>
    public Dictionary<int, DailyActivityStageRewardInfo> activeRewardInfoDic = new Dictionary<int, DailyActivityStageRewardInfo>();

    /// <summary>
    /// 活跃度
    /// </summary>
    public int activityCount;
    //总活跃度
    public int serverActivityCount;


    /// <summary>
    /// 获取成功成功更新事件领取信息
    /// </summary>
    public Action<DailyActivityStageRewardInfo> GotActivityRewardSucEvent;
    public void GotActivityRewardSucFun(DailyActivityStageRewardInfo _info)
    {
        if (GotActivityRewardSucEvent != null)
        {
            GotActivityRewardSucEvent(_info);
        }
    }

    /// <summary>
    /// 显示开宝箱事件
    /// </summary>
    public Action<DailyActivityStageRewardInfo> ShowEvent;
    public void ShowEventFun(DailyActivityStageRewardInfo _info)
    {
        if (ShowEvent != null)
        {
            ShowEvent(_info);
        }
    }



    /// <summary>
    /// 给某个类型的列表排序
    /// </summary>
    public Action SortCurTypeEvent;

    /// <summary>
    /// 可行动次数更新事件
    /// </summary>
    public Action UpdateCanActionDicEvent;

    /// <summary>
    /// 每一类型可领奖的次数
    /// </summary>
    public Dictionary<DailyEventHelperInfo.Type, int> canActoinRewardDic = new Dictionary<DailyEventHelperInfo.Type, int>();

    /// <summary>
    /// Starts true, so the red-point flag reads true until the first recount runs.
    /// </summary>
    protected bool isHaveActionCanDo = true;

    /// <summary>
    /// The setter ignores a false value whenever any category in canActoinRewardDic still has a
    /// count above zero. It then adds or removes the DailyHelper red point to match, so assigning
    /// false means "recompute", not "clear".
    /// </summary>
    public bool IsHaveAchieveRewardCanGet
    {
        get { return isHaveActionCanDo; }
        protected set
        {
            isHaveActionCanDo = value;
            foreach (int rewardNum in canActoinRewardDic.Values)
            {
                if (rewardNum > 0)
                {
                    isHaveActionCanDo = true;
                    break;
                }
            }

            if (isHaveActionCanDo)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.DailyHelper);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.DailyHelper);
            }
        }
    }

    protected MainPlayerMng mainPlayerMng;

    /// <summary>
    /// Reuses GameCenter.dailyEventHelperMng when it exists. It first detaches the handlers from
    /// the old player manager, then runs Init against the new one, so the handlers are not attached
    /// twice. Init reloads both config tables either way.
    /// </summary>
    public static DailyEventHelperMng CreateNew(MainPlayerMng _father)
    {
        if (GameCenter.dailyEventHelperMng == null)
        {
            DailyEventHelperMng dailyEventHelperMng = new DailyEventHelperMng();
            dailyEventHelperMng.Init(_father);
            return dailyEventHelperMng;
        }
        else
        {
            GameCenter.dailyEventHelperMng.UnRegist(GameCenter.dailyEventHelperMng.mainPlayerMng);
            GameCenter.dailyEventHelperMng.Init(_father);
            return GameCenter.dailyEventHelperMng;
        }
    }

    /// <summary>
    /// Config loading runs before the subscriptions. InitAcitiveLocalData dereferences _father
    /// without a null check, so a null _father only reaches the guarded block below if that call
    /// succeeds.
    /// </summary>
    protected void Init(MainPlayerMng _father)
    {
        // 数据初始化 配置表里面拿到基础表信息和奖励信息
        mainPlayerMng = _father;
        InitAcitiveLocalData(_father);
        InitAcitiveRewardLocalData();

        if (_father != null)
        {
            _father.UpdateOpenFun += SysOpenFunction;
            _father.MainPlayerInfo.OnBaseUpdate += ActorBaseChange;

        }
    }


    /// <summary>
    /// Must get the same MainPlayerMng that Init subscribed to, or the -= calls detach nothing.
    /// </summary>
    protected void UnRegist(MainPlayerMng _father)
    {
        if (_father != null)
        {
            _father.UpdateOpenFun -= SysOpenFunction;
            _father.MainPlayerInfo.OnBaseUpdate -= ActorBaseChange;
        }
    }

    /// <summary>
    /// 人物属性改变
    /// </summary>
    /// <param name="_tag"></param>
    /// <param name="_value"></param>
    /// <param name="_bool"></param>
    private void ActorBaseChange(ActorBaseTag _tag, int _value, bool _bool)
    {
        // Only Level changes are acted on; _value is the new level. For an item with OpenLv 20,
        // level 20 opens it and level 19 closes it. Items with OpenLv 0 are never touched.
        switch (_tag)
        {
            case ActorBaseTag.Level://等级改变刷新界面
                {
                    foreach (var item in activeInfoDic.Values)
                    {
                        for (int i = 0; i < item.Count; i++)
                        {
                            if (item[i].OpenLv > 0)
                            {
                                if (_value >= item[i].OpenLv)
                                {
                                    if (item[i].CurState == DailyEventHelperInfo.State.NotOpen)
                                    {
                                        // A newly opened item becomes Process if it still has
                                        // ActTimes left, otherwise Got. An item already past
                                        // NotOpen keeps its state.
                                        item[i].UpdateCurStateAlongLevel(item[i].ActTimes > 0 ? DailyEventHelperInfo.State.Process : DailyEventHelperInfo.State.Got);
                                    }
                                }
                                else
                                {
                                    item[i].UpdateCurState(DailyEventHelperInfo.State.NotOpen);
                                }
                            }
                        }
                    }

                    break;
                }

            default:
                {
                    break;
                }

        }
    }




    /// <summary>
    /// 本地配置
    /// </summary>
    void InitAcitiveLocalData(MainPlayerMng _father)
    {
        // The activity list is rebuilt from scratch on every Init. Items whose OpenLv is above the
        // current level start as NotOpen.
        FDictionary activitesTable = ConfigMng.Instance.GetActivitiesRefTable(); ;
        activeInfoDic.Clear();
        int level = _father.MainPlayerInfo.Level;

        if (activitesTable != null)
        {
            foreach (object obj in activitesTable.Values)
            {
                ActivitiesRef _determinationRef = obj as ActivitiesRef;
                if (_determinationRef != null)
                {
                    // One info object is created per config row. It is added to the list of every
                    // category in its TypeList, so the lists share instances and a state change
                    // shows in each of them.
                    DailyEventHelperInfo _achieveInfo = new DailyEventHelperInfo(_determinationRef.id);
                    if (_achieveInfo != null)
                    {
                        for (int i = 0; i < _achieveInfo.TypeList.Count; i++)
                        {
                            // The category key is created even when the camp filter below rejects
                            // the item, so a category can exist with an empty list.
                            if (!activeInfoDic.ContainsKey((DailyEventHelperInfo.Type)_achieveInfo.TypeList[i]))
                            {
                                activeInfoDic[(DailyEventHelperInfo.Type)_achieveInfo.TypeList[i]] = new List<DailyEventHelperInfo>();
                            }
                            // Camp 0 means "any camp"; any other value must equal the player's
                            // camp.
                            if (_achieveInfo.Camp == 0 || _achieveInfo.Camp == _father.MainPlayerInfo.Camp)
                            {
                                _achieveInfo.UpdateCurState(_achieveInfo.OpenLv > level ? DailyEventHelperInfo.State.NotOpen : _achieveInfo.CurState);
                                activeInfoDic[(DailyEventHelperInfo.Type)_achieveInfo.TypeList[i]].Add(_achieveInfo);
                            }
                        }
                    }
                }
            }
        }
    }

    void InitAcitiveRewardLocalData()
    {
        FDictionary actRewardsTable = ConfigMng.Instance.GetActRewardsRefTable();
        // Counts successfully loaded reward rows. Entries are overwritten by id, not cleared, so a
        // reload keeps rows that the table no longer has.
        int couint = 0;
        if (actRewardsTable != null)
        {
            foreach (object obj in actRewardsTable.Values)
            {
                ActRewardsRef _actRewardsTableRef = obj as ActRewardsRef;
                if (_actRewardsTableRef != null)
                {
                    DailyActivityStageRewardInfo _achieveInfo = new DailyActivityStageRewardInfo(_actRewardsTableRef.id);
                    if (_achieveInfo != null)
                    {
                        activeRewardInfoDic[_actRewardsTableRef.id] = _achieveInfo;
                        couint++;
                    }
                }
            }
        }

        // Uses the row count as a key. With 5 rows whose ids are 1 to 5, couint is 5, and
        // activityCount takes RequireAct of reward 5. If no id equals the count, activityCount is
        // left unchanged.
        if (activeRewardInfoDic.ContainsKey(couint))
        {
            activityCount = activeRewardInfoDic[couint].RequireAct;
        }
    }


    #region 向服务器获取数据
    /// <summary>
    /// Handles the full activity snapshot from the server: the total activity value, the completion
    /// count per activity and the list of claimed reward ids.
    /// </summary>
    void S2C_GetActiveServerData(st.net.NetBase.Pt _pt)
    {
        pt_activity_info_d106 recData = _pt as pt_activity_info_d106;
        if (recData == null)
        {
            Debug.LogError("pt_activity_info_d106拆包失败");//Pt_activity_info_d106
            return;
        }
        serverActivityCount = (int)recData.activity_val;//总活跃度
        for (int i = 0; i < recData.activity_info.Count; i++)
        {
            int id = (int)recData.activity_info[i].activity_id;
            int times = (int)recData.activity_info[i].activity_time;//完成的次数
            // A throwaway info is built from the id only to read its TypeList. The update itself
            // goes to the instance already stored in activeInfoDic.
            DailyEventHelperInfo info = new DailyEventHelperInfo(id);//生成一个活跃相关的消息结构，该消息结构中有每一个单项活动的信息
            if (info != null)
            {
                for (int j = 0; j < info.TypeList.Count; j++)
                {
                    DailyEventHelperInfo _flag = null; //活动信息
                    if (activeInfoDic.ContainsKey((DailyEventHelperInfo.Type)info.TypeList[j]))
                    {
                        _flag = activeInfoDic[(DailyEventHelperInfo.Type)info.TypeList[j]].Find(delegate(DailyEventHelperInfo tempinfo)//找到某个配置表中对应的活跃项
                        {
                            return tempinfo.ID == id;
                        });
                    }
                    // An id whose category or item is missing locally is skipped, but that
                    // category's count is still recomputed.
                    if (_flag != null)
                    {
                        _flag.UpdataServerData(times);
                    }
                    UpdateCanActionDic((DailyEventHelperInfo.Type)info.TypeList[j]);
                }
            }
        }

        for (int p = 0; p < recData.activity_rewards.Count; p++)
        {
            int rewardsId = (int)recData.activity_rewards[p];//获得的奖励
            if (activeRewardInfoDic.ContainsKey(rewardsId))
            {
                activeRewardInfoDic[rewardsId].UpdataServerData(true);
            }
        }

        // Reward ids are assumed to run from 1 to Count. With 4 entries, only keys 1 to 4 get
        // their can-claim flag refreshed against serverActivityCount.
        for (int i = 0; i < activeRewardInfoDic.Count; i++)
        {
            if (activeRewardInfoDic.ContainsKey(i + 1))
            {
                activeRewardInfoDic[i + 1].UpdataServerDataCanGet(serverActivityCount);
            }
        }
    }
    #endregion

    #region 成就领取接收

    /// <summary>
    /// Handles a claim confirmation: each returned id marks that chest as claimed, raises
    /// GotActivityRewardSucEvent, sets the gift display type, and plays the random box reward when
    /// the current stage is a PlayGameStage.
    /// </summary>
    protected void S2C_GetCheckSuc(st.net.NetBase.Pt _pt)
    {
        pt_activity_success_d14a recData = _pt as pt_activity_success_d14a;
        if (recData == null)
        {
            Debug.LogError("pt_activity_success_d14a拆包失败");// pt_activity_success_d14a
            return;
        }
        for (int i = 0; i < recData.get_success_list.Count; i++)
        {
            //唯一ID
            int actId = (int)recData.get_success_list[i].success_data;//返回给我存好资源信息的ID

            if (activeRewardInfoDic.ContainsKey(actId))
            {
                activeRewardInfoDic[actId].UpdataServerData(true);
                GotActivityRewardSucFun(activeRewardInfoDic[actId]);
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                PlayGameStage _act = GameCenter.curGameStage as PlayGameStage;
                if (_act != null)
                {
                    //调用随机宝箱 <reward_index, <item_specific_id, cnt>>
                    _act.RandomBoxReward(activeRewardInfoDic[actId].RewardList);
                }


            }
        }
    }
    #endregion


    #region 界面逻辑
    #region 活跃度相关


    /// <summary>
    /// 类型排序
    /// </summary>
    /// <param name="_type"></param>
    public void SortCurType(DailyEventHelperInfo.Type _type)
    {
        // _type must already be a key, otherwise the dictionary indexer throws. The event lets the
        // UI redraw after the list order changes.
        activeInfoDic[_type].Sort(InfoListSort);

        if (SortCurTypeEvent != null)
        {
            SortCurTypeEvent.Invoke();
        }
    }
    /// <summary>
    ///列表排序
    /// </summary>
    /// <param name="e1"></param>
    /// <param name="e2"></param>
    /// <returns></returns>
    protected int InfoListSort(DailyEventHelperInfo e1, DailyEventHelperInfo e2)
    {

        // Orders by CurState ascending, then by ID ascending. Only the sign of the result matters,
        // so the MinValue and MaxValue returns just mean "before" and "after".
        if (e1.CurState < e2.CurState)//  小于
        {
            return int.MinValue;
        }
        else if (e1.CurState == e2.CurState)//  等于
        {
            return e1.ID - e2.ID;
        }
        else//大于
        {
            return int.MaxValue;
        }
    }
    #endregion

    #region 活跃度宝箱reward
    /// <summary>
    /// 是否可以领活跃度宝箱
    /// </summary>
    /// <param name="_info"></param>
    /// <returns></returns>
    public bool JuegeActivityIsCanReward(DailyActivityStageRewardInfo _info)
    {
        if (_info == null)
        {
            Debug.LogError("_info=null");
            return false;
        }
        // Compares against the server total, not activityCount. RequireAct 60 with a total of 75
        // returns true; a null info logs an error and returns false.
        return _info.RequireAct <= serverActivityCount;
    }
    #endregion


    #region 类型获取
    /// <summary>
    /// 根据类型获取列表
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public List<DailyEventHelperInfo> GetSingleInfoList(DailyEventHelperInfo.Type _type)
    {
        // A missing category yields a new empty list that is not stored, so adding to it changes
        // nothing here.
        if (activeInfoDic.ContainsKey(_type))
        {
            return activeInfoDic[_type];
        }
        else
        {
            return new List<DailyEventHelperInfo>();
        }
    }
    #endregion

    /// <summary>
    /// 活跃度里可领取奖品个数
    /// </summary>
    /// <returns></returns>
    protected int SetActivityCanGetNum()
    {
        int getNum = 0;
        // Uses the same 1-to-Count key walk as the snapshot handler. It counts chests that are
        // claimable and not yet claimed.
        for (int i = 0; i < activeRewardInfoDic.Count; i++)
        {
            if (activeRewardInfoDic.ContainsKey(i + 1) && activeRewardInfoDic[i + 1].isCanGet && !activeRewardInfoDic[i + 1].isGoted)
            {
                getNum++;
            }
        }
        return getNum;
    }



    /// <summary>
    /// 系统开启
    /// </summary>
    public void SysOpenFunction(int ID)
    {
        // Tracks the last category recounted. Each recount can then be skipped when consecutive
        // items share a category, and one more recount runs at the last item of each list.
        DailyEventHelperInfo.Type _type = DailyEventHelperInfo.Type.None;//解锁成功后的类型
        foreach (List<DailyEventHelperInfo> _list in activeInfoDic.Values)
        {
            for (int i = 0; i < _list.Count; i++)
            {
                // Every item in every category is asked to re-check its unlock. The ID argument
                // does not narrow which items are checked.
                _list[i].SetFunIsOpen();//对该类型里的每一个项目解锁
                for (int j = 0; j < _list[i].TypeList.Count; j++)
                {
                    if (_type != (DailyEventHelperInfo.Type)_list[i].TypeList[j])
                    {
                        UpdateCanActionDic((DailyEventHelperInfo.Type)_list[i].TypeList[j]);
                        _type = (DailyEventHelperInfo.Type)_list[i].TypeList[j];
                    }
                    if (i == _list.Count - 1)//如果是这个类型下的最后一个
                    {
                        UpdateCanActionDic((DailyEventHelperInfo.Type)_list[i].TypeList[j]);
                    }
                }
            }
        }
    }


    protected void UpdateCanActionDic(DailyEventHelperInfo.Type _type)
    {
            

        int canActionTime = 0;
        // Creates an empty list for an unknown category so the recount below yields zero instead
        // of throwing.
        if (!activeInfoDic.ContainsKey(_type))//如果临时配置表里面没有这个类型
        {
            activeInfoDic[_type] = new List<DailyEventHelperInfo>();
        }
        List<DailyEventHelperInfo> _list = activeInfoDic[_type];//将活跃配置表里面的本地数据拿出来
        for (int i = 0; i < _list.Count; i++)
        {
            //根据类型返回活跃配置表里对应项目的状态
            if (_list[i].CurState == DailyEventHelperInfo.State.Process)
            {
                canActionTime++;
            }
        }

        //将每一个项目可以行动次数
        if (!canActoinRewardDic.ContainsKey(_type))
        {
            canActoinRewardDic.Add(_type, canActionTime);
        }
        else
        {
            canActoinRewardDic[_type] = canActionTime;
        }
        // Assigning false runs the red-point recompute in the property setter. The flag stays true
        // if any category still has a Process item.
        IsHaveAchieveRewardCanGet = false;
        if (UpdateCanActionDicEvent != null)
        {
            UpdateCanActionDicEvent.Invoke();
        }
    }
    #endregion
}
