/*
 * Keeps the client-side state of three reward systems: seven-day login, player level and online
 * time. Init builds one info entry per config row for the player's profession, registers the
 * server message handlers and asks the server for each type's claim state. Each reply is merged
 * into the matching list, which is then sorted ascending by needValue. Claim requests go out
 * through NetMsgMng; success messages mark the entry as claimed, show the box reward and raise the
 * per-type UI event. UpdateRewardState and UpdateRewardCanGetNum keep per-type red-dot counts in
 * rewardState and raise CommonRewardIsCanGetEvent on every update.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Pathfinding.Serialization.JsonFx;
using LitJson;
using st.Localization;
using st.net.NetBase;


public class CommonRewardMng 
{
    //各类型领奖数据
    public List<SevenDaysRewardInfo> sevenDaysInfoList = new List<SevenDaysRewardInfo>();
    /// <summary>
    /// Like the seven-day list above, these lists are rebuilt by each Init and re-sorted by
    /// needValue after every server update, so a list index is the page number
    /// UpdateFirstRewardCanGet returns.
    /// </summary>
    public List<PlayerLevelRewardInfo> playerLevelInfoList = new List<PlayerLevelRewardInfo>();
    public List<OnlineRewardInfo> onlineInfoList = new List<OnlineRewardInfo>();
    public List<ChargeRewardInfo> chargeInfoList = new List<ChargeRewardInfo>();
    //各类型领奖组件数 key 类型 value 数量
    public Dictionary<RewardSystemType, int> rewardState = new Dictionary<RewardSystemType, int>();
    //各类型是否有发过红点提示 有就不能再发
    public Dictionary<RewardSystemType, int> firstReward = new Dictionary<RewardSystemType, int>();

    //当前7天登陆天数
    protected int curLoginSevenDays = 0;

    //当前选择类型
    protected RewardSystemType rewardSystemType = RewardSystemType.SevenDaysReward;

    //服务器同步时间
    protected int synchroTime = 0;

    #region 事件 7天每日登陆获取相关事件
    //获取7天每日登陆数据才出发
    public Action OnGetSevenDaysDate = null;
    //在线奖励获得
    public Action GetOnlineDataEvent = null;
    //在线时间奖励到可领取时 触发
    public Action OnlineTimeIsEndEvent = null;


    //普通领取成功触发事件 传类型 告诉界面刷新数据
    public Action<SevenDaysRewardInfo> GetSevenDaysSuccessEvent = null;
    /// <summary>
    /// Raised from S2C_GotSuccess after the entry has been marked claimed and the box reward has
    /// been shown, with that updated entry as the argument.
    /// </summary>
    public Action<PlayerLevelRewardInfo> GetPlayerLevelSuccessEvent = null;
    public Action<OnlineRewardInfo> GetOnlineSuccessEvent = null;

    //红点提示
    public Action CommonRewardIsCanGetEvent = null;

    //打开游戏分享界面
    public Action<int, int> OpenGameShare = null;
    #endregion

    /// <summary>
    /// Currently selected reward type; both Init and UnRegist reset it to SevenDaysReward.
    /// </summary>
    public RewardSystemType RewardSystemTypeToggle
    {
        get { return rewardSystemType; }
        set { rewardSystemType = value; }
    }

    /// <summary>
    /// Overwritten with the server's rewards_state whenever seven-day data arrives; reset to 0 by
    /// Init and UnRegist.
    /// </summary>
    public int CurLoginSevenDays
    {
        get { return curLoginSevenDays; }

        set { curLoginSevenDays = value; }
    }

    /// <summary>
    /// Returns null without building anything when _mng is null. If GameCenter.commonRewardMng
    /// already exists, that same instance is reused, so UI subscriptions to its events survive, and
    /// UnRegist runs first so Init does not register the message handlers a second time.
    /// </summary>
    public static CommonRewardMng CreateNew(MainPlayerMng _mng)
    {
        if (_mng == null)
        {
            Debug.LogError("主角管理类为空，构造CommonRewardMng失败，程序：王小明");
            return null;
        }
        if (GameCenter.commonRewardMng == null)
        {
            CommonRewardMng dataMng = new CommonRewardMng();
            dataMng.Init(_mng);
            return dataMng;
        }
        else
        {
            GameCenter.commonRewardMng.UnRegist(_mng);
            GameCenter.commonRewardMng.Init(_mng);
            return GameCenter.commonRewardMng;
        }
    }

    /// <summary>
    /// Order matters: everything is cleared, the lists are filled from config, and the handlers are
    /// registered before any request goes out. Replies look up entries by key, so they need both a
    /// handler and a filled list.
    /// </summary>
    private void Init(MainPlayerMng _mng)
    {
        sevenDaysInfoList.Clear();
        playerLevelInfoList.Clear();
        onlineInfoList.Clear();
        chargeInfoList.Clear();
        rewardState.Clear();
        firstReward.Clear();

        CurLoginSevenDays = 0;
        SynchroTime = 0;

        InitSevenDaysInfoList(_mng);
        InitPlayerLevelInfoList(_mng);
        InitOnlineInfoList(_mng);
        InitChargeInfoList();

        MsgHander.Regist(53537, S2C_GotSuccess);
        MsgHander.Regist(53538, S2C_GetRewardSeverData);
        MsgHander.Regist(53616, S2C_OpenShareGameWnd);

        // Fires on every base attribute change; AskPlayerLevelRewardData only re-requests when the
        // level tag changed.
        _mng.MainPlayerInfo.OnBaseUpdate += AskPlayerLevelRewardData;

        // One request per type; each reply arrives as its own message and S2C_GetRewardSeverData
        // routes it by rewards_type.
        C2S_AskServerData(RewardSystemType.SevenDaysReward);//得到7天奖励
        C2S_AskServerData(RewardSystemType.PlayerLevelReward);//得到等级奖励
        C2S_AskServerData(RewardSystemType.OnlineReward);//得到在线奖励

        RewardSystemTypeToggle = RewardSystemType.SevenDaysReward;
    }

    #region 数据测试
    //7天登陆信息完成A版
    protected void InitSevenDaysInfoList(MainPlayerMng _mng)
    {
        // The entry order follows the table's enumeration only until the first server reply sorts
        // the list.
        FDictionary cfgDict = ConfigMng.Instance.GetDailyRewardRefTable();
        foreach (DailyRewardRef rewardRef in cfgDict.Values)
        {
            SevenDaysRewardInfo info = new SevenDaysRewardInfo(rewardRef, _mng.MainPlayerInfo.Prof);

            if (info != null)
            {
                sevenDaysInfoList.Add(info);
            }
        }
    }

    //等级奖励
    protected void InitPlayerLevelInfoList(MainPlayerMng _mng)
    {
        FDictionary cfgDict = ConfigMng.Instance.GetLevelRewardTable();
        foreach (LevelRewardRef rewardRef in cfgDict.Values)
        {
            PlayerLevelRewardInfo info = new PlayerLevelRewardInfo(rewardRef, _mng.MainPlayerInfo.Prof);
            if (info != null)
            {
                playerLevelInfoList.Add(info);
            }
        }
    }

    //在线时间奖励
    protected void InitOnlineInfoList(MainPlayerMng _mng)
    {
        FDictionary cfgDict = ConfigMng.Instance.GetOnlineRewardTable();
        foreach (OnlineRewardRef rewardRef in cfgDict.Values)
        {
            OnlineRewardInfo info = new OnlineRewardInfo(rewardRef, _mng.MainPlayerInfo.Prof);
            if (info != null)
            {
                onlineInfoList.Add(info);
            }
        }
    }

    //充值奖励
    protected void InitChargeInfoList()
    {
    }

    #endregion

    /// <summary>
    /// Undoes Init's registrations and clears the red-dot state. It leaves the reward lists alone,
    /// because Init clears them itself.
    /// </summary>
    private void UnRegist(MainPlayerMng _mng)
    {
        _mng.MainPlayerInfo.OnBaseUpdate -= AskPlayerLevelRewardData;

        MsgHander.UnRegist(53537, S2C_GotSuccess);
        MsgHander.UnRegist(53538, S2C_GetRewardSeverData);
        MsgHander.UnRegist(53616, S2C_OpenShareGameWnd);

        //清理类型对应显示小红点数量
        rewardState.Clear();
        firstReward.Clear();

        //用来判断7天是否领取过 没领取提示选中 领取过提示选中下一个不领取状态的
        CurLoginSevenDays = 0;

        RewardSystemTypeToggle = RewardSystemType.SevenDaysReward;
    }

    //得到一个确切的列表（服务器）
    protected void S2C_GetRewardSeverData(Pt _pt)
    {
        // Only the three handled types are merged; a reply with any other rewards_type, such as
        // charge, is ignored.
        pt_rewards_return_d122 pt = _pt as pt_rewards_return_d122;


        switch ((RewardSystemType)pt.rewards_type)
        {
            case RewardSystemType.SevenDaysReward://7天登入
                UpdateSevenDaysData(pt);
                break;
            case RewardSystemType.PlayerLevelReward://等级奖励
                UpdatePlayerLevelData(pt);
                break;
            case RewardSystemType.OnlineReward://在线奖励
                UpdateOnlineData(pt);
                break;
        }
    }

    //更新7天奖励数据
    protected void UpdateSevenDaysData(pt_rewards_return_d122 _pt)
    {
        // For seven days, rewards_state is both the login day count and the current value given to
        // every entry. The first loop marks each listed id, matched against Days, as claimed. The
        // second loop then updates all entries with that value.
        int time = _pt.rewards_state;
        curLoginSevenDays = _pt.rewards_state;
        for (int i = 0; i < _pt.rewards_receive_list.Count; i++)
        {
            int id = (int)_pt.rewards_receive_list[i].rewards_id;
            SevenDaysRewardInfo rewardInfo = sevenDaysInfoList.Find(info => info.Days == id);
            rewardInfo.UpdataServerData();
        }

        for (int i = 0; i < sevenDaysInfoList.Count; i++)
        {
            sevenDaysInfoList[i].UpdataServerDataValue(time);
        }

        sevenDaysInfoList.Sort(InfoSort);

        if (OnGetSevenDaysDate != null)
        {
            OnGetSevenDaysDate();
        }
    }

    //更新等级奖励数据
    protected void UpdatePlayerLevelData(pt_rewards_return_d122 _pt)
    {
        // Same two-pass merge as the seven-day data, but ids are matched against Level, and
        // unknown ids are skipped instead of dereferenced.
        int time = _pt.rewards_state;


        PlayerLevelRewardInfo rewardInfo = null;
        for (int i = 0; i < _pt.rewards_receive_list.Count; i++)
        {
            rewardInfo = playerLevelInfoList.Find(temp => temp.Level == (long)_pt.rewards_receive_list[i].rewards_id);
            if (rewardInfo != null)
            {
                rewardInfo.UpdataServerData();
            }
        }

        for (int i = 0; i < playerLevelInfoList.Count; i++)
        {
            playerLevelInfoList[i].UpdataServerDataValue(time);
        }

        playerLevelInfoList.Sort(InfoSort);
    }

    //更新在线时间奖励数据
    protected void UpdateOnlineData(pt_rewards_return_d122 _pt)
    {
        // Listed ids are matched against the entry id. GetOnlineDataEvent is raised before the
        // sort, so listeners still see the old list order.
        int time = _pt.rewards_state;

        for (int i = 0; i < _pt.rewards_receive_list.Count; i++)
        {
            OnlineRewardInfo rewardInfo = onlineInfoList.Find(info => info.id == (long)_pt.rewards_receive_list[i].rewards_id);
            rewardInfo.UpdataServerData();
        }

        for (int i = 0; i < onlineInfoList.Count; i++)
        {
            onlineInfoList[i].UpdataServerDataValue(time);
        }

        if (GetOnlineDataEvent != null)
        {
            GetOnlineDataEvent();
        }

        onlineInfoList.Sort(InfoSort);
    }

    //判断前一个领取没有
    public bool JugeAdvanceRewardIsGot(int _id)
    {
        // Looks up the entry whose id is one lower. For example, _id 3 checks entry 2. When no
        // such entry exists, as for the first reward, the result is true.
        OnlineRewardInfo info = null;

        info = onlineInfoList.Find(temp => temp.id == _id - 1);
        if (info != null)
        {
            return info.rewardState == RewardState.IsGoted;
        }
        else
        {
            return true;
        }
    }

    //更改在线时长时间
    public void SetOnlieRewardCanGet(int _id)
    {
        // Feeds the entry its own Time through UpdataServerDataValue, without any server value,
        // then raises OnlineTimeIsEndEvent. An unknown id does nothing.
        OnlineRewardInfo info = null;

        info = onlineInfoList.Find(temp => temp.id == _id);

        if (info != null)
        {
            info.UpdataServerDataValue(info.Time);
            if (OnlineTimeIsEndEvent != null)
            {
                OnlineTimeIsEndEvent();
            }
        }
    }

    /// <summary>
    /// Sorts ascending by needValue. For example, needValue 30 against 60 yields -30, so 30 comes
    /// first.
    /// </summary>
    public int InfoSort(CommonRewardInfoBase _e1, CommonRewardInfoBase _e2)
    {
        return _e1.needValue - _e2.needValue;
    }

    #region 请求领取协议

    //成功领取通知
    protected void S2C_GotSuccess(Pt _pt)
    {
        // Each list item carries the reward type in success_action and the entry key in
        // success_data. The key is a day, level or id, depending on the type.
        pt_receive_rewards_succeed_d121 pt = _pt as pt_receive_rewards_succeed_d121;

 
        for (int i = 0; i < pt.get_success_list.Count; i++)
        {
            int type = (int)pt.get_success_list[i].success_action;
            int id = (int)pt.get_success_list[i].success_data;

            switch ((RewardSystemType)type)
            {
                case RewardSystemType.SevenDaysReward:
                    SevenDaysRewardInfo sevenInfo = sevenDaysInfoList.Find(temp => temp.Days == id);
                    sevenInfo.UpdataServerDataAfterGoted();

                    //礼箱不用打开时调用的方法
                    GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                    // RandomBoxReward only runs when the current stage is a PlayGameStage; the
                    // claim state and the event are updated either way.
                    PlayGameStage sevenGameStage = GameCenter.curGameStage as PlayGameStage;
                    if (sevenGameStage != null)
                    {
                        sevenGameStage.RandomBoxReward(sevenInfo.rewardList);                    
                    }

                    if (GetSevenDaysSuccessEvent != null)
                    {
                        GetSevenDaysSuccessEvent(sevenInfo);
                    }
                    break;
                case RewardSystemType.PlayerLevelReward:
                    PlayerLevelRewardInfo levelInfo = playerLevelInfoList.Find(temp => temp.Level == id);
                    levelInfo.UpdataServerDataAfterGoted();

                    GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                    PlayGameStage levelGameStage = GameCenter.curGameStage as PlayGameStage;
                    if (levelGameStage != null)
                    {
                        levelGameStage.RandomBoxReward(levelInfo.rewardList);                     
                    }

                    if (GetPlayerLevelSuccessEvent != null)
                    {
                        GetPlayerLevelSuccessEvent(levelInfo);
                    }
                    break;
                case RewardSystemType.OnlineReward:
                    OnlineRewardInfo onlineInfo = onlineInfoList.Find(temp => temp.id == id);
                    GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                    onlineInfo.UpdataServerDataAfterGoted();

                    PlayGameStage onlineGameStage = GameCenter.curGameStage as PlayGameStage;
                    if (onlineGameStage != null)
                    {
                        onlineGameStage.RandomBoxReward(onlineInfo.rewardList);                 
                    }
                    if (GetOnlineSuccessEvent != null)
                    {
                        GetOnlineSuccessEvent(onlineInfo);
                    }
                    // After an online claim, the online list is requested again so every entry's
                    // state is refreshed from the server.
                    C2S_AskServerData(RewardSystemType.OnlineReward);
                    break;
            }
        }
    }

    //打开游戏分享界面
    public void S2C_OpenShareGameWnd(Pt _pt)
    {
        // The message is dropped when nobody listens. Otherwise the state and time are narrowed to
        // int and passed on.
        pt_wechat_rewards_d170 _info = _pt as pt_wechat_rewards_d170;
        if (OpenGameShare == null)
        {
            return;
        }
        OpenGameShare((int)_info.wechat_rewards_state, (int)_info.wechat_rewards_time);
    }

    #endregion

    #region 领取奖励相关方法
    //领取七天登陆奖励
    public void C2S_AskGetSevenDaysReward(int _days)
    {
        // The day is sent as data, which is the same key S2C_GotSuccess matches against Days for
        // this type.
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 1070;
        pt.data = (ulong)_days;

        NetMsgMng.SendMsg(pt);
    }

    //领取等级奖励
    public void C2S_AskGetPlayerLevelReward(int _level)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 1069;
        // The level is the key, matched against Level when success arrives.
        pt.data =(ulong)_level;

        NetMsgMng.SendMsg(pt);
    }

    //领取在线奖励
    public void C2S_AskGetOnlineReward(OnlineRewardInfo _info)
    {
        // Returns silently, with no message to the player, when the entry is null or the bag lacks
        // room for its rewardList.
        if (_info == null)
        {
            return;
        }

        if (!GameCenter.inventoryMng.JugeBagIsEnough(_info.rewardList))//判断背包是否足够
        {
            return;
        }

        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 1099;
        pt.data = (ulong)_info.id;

        NetMsgMng.SendMsg(pt);
    }

    public void C2S_AskCDKReward(String _cdk)
    {
        // Empty input shows client message 141 and sends nothing. The code is upper-cased, so the
        // letter case of the input does not matter.
        if (string.IsNullOrEmpty(_cdk))
        {
            GameCenter.messageMng.AddClientMsg(141);
            return;
        }
        pt_action_string_d004 pt = new pt_action_string_d004();
        pt.action = 8017;
        pt.data = _cdk.ToUpper();

        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// Matches the OnBaseUpdate signature. Only a change to the Level tag triggers a refresh of
    /// level reward data.
    /// </summary>
    public void AskPlayerLevelRewardData(ActorBaseTag tag, int value, bool _fromAbility)
    {
        if (tag == ActorBaseTag.Level)
        {
            C2S_AskServerData(RewardSystemType.PlayerLevelReward);
        }
    }
    #endregion

    #region 根据当前界面请求不同数据 发送协议更新
    public void C2S_AskServerData(RewardSystemType _type)
    {
        // The enum value itself goes out as data; the reply comes back through
        // S2C_GetRewardSeverData.
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 1071;
        pt.data = (ulong)_type;

        NetMsgMng.SendMsg(pt);
    }

    public void C2S_AskShareGameReward(int id)
    {
        // The caller's id is sent as the action code itself, with no payload.
        pt_action_d002 pt = new pt_action_d002();
        pt.action = id;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_AskInTestReward()
    {
        // A fixed action code with no payload.
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 8040;
        NetMsgMng.SendMsg(pt);
    }

    #endregion

    #region UI显示相关刷新数据
    //更新当前活动类型可领取数量
    public void UpdateRewardState(RewardSystemType _type, int _state)
    {
        // For online and level rewards, the caller's _state is replaced by the count of CanGet
        // entries. For example, two level entries in CanGet give 2. For seven days, the caller's
        // value passes through unchanged.
        int count = 0;

        if (_type == RewardSystemType.OnlineReward)
        {
            for (int i = 0; i < onlineInfoList.Count; i++)
            {
                if (onlineInfoList[i].rewardState == RewardState.CanGet)
                {
                    count += 1;
                }
            }

            _state = count;
        }
        else if (_type == RewardSystemType.PlayerLevelReward)
        {
            for (int i = 0; i < playerLevelInfoList.Count; i++)
            {
                if (playerLevelInfoList[i].rewardState == RewardState.CanGet)
                {
                    count += 1;
                }
            }

            _state = count;
        }

        UpdateRewardCanGetNum(_type, _state);
    }

    //检测红点 对界面小红点的依据
    protected void UpdateRewardCanGetNum(RewardSystemType _type, int _state)
    {
        //重置7天红点逻辑
        if (rewardState.ContainsKey(_type))
        {
            // A positive state increments the seven-day count by one, while other types take the
            // state as their count. For example, a seven-day count of 1 called with 5 becomes 2,
            // and a level count called with 3 becomes 3. A state of zero or less lowers the count
            // by one but never below 0. A type seen for the first time starts at the state if
            // positive, else 0.
            if (_state > 0)
            {
                rewardState[_type] = _type == RewardSystemType.SevenDaysReward ? ++rewardState[_type] : _state;
            }
            else
            {
                rewardState[_type] = rewardState[_type] > 0 ? --rewardState[_type] : rewardState[_type];
            }
        }
        else
        {
            rewardState.Add(_type, _state > 0 ? _state : 0);
        }

        if (CommonRewardIsCanGetEvent != null)
        {
            CommonRewardIsCanGetEvent();
        }
    }

    //算出公共领奖对应的页数
    public int UpdateFirstRewardCanGet(RewardSystemType _type) 
    {
        // Returns the index of the first CanGet entry in the sorted list of the requested type.
        // For example, with seven entries where the third is claimable, the result is 2. When no
        // entry is claimable, page ends at the list count and becomes 1 if the type's red-dot
        // count is 0 or absent. With an empty list and a positive count, it stays 0.
        int page = 0;
        if (_type == RewardSystemType.SevenDaysReward)
        {
            for (int i = 0; i < sevenDaysInfoList.Count; i++)
            {
                if (sevenDaysInfoList[i].rewardState == RewardState.CanGet)
                {
                    return page;
                }

                page += 1;
            }
        }

        if (_type == RewardSystemType.PlayerLevelReward)
        {
            for (int i = 0; i < playerLevelInfoList.Count; i++)
            {
                if (playerLevelInfoList[i].rewardState == RewardState.CanGet)
                {
                    return page;
                }

                page += 1;
            }
        }

        if (_type == RewardSystemType.OnlineReward)
        {
            for (int i = 0; i < onlineInfoList.Count; i++)
            {
                if (onlineInfoList[i].rewardState == RewardState.CanGet)
                {
                    return page;
                }

                page += 1;
            }
        }

        if (rewardState.ContainsKey(_type))
        {
            if (rewardState[_type] == 0)
            {
                page = 1;
            }
        }
        else
        {
            page = 1;
        }

        return page;
    }

    //得到当前需要的累积时间
    public OnlineRewardInfo GetOnlineTime()
    {
        // Returns the first entry in list order whose curValue has not passed needValue. Since the
        // list is sorted by needValue, that is the lowest such requirement. The result is null
        // when every entry has passed.
        for (int i = 0; i < onlineInfoList.Count; i++)
        {
            if (onlineInfoList[i].curValue <= onlineInfoList[i].needValue)
            {
                return onlineInfoList[i];
            }
        }

        return null;
    }

    #endregion

    /// <summary>
    /// Reset to 0 by Init; no method here reads it.
    /// </summary>
    public int SynchroTime
    {
        get { return synchroTime; }
        set { synchroTime = value; }
    }
}
