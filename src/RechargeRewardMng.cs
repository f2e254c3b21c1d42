/*
 * Keeps the client's copy of the recharge reward activities: first-charge rewards, six reward
 * tracks (week, month, login, grow, continue, daily), and the server-run single, repeat, gift,
 * exchange, festival and continuous-recharge events. Init fills the per-profession reward lists
 * from config tables, zeroes the counters, registers the network handlers and sends the opening
 * requests. Each S2C_ handler casts its packet, copies values into fields, rebuilds the matching
 * red-point list and then raises a System.Action for UI listeners. C2S_ methods send action
 * packets, most only after a bag-space check. The Update...CanGet methods scan those lists to find
 * which entry a tab should focus on.
 */
using System.Collections.Generic;
using st.net.NetBase;

using System;

public class RechargeRewardMng
{
    /// <summary>
    /// Only stored and returned through the property; no method in this class reads it.
    /// </summary>
    protected RechargeRewardWndType chargeRewardWndType;
    public RechargeRewardWndType ChargeRewardWndType
    {
        get { return chargeRewardWndType; }
        set { chargeRewardWndType = value; }
    }

    /// <summary>
    /// Starts true and is set back to true by both Init and UnRegist; nothing else in this class
    /// reads or changes it.
    /// </summary>
    protected bool firstInto = true;
    public bool FirstInto
    {
        get { return firstInto; }
        set { firstInto = value; }
    }

    //首充数据
    protected int chargeTimes;
    /// <summary>
    /// Filled from recharge_time of the first-charge packet; only exposed, never read here.
    /// </summary>
    public int ChargeTimes
    {
        get { return chargeTimes; }
        set { chargeTimes = value; }
    }

    /// <summary>
    /// Filled from recharge_draw_id of the first-charge packet.
    /// </summary>
    protected int chargeFirstID;
    public int ChargeFirstID
    {
        get { return chargeFirstID; }
        set { chargeFirstID = value; }
    }

    protected int firstRewardState;     //0未领取 1领取过一次 2已领取
    /// <summary>
    /// Copied from recharge_draw_state; the class itself never branches on this value.
    /// </summary>
    public int FirstRewardState
    {
        get { return firstRewardState; }
        set { firstRewardState = value; }
    }

    /// <summary>
    /// One entry per row of the first-charge config table, built for the main player's profession
    /// at Init time; S2C_FirstReceiveSucc looks up the claimed entry here by id to show its
    /// rewards.
    /// </summary>
    public List<FirstChargeInfo> firstChargeList = new List<FirstChargeInfo>();

    /// <summary>
    /// Raised after S2C_FirstChargeItem has stored the three first-charge values, so listeners read
    /// the new state.
    /// </summary>
    public System.Action OnFirstChargeEvent;
    /// <summary>
    /// Raised at the end of S2C_FirstReceiveSucc, after the reward boxes have been requested.
    /// </summary>
    public System.Action OnFirstSuccUpdate;

    //充值返利数据
    protected int weekSort;         //记录周累充是否开启
    /// <summary>
    /// Each Sort field is 0 until the server reports that track, then holds the track's
    /// ChargeRewardType value as an int; the red-point and CanGet code treat any nonzero value as
    /// "track enabled".
    /// </summary>
    public int WeekSort
    {
        get { return weekSort; }
        set { weekSort = value; }
    }
    protected int weekReach;        //记录周累充项达成程度 既钻石
    public int WeekReach
    {
        get { return weekReach; }
        set { weekReach = value; }
    }
    protected int weekReward;       //记录周累充项已领取到第几项
    /// <summary>
    /// For week and month the red-point code only asks whether this is 0; any other value clears
    /// the marker.
    /// </summary>
    public int WeekReward
    {
        get { return weekReward; }
        set { weekReward = value; }
    }


    protected int monthSort;        //记录月累充是否开启
    public int MonthSort
    {
        get { return monthSort; }
        set { monthSort = value; }
    }
    protected int monthReach;       //记录月累充项达成程度 既钻石
    public int MonthReach
    {
        get { return monthReach; }
        set { monthReach = value; }
    }
    protected int monthReward;      //记录月累充项已领取到第几项
    public int MonthReward
    {
        get { return monthReward; }
        set { monthReward = value; }
    }


    protected int loginRedSort;     //记录登陆返利是否开启
    public int LoginRedSort
    {
        get { return loginRedSort; }
        set { loginRedSort = value; }
    }
    protected int loginRedReach;    //记录登陆累充项达成程度 既天数
    public int LoginRedReach
    {
        get { return loginRedReach; }
        set { loginRedReach = value; }
    }
    protected int loginRedReward;   //记录登陆返利项已领取到第几项
    /// <summary>
    /// Treated as the highest entry ID already claimed: red points and CanGet consider entries with
    /// a larger ID unclaimed.
    /// </summary>
    public int LoginRedReward
    {
        get { return loginRedReward; }
        set { loginRedReward = value; }
    }


    protected int growSort;         //记录成长返利是否开启
    public int GrowSort
    {
        get { return growSort; }
        set { growSort = value; }
    }
    protected int growReach;        //记录成长返利项达成程度 既等级
    /// <summary>
    /// Compared against each grow entry's Level, so entries with Level at or below this are
    /// reached.
    /// </summary>
    public int GrowReach
    {
        get { return growReach; }
        set { growReach = value; }
    }
    protected int growReward;       //记录成长返利项已领取到第几项
    public int GrowReward
    {
        get { return growReward; }
        set { growReward = value; }
    }

    protected int continueSort;     //记录连续充值是否开启
    public int ContinueSort
    {
        get { return continueSort; }
        set { continueSort = value; }
    }
    protected int continueReach;    //记录连续充值项达成程度 既钻石
    /// <summary>
    /// Compared against rechargeDayList entries' Days value when deciding which continue-track
    /// entries are reached.
    /// </summary>
    public int ContinueReach
    {
        get { return continueReach; }
        set { continueReach = value; }
    }
    protected int continueReward;   //记录连续充值项已领取到第几项
    public int ContinueReward
    {
        get { return continueReward; }
        set { continueReward = value; }
    }

    protected int daysSort;         //记录每日充值是否开启
    public int DaysSort
    {
        get { return daysSort; }
        set { daysSort = value; }
    }
    protected int daysReach;        //记录每日充值项达成程度 既钻石
    /// <summary>
    /// The daily track's red point compares this value against a fixed threshold of 300.
    /// </summary>
    public int DaysReach
    {
        get { return daysReach; }
        set { daysReach = value; }
    }
    protected int daysReward;       //记录每日充值项已领取到第几项
    public int DaysReward
    {
        get { return daysReward; }
        set { daysReward = value; }
    }

    /// <summary>
    /// Built once per Init from the login-reward config table; order follows the config
    /// dictionary's enumeration, and the CanGet scans rely on that order.
    /// </summary>
    public List<ChargeLoginRewardInfo> chargeLoginRedList = new List<ChargeLoginRewardInfo>();
    /// <summary>
    /// Built from the grow config table for the player's profession; looked up by ID when a grow
    /// claim succeeds.
    /// </summary>
    public List<ChargeGrowInfo> chargeGrowList = new List<ChargeGrowInfo>();
    /// <summary>
    /// Shared by the continue and daily tracks: claims for both look up entries here, the daily red
    /// point uses only the first entry, and the continue scans skip the first and last entries.
    /// </summary>
    public List<RechargeDayInfo> rechargeDayList = new List<RechargeDayInfo>();

    /// <summary>
    /// Raised after every reward-info packet, including one with no entries.
    /// </summary>
    public System.Action OnRechargeRewardEvent;
    /// <summary>
    /// Raised after every claim reply, whichever track it was for, after the red points have been
    /// rebuilt.
    /// </summary>
    public System.Action OnReceiveEvent;

    //周累充 月累充
    protected List<int> weekRedPoint = new List<int>();
    /// <summary>
    /// Week and month lists hold at most one marker value (1) meaning something can be claimed; the
    /// other four hold entry IDs.
    /// </summary>
    protected List<int> monthRedPoint = new List<int>();

    //登陆 成长 连续 每日
    protected List<int> loginRedPoint = new List<int>();
    protected List<int> growRedPoint = new List<int>();
    protected List<int> continueRedPoint = new List<int>();
    protected List<int> dayRedPoint = new List<int>();

    //官方奖励
    protected SingleRechargeInfo curSingleRechargeInfo;         //单笔充值
    protected RepeatRechargeInfo curRepeatRechargeInfo;         //每日累充
    protected GiftRechargeInfo curGiftRechargeInfo;             //其他额外充值

    public System.Action OnSingleChargeInfo;                    //刷新单笔充值信息
    public System.Action OnRepeatChargeInfo;                    //刷新每日累充信息
    public System.Action OnGiftChargeInfo;                      //刷新其他额外充值信息

    protected List<EquipmentInfo> receiveSingleList = new List<EquipmentInfo>();            //接收的道具数据-单笔充值
    protected List<EquipmentInfo> receiveRepeatList = new List<EquipmentInfo>();            //接收的道具数据-每日累充
    protected List<EquipmentInfo> receiveGiftList = new List<EquipmentInfo>();              //接收的道具数据-其他额外充值

    protected ExchangeInfo curExchangeInfo;                                                 //兑换
    public System.Action OnExchangeInfo;                                                    //刷新兑换信息
    protected List<EquipmentInfo> receiveExchangeList = new List<EquipmentInfo>();          //接收的道具数据-兑换

    protected FestivalInfo curFestivalInfo;                                                 //节日登陆
    public System.Action OnFestivalLoginInfo;                                               //刷新节日登陆信息
    protected List<EquipmentInfo> receiveFestivalList = new List<EquipmentInfo>();          //接收的道具数据-节日登陆

    /// <summary>
    /// singleRedPoint holds entry type values, repeatRedPoint at most the marker 1, and the four
    /// gift lists hold the starNum thresholds of claimable tiers.
    /// </summary>
    protected List<int> singleRedPoint = new List<int>();
    protected List<int> repeatRedPoint = new List<int>();
    protected List<int> dayChargeRedPoint = new List<int>();
    protected List<int> daySpendRedPoint = new List<int>();
    protected List<int> allChargeRedPoint = new List<int>();
    protected List<int> allSpendRedPoint = new List<int>();

    /// <summary>
    /// Holds the type values of festival entries that are reached and not yet picked.
    /// </summary>
    protected List<int> festivalRedPoint = new List<int>();

    /// <summary>
    /// Both set from the open-activity packet; an endTime of 0 also empties continueRechargeDic.
    /// </summary>
    public int openTime = 0;
    public int endTime = 0;
    /// <summary>
    /// Raised after openTime and endTime are stored, even when the dictionary has just been
    /// cleared.
    /// </summary>
    public System.Action UpdateOpenActivity;               //刷新连续充值信息-连续充值开启时间相关

    public System.Action updateContinueRecharge;                    //刷新连续充值信息
    /// <summary>
    /// Keyed by each entry's diamond value; a later packet with the same diamond replaces the
    /// stored entry, and entries missing from a packet stay.
    /// </summary>
    protected FDictionary continueRechargeDic = new FDictionary();         //连续充值信息
    public FDictionary ContinueRechargeDic
    {
        get { return continueRechargeDic; }
    }

    public System.Action ChargeRewardRedPiontEvent;     //充值返利红点更新
    public System.Action GMchargeRedPiontEvent;         //GM超值红点更新
    public System.Action GMfestivalRedPiontEvent;       //GM节日红点更新

    /// <summary>
    /// When an instance already exists in GameCenter.rechargeRewardMng it is reused: UnRegist
    /// removes its handlers and the OnBaseUpdate subscription first, so the following Init does not
    /// register everything twice. A new instance is returned but not stored here; the caller must
    /// place it in GameCenter.
    /// </summary>
    public static RechargeRewardMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.rechargeRewardMng == null)
        {
            RechargeRewardMng mng = new RechargeRewardMng();
            mng.Init(_mng);
            return mng;
        }
        else
        {
            GameCenter.rechargeRewardMng.UnRegist(_mng);
            GameCenter.rechargeRewardMng.Init(_mng);
            return GameCenter.rechargeRewardMng;
        }
    }

    /// <summary>
    /// The lists are cleared before the Init...List calls so that reusing an instance does not
    /// append a second copy of every config row. Profession is read from the player passed in, so
    /// the lists match the player current at Init time.
    /// </summary>
    protected void Init(MainPlayerMng _mng)
    {
        firstChargeList.Clear();
        chargeLoginRedList.Clear();
        chargeGrowList.Clear();
        rechargeDayList.Clear();

        InitFirstChargeInfoList(_mng);
        InitChargeLoginRedInfoList(_mng);
        InitChargeGrowInfoList(_mng);
        InitRechargeDayInfoList(_mng);

        // Init zeroes every counter again even though UnRegist already does, because a brand-new
        // instance reaches Init without UnRegist.
        FirstInto = true;
        ChargeTimes = 0;
        ChargeFirstID = 0;
        FirstRewardState = 0;
        WeekSort = 0;
        WeekReach = 0;
        WeekReward = 0;
        MonthSort = 0;
        MonthReach = 0;
        MonthReward = 0;
        LoginRedSort = 0;
        LoginRedReach = 0;
        LoginRedReward = 0;
        GrowSort = 0;
        GrowReach = 0;
        GrowReward = 0;
        ContinueSort = 0;
        ContinueReach = 0;
        ContinueReward = 0;
        DaysSort = 0;
        DaysReach = 0;
        DaysReward = 0;

        weekRedPoint.Clear();
        monthRedPoint.Clear();
        loginRedPoint.Clear();
        growRedPoint.Clear();
        continueRedPoint.Clear();
        dayRedPoint.Clear();

        singleRedPoint.Clear();
        repeatRedPoint.Clear();
        dayChargeRedPoint.Clear();
        daySpendRedPoint.Clear();
        allChargeRedPoint.Clear();
        allSpendRedPoint.Clear();

        // Cleared here only; UnRegist leaves this dictionary alone, so it is emptied on
        // re-creation by this line.
        continueRechargeDic.Clear();

        // Level changes re-send the reward and GM recharge requests; UnRegist removes this
        // handler, and without that a reused instance would request twice per level-up.
        _mng.MainPlayerInfo.OnBaseUpdate += AskPlayerLevelRewardData;

        // Every handler registered here has a matching UnRegist call in UnRegist with the same id;
        // keep the two lists in step when adding a message.
        MsgHander.Regist(53579, S2C_FirstChargeItem);
        MsgHander.Regist(53585, S2C_FirstReceiveSucc);
        MsgHander.Regist(57628, S2C_GetRewardSeverData);
        MsgHander.Regist(57629, S2C_GotReward);

        MsgHander.Regist(54018, S2C_GotSingleRecharge);
        MsgHander.Regist(54019, S2C_GotRepeatRecharge);
        MsgHander.Regist(54020, S2C_GotGiftRecharge);
        MsgHander.Regist(54023, S2C_ReceiveSingleRecharge);
        MsgHander.Regist(54024, S2C_ReceiveRepeatRecharge);
        MsgHander.Regist(54025, S2C_ReceiveGiftRecharge);

        MsgHander.Regist(54026, S2C_GotExchangeInfo);
        MsgHander.Regist(54027, S2C_ReceiveExchange);

        MsgHander.Regist(54028, S2C_GotFestivalLoginInfo);
        MsgHander.Regist(54029, S2C_ReceiveFestivalLogin);

        MsgHander.Regist(53852, S2C_GetContinueRecharge);
        MsgHander.Regist(53853, S2C_GetOpenActivity);

        // Opening requests sent once handlers are registered, so the replies are not dropped. The
        // continuous-recharge list itself is not requested here; C2S_AskContinueRechargeInfo has
        // to be called for it.
        C2S_AskGetRewardInfo();
        C2S_RequestSingleRecharge();
        C2S_RequestRepeatRecharge();
        C2S_RequestGiftRecharge();

        C2S_RequestOpenActivity();
        C2S_RequestExchangeData();
        C2S_RequestFestivalData();
    }

    /// <summary>
    /// Turns every first-charge config row into a FirstChargeInfo for the given profession; the
    /// rows are visited in the dictionary's enumeration order.
    /// </summary>
    protected void InitFirstChargeInfoList(MainPlayerMng _mng)
    {
        FDictionary _dic = ConfigMng.Instance.GetRechargeFirstRefTable();
        foreach (ChargeFirstRef data in _dic.Values)
        {
            FirstChargeInfo info = new FirstChargeInfo(data, _mng.MainPlayerInfo.Prof);
            if (info != null)
            {
                firstChargeList.Add(info);
            }
        }
    }
    /// <summary>
    /// Same pattern as the first-charge list, for the login-reward config rows.
    /// </summary>
    protected void InitChargeLoginRedInfoList(MainPlayerMng _mng)
    {
        FDictionary _dic = ConfigMng.Instance.GetRechargeLoginRefTable();
        foreach (ChargeLoginRedRewardRef data in _dic.Values)
        {
            ChargeLoginRewardInfo info = new ChargeLoginRewardInfo(data, _mng.MainPlayerInfo.Prof);
            if (info != null)
            {
                chargeLoginRedList.Add(info);
            }
        }
    }

    /// <summary>
    /// Same pattern, for the grow-reward config rows.
    /// </summary>
    protected void InitChargeGrowInfoList(MainPlayerMng _mng)
    {
        FDictionary _dic = ConfigMng.Instance.GetRechargeGrowRefTable();
        foreach (ChargeGrowRewardRef data in _dic.Values)
        {
            ChargeGrowInfo info = new ChargeGrowInfo(data, _mng.MainPlayerInfo.Prof);
            if (info != null)
            {
                chargeGrowList.Add(info);
            }
        }
    }

    /// <summary>
    /// Same pattern, for the daily/continue config rows; index 0 of the result is the entry the
    /// daily red point uses.
    /// </summary>
    protected void InitRechargeDayInfoList(MainPlayerMng _mng)
    {
        FDictionary _dic = ConfigMng.Instance.GetRechargeDaysRewardRefTable();
        foreach (RechargeDaysRewardRef data in _dic.Values)
        {
            RechargeDayInfo info = new RechargeDayInfo(data, _mng.MainPlayerInfo.Prof);
            if (info != null)
            {
                rechargeDayList.Add(info);
            }
        }
    }

    /// <summary>
    /// Reverses the registrations made by Init and resets the counters and red-point lists. It
    /// leaves the config-built reward lists and continueRechargeDic alone; Init clears those.
    /// </summary>
    protected void UnRegist(MainPlayerMng _mng)
    {
        _mng.MainPlayerInfo.OnBaseUpdate -= AskPlayerLevelRewardData;

        FirstInto = true;
        ChargeTimes = 0;
        ChargeFirstID = 0;
        FirstRewardState = 0;
        WeekSort = 0;
        WeekReach = 0;
        WeekReward = 0;
        MonthSort = 0;
        MonthReach = 0;
        MonthReward = 0;
        LoginRedSort = 0;
        LoginRedReach = 0;
        LoginRedReward = 0;
        GrowSort = 0;
        GrowReach = 0;
        GrowReward = 0;
        ContinueSort = 0;
        ContinueReach = 0;
        ContinueReward = 0;
        DaysSort = 0;
        DaysReach = 0;
        DaysReward = 0;

        weekRedPoint.Clear();
        monthRedPoint.Clear();
        loginRedPoint.Clear();
        growRedPoint.Clear();
        continueRedPoint.Clear();
        dayRedPoint.Clear();

        singleRedPoint.Clear();
        repeatRedPoint.Clear();
        dayChargeRedPoint.Clear();
        daySpendRedPoint.Clear();
        allChargeRedPoint.Clear();
        allSpendRedPoint.Clear();

        MsgHander.UnRegist(53579, S2C_FirstChargeItem);
        MsgHander.UnRegist(53585, S2C_FirstReceiveSucc);
        MsgHander.UnRegist(57628, S2C_GetRewardSeverData);
        MsgHander.UnRegist(57629, S2C_GotReward);

        MsgHander.UnRegist(54018, S2C_GotSingleRecharge);
        MsgHander.UnRegist(54019, S2C_GotRepeatRecharge);
        MsgHander.UnRegist(54020, S2C_GotGiftRecharge);
        MsgHander.UnRegist(54023, S2C_ReceiveSingleRecharge);
        MsgHander.UnRegist(54024, S2C_ReceiveRepeatRecharge);
        MsgHander.UnRegist(54025, S2C_ReceiveGiftRecharge);

        MsgHander.UnRegist(54026, S2C_GotExchangeInfo);
        MsgHander.UnRegist(54027, S2C_ReceiveExchange);

        MsgHander.UnRegist(54028, S2C_GotFestivalLoginInfo);
        MsgHander.UnRegist(54029, S2C_ReceiveFestivalLogin);

        MsgHander.UnRegist(53852, S2C_GetContinueRecharge);
        MsgHander.UnRegist(53853, S2C_GetOpenActivity);

        // Dropping the current infos makes the next GM packets create fresh objects instead of
        // updating ones left from the previous player.
        curSingleRechargeInfo = null;
        curRepeatRechargeInfo = null;
        curGiftRechargeInfo = null;
        curExchangeInfo = null;
        curFestivalInfo = null;
    }

    public SingleRechargeInfo CurSingleRechargeInfo
    {
        get { return curSingleRechargeInfo; }
    }
    public RepeatRechargeInfo CurRepeatRechargeInfo
    {
        get { return curRepeatRechargeInfo; }
    }
    public GiftRechargeInfo CurGiftRechargeInfo
    {
        get { return curGiftRechargeInfo; }
    }
    public ExchangeInfo CurExchangeInfo
    {
        get { return curExchangeInfo; }
    }
    public FestivalInfo CurFestivalInfo
    {
        get { return curFestivalInfo; }
    }

    #region NetMsg S2C
    //客户端请求 返回数据-初次
    protected void S2C_FirstChargeItem(Pt _info)
    {
        // A packet of another type casts to null and is ignored without raising the event.
        pt_first_recharge_d14b _pt = _info as pt_first_recharge_d14b;
        if (_pt != null)
        {
            ChargeTimes = _pt.recharge_time;
            ChargeFirstID = _pt.recharge_draw_id;
            FirstRewardState = _pt.recharge_draw_state;

            if (OnFirstChargeEvent != null)
            {
                OnFirstChargeEvent();
            }
        }
    }

    //紫金装备领取完成
    protected void S2C_FirstReceiveSucc(Pt _info)
    {
        pt_first_extend_recharge_d151 _pt = _info as pt_first_extend_recharge_d151;
        if (_pt != null)
        {
            // For this one id the CHARGEREWARD window is released before the reward boxes are
            // shown.
            if(_pt.recharge_succeed_id == 2)
            {
                GameCenter.uIMng.ReleaseGUI(GUIType.CHARGEREWARD);
            }
            // The reply carries only the claimed id; the reward items shown come from the
            // config-built list, not from the packet.
            FirstChargeInfo _firstInfo = firstChargeList.Find(delegate (FirstChargeInfo temp) { return temp.id == _pt.recharge_succeed_id; });
            // Every reward-display path in this class sets gifttype to EffctCommon just before
            // RandomBoxReward; the boxes appear only while the current stage is a PlayGameStage,
            // but the state and event updates happen either way.
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage _clientPlay = GameCenter.curGameStage as PlayGameStage;
            if (_clientPlay != null)
            {
                _clientPlay.RandomBoxReward(_firstInfo.rewardList);
            }
            if (OnFirstSuccUpdate != null)
            {
                OnFirstSuccUpdate();
            }
        }
    }
    //接取充值返利数据
    protected void S2C_GetRewardSeverData(Pt _pt)
    {
        pt_ret_charge_active_e11c _info = _pt as pt_ret_charge_active_e11c;
        if (_info != null)
        {
            // Entries are matched to tracks by their sort value; a sort not listed here is
            // skipped, and a later entry with the same sort overwrites the earlier one.
            int count = _info.rewards.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    charge_active _temp = _info.rewards[i];
                    if (_temp.sort == (int)ChargeRewardType.Week)
                    {
                        WeekSort = _temp.sort;
                        WeekReach = _temp.schedule;
                        WeekReward = _temp.reward;
                        // Sort, Reach and Reward are assigned before UpdateChargeRedPoint because
                        // it reads the Sort and Reach fields; calling it first would build the red
                        // points from stale values.
                        UpdateChargeRedPoint(ChargeRewardType.Week, _temp.reward);
                    }
                    else if (_temp.sort == (int)ChargeRewardType.Month)
                    {
                        MonthSort = _temp.sort;
                        MonthReach = _temp.schedule;
                        MonthReward = _temp.reward;
                        UpdateChargeRedPoint(ChargeRewardType.Month, _temp.reward);
                    }
                    else if (_temp.sort == (int)ChargeRewardType.ChargeLoginReward)
                    {
                        LoginRedSort = _temp.sort;
                        LoginRedReach = _temp.schedule;
                        LoginRedReward = _temp.reward;
                        UpdateChargeRedPoint(ChargeRewardType.ChargeLoginReward, _temp.reward);
                    }
                    else if (_temp.sort == (int)ChargeRewardType.ChargeGrowReward)
                    {
                        GrowSort = _temp.sort;
                        GrowReach = _temp.schedule;
                        GrowReward = _temp.reward;
                        UpdateChargeRedPoint(ChargeRewardType.ChargeGrowReward, _temp.reward);
                    }
                    else if (_temp.sort == (int)ChargeRewardType.ContinueReward)
                    {
                        ContinueSort = _temp.sort;
                        ContinueReach = _temp.schedule;
                        ContinueReward = _temp.reward;
                        UpdateChargeRedPoint(ChargeRewardType.ContinueReward, _temp.reward);
                    }
                    else if (_temp.sort == (int)ChargeRewardType.DaysCharge)
                    {
                        DaysSort = _temp.sort;
                        DaysReach = _temp.schedule;
                        DaysReward = _temp.reward;
                        UpdateChargeRedPoint(ChargeRewardType.DaysCharge, _temp.reward);
                    }
                }
            }
            // Raised even when the packet has no entries, so listeners refresh after every reply.
            if (OnRechargeRewardEvent != null)
            {
                OnRechargeRewardEvent();
            }
        }
    }

    //领取充值返利数据-各个项
    protected void S2C_GotReward(Pt _info)
    {
        // A claim reply carries only sort and reward; Reach keeps its last value, so the red
        // points are rebuilt against the old progress. Example: login IDs 1..3 all reached with
        // LoginRedReach 3 and a reply reward of 2 leaves only ID 3 in loginRedPoint.
        pt_update_charge_active_e11d _pt = _info as pt_update_charge_active_e11d;
        if (_pt != null)
        {
            if (_pt.sort == (int)ChargeRewardType.Week)
            {
                WeekSort = _pt.sort;
                WeekReward = _pt.reward;
                UpdateChargeRedPoint(ChargeRewardType.Week, _pt.reward);
            }
            else if (_pt.sort == (int)ChargeRewardType.Month)
            {
                MonthSort = _pt.sort;
                MonthReward = _pt.reward;
                UpdateChargeRedPoint(ChargeRewardType.Month, _pt.reward);
            }
            else if (_pt.sort == (int)ChargeRewardType.ChargeLoginReward)
            {
                LoginRedSort = _pt.sort;
                LoginRedReward = _pt.reward;
                UpdateChargeRedPoint(ChargeRewardType.ChargeLoginReward, _pt.reward);
                // The reply's reward is used as the ID of the entry just claimed, and that entry's
                // rewardList is what the boxes show.
                ChargeLoginRewardInfo _loginInfo = chargeLoginRedList.Find(delegate (ChargeLoginRewardInfo temp) { return temp.id == _pt.reward; });
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                PlayGameStage _clientPlay = GameCenter.curGameStage as PlayGameStage;
                if (_clientPlay != null)
                {
                    _clientPlay.RandomBoxReward(_loginInfo.rewardList);
                }
            }
            else if (_pt.sort == (int)ChargeRewardType.ChargeGrowReward)
            {
                GrowSort = _pt.sort;
                GrowReward = _pt.reward;
                UpdateChargeRedPoint(ChargeRewardType.ChargeGrowReward, _pt.reward);
                ChargeGrowInfo _growInfo = chargeGrowList.Find(delegate (ChargeGrowInfo temp) { return temp.id == _pt.reward; });
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                PlayGameStage _clientPlay = GameCenter.curGameStage as PlayGameStage;
                if (_clientPlay != null)
                {
                    _clientPlay.RandomBoxReward(_growInfo.rewardList);
                }
            }
            else if (_pt.sort == (int)ChargeRewardType.ContinueReward)
            {
                ContinueSort = _pt.sort;
                ContinueReward = _pt.reward;
                UpdateChargeRedPoint(ChargeRewardType.ContinueReward, _pt.reward);
                // Continue-track claims look up the claimed entry in rechargeDayList, the same
                // list the daily track uses.
                RechargeDayInfo _continueInfo = rechargeDayList.Find(delegate (RechargeDayInfo temp) { return temp.id == _pt.reward; });
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                PlayGameStage _clientPlay = GameCenter.curGameStage as PlayGameStage;
                if (_clientPlay != null)
                {
                    _clientPlay.RandomBoxReward(_continueInfo.rewardList);
                }
            }
            else if (_pt.sort == (int)ChargeRewardType.DaysCharge)
            {
                DaysSort = _pt.sort;
                DaysReward = _pt.reward;
                UpdateChargeRedPoint(ChargeRewardType.DaysCharge, _pt.reward);
                RechargeDayInfo _dayInfo = rechargeDayList.Find(delegate (RechargeDayInfo temp) { return temp.id == _pt.reward; });
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                PlayGameStage _clientPlay = GameCenter.curGameStage as PlayGameStage;
                if (_clientPlay != null)
                {
                    _clientPlay.RandomBoxReward(_dayInfo.rewardList);
                }
            }
            // Raised after any reply that cast successfully, even when its sort matched none of
            // the tracks.
            if (OnReceiveEvent != null)
            {
                OnReceiveEvent();
            }
        }
    }

    //官方充值 领取信息
    protected void S2C_GotSingleRecharge(Pt _info)
    {
        // The first packet creates the info object; later ones call Update on the existing object
        // rather than replacing it.
        pt_single_recharge_info_d302 _pt = _info as pt_single_recharge_info_d302;
        if (_pt != null)
        {
            SingleRechargeData _data = new SingleRechargeData(_pt);
            if (curSingleRechargeInfo == null)
            {
                curSingleRechargeInfo = new SingleRechargeInfo(_data);
            }
            else
            {
                curSingleRechargeInfo.Update(_data);
            }
            // Red points are rebuilt before OnSingleChargeInfo so that listeners see both the new
            // data and the new markers.
            UpdateGMchargeRedPoint(GmRechargeType.SingleRecharge);
            if (OnSingleChargeInfo != null)
            {
                OnSingleChargeInfo();
            }
        }
    }
    protected void S2C_GotRepeatRecharge(Pt _info)
    {
        pt_repeat_recharge_info_d303 _pt = _info as pt_repeat_recharge_info_d303;
        if (_pt != null)
        {
            // Same create-or-Update pattern as the single-recharge handler.
            RepeatRechargeData _data = new RepeatRechargeData(_pt);
            if (curRepeatRechargeInfo == null)
            {
                curRepeatRechargeInfo = new RepeatRechargeInfo(_data);
            }
            else
            {
                curRepeatRechargeInfo.Update(_data);
            }
            UpdateGMchargeRedPoint(GmRechargeType.RepeatRecharge);
            if (OnRepeatChargeInfo != null)
            {
                OnRepeatChargeInfo();
            }
        }
    }
    protected void S2C_GotGiftRecharge(Pt _info)
    {
        pt_gift_recharge_info_d304 _pt = _info as pt_gift_recharge_info_d304;
        if (_pt != null)
        {
            // One gift packet carries four sub-activities, so all four gift red-point lists are
            // rebuilt from it below.
            GiftRechargeData _data = new GiftRechargeData(_pt);
            if (curGiftRechargeInfo == null)
            {
                curGiftRechargeInfo = new GiftRechargeInfo(_data);
            }
            else
            {
                curGiftRechargeInfo.Update(_data);
            }
            UpdateGMchargeRedPoint(GmRechargeType.DayCharge);
            UpdateGMchargeRedPoint(GmRechargeType.DaySpend);
            UpdateGMchargeRedPoint(GmRechargeType.AllCharge);
            UpdateGMchargeRedPoint(GmRechargeType.AllSpend);
            if (OnGiftChargeInfo != null)
            {
                OnGiftChargeInfo();
            }
        }
    }

    //领取道具
    protected void S2C_ReceiveSingleRecharge(Pt _info)
    {
        // The list is cleared before the cast check, so after an unexpected packet it stays empty
        // rather than holding the previous reward.
        pt_picked_single_recharge_d307 _pt = _info as pt_picked_single_recharge_d307;
        receiveSingleList.Clear();

        if (_pt != null)
        {
            for (int i = 0; i < _pt.items.Count; i++)
            {
                // Each item becomes a PREVIEW EquipmentInfo built from the id and count cast to
                // int; the list is only used for the reward-box display.
                int _id = (int)_pt.items[i].item_id;
                int _num = (int)_pt.items[i].item_num;
                EquipmentInfo _equip = new EquipmentInfo(_id, _num, EquipmentBelongTo.PREVIEW);
                if (_equip != null)
                {
                    receiveSingleList.Add(_equip);
                }
            }
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage _clientPlay = GameCenter.curGameStage as PlayGameStage;
            if (_clientPlay != null)
            {
                _clientPlay.RandomBoxReward(receiveSingleList);
            }
        }
    }
    protected void S2C_ReceiveRepeatRecharge(Pt _info)
    {
        pt_picked_repeat_recharge_d308 _pt = _info as pt_picked_repeat_recharge_d308;
        // Same pattern as the single-recharge pickup: clear, rebuild from the packet, then show.
        receiveRepeatList.Clear();

        if (_pt != null)
        {
            for (int i = 0; i < _pt.items.Count; i++)
            {
                int _id = (int)_pt.items[i].item_id;
                int _num = (int)_pt.items[i].item_num;
                EquipmentInfo _equip = new EquipmentInfo(_id, _num, EquipmentBelongTo.PREVIEW);
                if (_equip != null)
                {
                    receiveRepeatList.Add(_equip);
                }
            }
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage _clientPlay = GameCenter.curGameStage as PlayGameStage;
            if (_clientPlay != null)
            {
                _clientPlay.RandomBoxReward(receiveRepeatList);
            }
        }
    }
    protected void S2C_ReceiveGiftRecharge(Pt _info)
    {
        pt_picked_gift_recharge_d309 _pt = _info as pt_picked_gift_recharge_d309;
        // Same pattern, for gift pickups.
        receiveGiftList.Clear();

        if (_pt != null)
        {
            for (int i = 0; i < _pt.items.Count; i++)
            {
                int _id = (int)_pt.items[i].item_id;
                int _num = (int)_pt.items[i].item_num;
                EquipmentInfo _equip = new EquipmentInfo(_id, _num, EquipmentBelongTo.PREVIEW);
                if (_equip != null)
                {
                    receiveGiftList.Add(_equip);
                }
            }
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage _clientPlay = GameCenter.curGameStage as PlayGameStage;
            if (_clientPlay != null)
            {
                _clientPlay.RandomBoxReward(receiveGiftList);
            }
        }
    }
    //官方兑换接收数据监听
    protected void S2C_GotExchangeInfo(Pt _info)
    {
        // Exchange data has no red point; only the info object and OnExchangeInfo are updated.
        pt_exchange_info_d30a _pt = _info as pt_exchange_info_d30a;
        if (_pt != null)
        {
            ExchangeData _data = new ExchangeData(_pt);
            if (curExchangeInfo == null)
            {
                curExchangeInfo = new ExchangeInfo(_data);
            }
            else
            {
                curExchangeInfo.Update(_data);
            }

            if (OnExchangeInfo != null)
            {
                OnExchangeInfo();
            }
        }
    }
    protected void S2C_ReceiveExchange(Pt _info)
    {
        pt_picked_exchange_d30b _pt = _info as pt_picked_exchange_d30b;
        // Same pattern as the other pickup handlers, for exchange results.
        receiveExchangeList.Clear();

        if (_pt != null)
        {
            for (int i = 0; i < _pt.items.Count; i++)
            {
                int _id = (int)_pt.items[i].item_id;
                int _num = (int)_pt.items[i].item_num;
                EquipmentInfo _equip = new EquipmentInfo(_id, _num, EquipmentBelongTo.PREVIEW);
                if (_equip != null)
                {
                    receiveExchangeList.Add(_equip);
                }
            }
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage _clientPlay = GameCenter.curGameStage as PlayGameStage;
            if (_clientPlay != null)
            {
                _clientPlay.RandomBoxReward(receiveExchangeList);
            }
        }
    }

    //节日登陆 接收数据监听
    protected void S2C_GotFestivalLoginInfo(Pt _info)
    {
        pt_loginact_info_d30c _pt = _info as pt_loginact_info_d30c;
        if (_pt != null)
        {
            // Same create-or-Update pattern; festival red points use the parameterless
            // UpdateGMchargeRedPoint overload.
            FestivalData _data = new FestivalData(_pt);
            if (curFestivalInfo == null)
            {
                curFestivalInfo = new FestivalInfo(_data);
            }
            else
            {
                curFestivalInfo.Update(_data);
            }
            UpdateGMchargeRedPoint();
            if (OnFestivalLoginInfo != null)
            {
                OnFestivalLoginInfo();
            }
        }
    }
    protected void S2C_ReceiveFestivalLogin(Pt _info)
    {
        pt_picked_loginact_d30d _pt = _info as pt_picked_loginact_d30d;
        // Same pattern as the other pickup handlers, for festival rewards.
        receiveFestivalList.Clear();

        if (_pt != null)
        {
            for (int i = 0; i < _pt.items.Count; i++)
            {
                int _id = (int)_pt.items[i].item_id;
                int _num = (int)_pt.items[i].item_num;
                EquipmentInfo _equip = new EquipmentInfo(_id, _num, EquipmentBelongTo.PREVIEW);
                if (_equip != null)
                {
                    receiveFestivalList.Add(_equip);
                }
            }
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage _clientPlay = GameCenter.curGameStage as PlayGameStage;
            if (_clientPlay != null)
            {
                _clientPlay.RandomBoxReward(receiveFestivalList);
            }
        }
    }

    //接收连续充值信息-开启时间
    protected void S2C_GetOpenActivity(Pt _info)
    {
        // Start and end times are stored as int; an endTime of 0 is treated as the activity being
        // off and empties the continuous-recharge entries.
        pt_gm_continu_recharge_close_d25d _pt = _info as pt_gm_continu_recharge_close_d25d;
        openTime = (int)_pt.start_time;
        endTime = (int)_pt.end_time;
        if(endTime == 0)
        {
            continueRechargeDic.Clear();
        }
        if(UpdateOpenActivity != null)
        {
            UpdateOpenActivity();
        }
    }
    //接收连续充值信息
    protected void S2C_GetContinueRecharge(Pt _info)
    {
        pt_gm_continu_recharge_d25c _pt = _info as pt_gm_continu_recharge_d25c;
        if (_pt != null)
        {
            // Merges rather than replaces: each entry is added or overwritten by its diamond key,
            // and keys absent from the packet keep their previous data.
            for (int i = 0; i < _pt.data.Count; i++)
            {
                GMContinueRechargeData _data = new GMContinueRechargeData(_pt.data[i]);
                if (!continueRechargeDic.ContainsKey(_data.diamond))
                {
                    continueRechargeDic.Add(_data.diamond, _data);
                }
                else
                {
                    continueRechargeDic[_data.diamond] = _data;
                }
              
            }
            // Raised once after the whole packet has been merged, not per entry.
            if (updateContinueRecharge != null)
            {
                updateContinueRecharge();
            }
        }
    }
    #endregion NetMsg S2C


    #region NetMsg C2S
    //通知客户端请求官方充值信息
    public void C2S_RequestRecharge()
    {
        // Sends a parameterless action packet; nothing in this class calls it.
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action = 1214;
        NetMsgMng.SendMsg(_pt);
    }

    //客户端请求次级充值购买
    public void C2S_RequestFirstAgain(FirstChargeInfo _info)
    {
        // Sends nothing for a null entry or when the bag check fails; the entry's ID is sent as
        // the request data.
        if (_info == null) { return; }

        bool bl = GameCenter.inventoryMng.JugeBagIsEnough(_info.rewardList);
        if (!bl) { return; }

        pt_action_int_d003 _pt = new pt_action_int_d003();
        _pt.action = 1215;
        _pt.data = (ulong)(_info.ID);
        NetMsgMng.SendMsg(_pt);
    }

    /// <summary>
    /// Handler for MainPlayerInfo.OnBaseUpdate. Only a Level change re-requests the reward-track
    /// info and the three GM recharge packets; value and _fromAbility are not used.
    /// </summary>
    public void AskPlayerLevelRewardData(ActorBaseTag tag, int value, bool _fromAbility)
    {
        if (tag == ActorBaseTag.Level)
        {
            C2S_AskGetRewardInfo();
            C2S_RequestSingleRecharge();
            C2S_RequestRepeatRecharge();
            C2S_RequestGiftRecharge();
        }
    }
    #region NetMsg C2S 环状数据
    //客户端请求充值返利数据
    public void C2S_AskGetRewardInfo()
    {
        // Parameterless request for the six reward tracks' progress.
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action = 8022;
        NetMsgMng.SendMsg(_pt);
    }

    //客户端请求周累充项
    public void C2S_AskGetWeek()
    {
        // Week and month claims, unlike the other track claims, send a fixed first value with 0 as
        // the second and do no bag check.
        pt_action_two_int_d012 _pt = new pt_action_two_int_d012();
        _pt.action = 8023;
        _pt.data_One = 1;
        _pt.data_Two = 0;
        NetMsgMng.SendMsg(_pt);
    }

    //客户端请求月累充项
    public void C2S_AskGetMonth()
    {
        pt_action_two_int_d012 _pt = new pt_action_two_int_d012();
        _pt.action = 8023;
        _pt.data_One = 2;
        _pt.data_Two = 0;
        NetMsgMng.SendMsg(_pt);
    }

    //客户端请求登陆返利项
    public void C2S_AskGetRedReward(ChargeLoginRewardInfo _info)
    {
        // Login, grow, daily and continue claims share action 8023: the first value is the track's
        // ChargeRewardType and the second the entry ID, sent only when the bag can hold the
        // entry's rewardList.
        if (_info == null) { return; }

        bool bl = GameCenter.inventoryMng.JugeBagIsEnough(_info.rewardList);
        if (!bl) { return; }

        pt_action_two_int_d012 _pt = new pt_action_two_int_d012();
        _pt.action = 8023;
        _pt.data_One = (int)ChargeRewardType.ChargeLoginReward;
        _pt.data_Two = (ulong)_info.ID;
        NetMsgMng.SendMsg(_pt);
    }

    //客户端请求成长返利项
    public void C2S_AskGetGrowReward(ChargeGrowInfo _info)
    {
        // Same shape as the login claim, for a grow entry.
        if (_info == null) { return; }

        bool bl = GameCenter.inventoryMng.JugeBagIsEnough(_info.rewardList);
        if (!bl) { return; }

        pt_action_two_int_d012 _pt = new pt_action_two_int_d012();
        _pt.action = 8023;
        _pt.data_One = (int)ChargeRewardType.ChargeGrowReward;
        _pt.data_Two = (ulong)_info.ID;
        NetMsgMng.SendMsg(_pt);
    }

    //客户端请求每日充值项
    public void C2S_AskGetDaysReward(RechargeDayInfo _info)
    {
        // Same shape, for a daily entry.
        if (_info == null) { return; }

        bool bl = GameCenter.inventoryMng.JugeBagIsEnough(_info.rewardList);
        if (!bl) { return; }

        pt_action_two_int_d012 _pt = new pt_action_two_int_d012();
        _pt.action = 8023;
        _pt.data_One = (int)ChargeRewardType.DaysCharge;
        _pt.data_Two = (ulong)_info.ID;
        NetMsgMng.SendMsg(_pt);
    }

    //客户端请求连续充值项
    public void C2S_AskGetContinueReward(RechargeDayInfo _info)
    {
        // Takes a RechargeDayInfo like the daily claim; only the track type in the first value
        // differs.
        if (_info == null) { return; }

        bool bl = GameCenter.inventoryMng.JugeBagIsEnough(_info.rewardList);
        if (!bl) { return; }

        pt_action_two_int_d012 _pt = new pt_action_two_int_d012();
        _pt.action = 8023;
        _pt.data_One = (int)ChargeRewardType.ContinueReward;
        _pt.data_Two = (ulong)_info.ID;
        NetMsgMng.SendMsg(_pt);
    }

    #endregion NetMsg C2S 环状数据

    #region NetMsg C2S GM数据

    //客户端请求-官方充值-单笔
    public void C2S_RequestSingleRecharge()
    {
        // These three parameterless requests are also sent from Init and on every level change.
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action = 101;
        NetMsgMng.SendMsg(_pt);
    }
    //客户端请求-官方充值-每日
    public void C2S_RequestRepeatRecharge()
    {
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action = 102;
        NetMsgMng.SendMsg(_pt);
    }
    //客户端请求-官方充值-其他额外充值
    public void C2S_RequestGiftRecharge()
    {
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action = 103;
        NetMsgMng.SendMsg(_pt);
    }

    //领取道具
    public void C2S_RequestReceiveSingleReward(int _id, List<EquipmentInfo> list)
    {
        // The id is sent only when the bag can hold the given list.
        bool bl = GameCenter.inventoryMng.JugeBagIsEnough(list);
        if (!bl) { return; }

        pt_action_int_d003 _pt = new pt_action_int_d003();
        _pt.action = 104;
        _pt.data = (ulong)_id;
        NetMsgMng.SendMsg(_pt);
    }
    public void C2S_RequestReceiveRepeatReward(int _id, int listCount)
    {
        // Checks free slots instead of the reward list: free = BagSumNum - BagItemNum. Example:
        // 100 slots with 97 used gives 3, so a listCount of 4 shows client message 18 and sends
        // nothing.
        int count = GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum;
        if (count < listCount)
        {
            GameCenter.messageMng.AddClientMsg(18);
            return;
        }

        pt_action_int_d003 _pt = new pt_action_int_d003();
        _pt.action = 105;
        _pt.data = (ulong)_id;
        NetMsgMng.SendMsg(_pt);
    }
    public void C2S_RequestReceiveGiftReward(int _type, int _id, List<EquipmentInfo> list)
    {
        // Sends both the sub-activity type and the entry id, after the same bag check as the
        // single claim.
        bool bl = GameCenter.inventoryMng.JugeBagIsEnough(list);
        if (!bl) { return; }

        pt_action_two_int_d012 _pt = new pt_action_two_int_d012();
        _pt.action = 106;
        _pt.data_One = (ulong)_type;
        _pt.data_Two = (ulong)_id;
        NetMsgMng.SendMsg(_pt);
    }

    //客户端请求兑换数据
    public void C2S_RequestExchangeData()
    {
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action = 107;
        NetMsgMng.SendMsg(_pt);
    }
    /// <summary>
    /// Checks every cost item before sending; the first shortfall shows client message 433 and
    /// returns without a request. Example: an entry needing 10 of an item the player holds 7 of
    /// stops here.
    /// </summary>
    public void C2S_RequestReceiveExchangeReward(int _id, List<item_list> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            int _countbag = 0;

            // Items with a nonzero serverResId are counted as a player resource, others from the
            // inventory; with no config row the count stays 0.
            EquipmentRef _rf = ConfigMng.Instance.GetEquipmentRef((int)list[i].item_id);

            if (_rf != null) 
            {
                if(_rf.serverResId != 0)
                {
                    _countbag = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)_rf.serverResId);
                }
                else
                {
                    _countbag = GameCenter.inventoryMng.GetNumberByType((int)list[i].item_id);
                }
            }

            // Item id 5 is always counted as diamonds plus bound diamonds, overriding whatever the
            // config lookup gave.
            if(list[i].item_id == 5)
            {
                _countbag = GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount;
            }

            if (_countbag < list[i].item_num)
            {
                GameCenter.messageMng.AddClientMsg(433);
                return;
            }
        }

        pt_action_int_d003 _pt = new pt_action_int_d003();
        _pt.action = 108;
        _pt.data = (ulong)_id;
        NetMsgMng.SendMsg(_pt);
    }

    //客户端请求节日登陆信息
    public void C2S_RequestFestivalData()
    {
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action = 109;
        NetMsgMng.SendMsg(_pt);
    }

    //领取道具
    public void C2S_RequestReceiveFestivalReward(int _id, int _isDouble, List<EquipmentInfo> list)
    {
        // Sends the entry id and the double flag only when the bag can hold the given list.
        bool bl = GameCenter.inventoryMng.JugeBagIsEnough(list);
        if (!bl) { return; }

        pt_action_two_int_d012 _pt = new pt_action_two_int_d012();
        _pt.action = 110;
        _pt.data_One = (ulong)_id;
        _pt.data_Two = (ulong)_isDouble;
        NetMsgMng.SendMsg(_pt);
    }
    #endregion NetMsg C2S GM数据

    //客户端请求连续充值开启时间
    public void C2S_RequestOpenActivity()
    {
        // Parameterless request sent from Init.
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action = 83;
        NetMsgMng.SendMsg(_pt);
    }
    //客户端请求连续充值信息
    public void C2S_AskContinueRechargeInfo()
    {
        // Parameterless request; no method in this class calls it.
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action = 79;
        NetMsgMng.SendMsg(_pt);
    }
    //领取连续充值的奖励
    public void C2S_RequestContinueRechargeReward(int _id)///请求领取连续充值的奖励
    {
        // Sends the id with no bag-space check, unlike most other claims.
        pt_action_int_d003 _pt = new pt_action_int_d003();
        _pt.action = 80;
        _pt.data = (ulong)_id;
        NetMsgMng.SendMsg(_pt);
    }

    #endregion NetMsg C2S
    #region 不同页签的领取满足条件数
    //充值返利领取数据 判断
    public int UpdateFirstRewardCanGet(ChargeRewardType _type)
    {
        // Counts the leading entries that are already claimed (reached and ID no higher than
        // Reward) and stops at the first entry that is either claimable or not yet reached.
        // Example: login days 1..5 with IDs 1..5, LoginRedReach 3 and LoginRedReward 2 returns 2.
        // When every entry is done the full count is returned. A Sort of 0, or the week, month and
        // daily tracks, give 0.
        int count = 0;

        if (_type == ChargeRewardType.ChargeLoginReward && LoginRedSort != 0)
        {
            for (int i = 0; i < chargeLoginRedList.Count; i++)
            {
                if (chargeLoginRedList[i].Day <= LoginRedReach && chargeLoginRedList[i].ID > LoginRedReward ||
                    chargeLoginRedList[i].Day > LoginRedReach)
                {
                    return count;
                }
                else
                {
                    count++;
                }
            }
        }

        if (_type == ChargeRewardType.ChargeGrowReward && GrowSort != 0)
        {
            for (int i = 0; i < chargeGrowList.Count; i++)
            {
                if (chargeGrowList[i].Level <= GrowReach && chargeGrowList[i].ID > GrowReward ||
                    chargeGrowList[i].Level > GrowReach)
                {
                    return count;
                }
                else
                {
                    count++;
                }
            }
        }

        if (_type == ChargeRewardType.ContinueReward && ContinueSort != 0)
        {
            // For the continue track the scan runs over rechargeDayList from index 1 up to, but
            // not including, the last entry, so the returned count is relative to index 1.
            for (int i = 1; i < rechargeDayList.Count - 1; i++)
            {
                if (rechargeDayList[i].Days <= ContinueReach && rechargeDayList[i].ID > ContinueReward ||
                    rechargeDayList[i].Days > ContinueReach)
                {
                    return count;
                }
                else
                {
                    count++;
                }
            }
        }

        return count;
    }

    public List<int> WeekRedPoint
    {
        get { return weekRedPoint; }
    }
    public List<int> MonthRedPoint
    {
        get { return monthRedPoint; }
    }
    public List<int> LoginRedPoint
    {
        get { return loginRedPoint; }
    }
    public List<int> GrowRedPoint
    {
        get { return growRedPoint; }
    }
    public List<int> ContinueRedPoint
    {
        get { return continueRedPoint; }
    }
    public List<int> DayRedPoint
    {
        get { return dayRedPoint; }
    }
    /// <summary>
    /// Rebuilds the one red-point list for the given track from scratch and then raises
    /// ChargeRewardRedPiontEvent. _reward is treated as the highest ID already claimed; the
    /// Contains checks keep duplicate config IDs from being listed twice.
    /// </summary>
    protected void UpdateChargeRedPoint(ChargeRewardType _type, int _reward)
    {
        switch (_type)
        {
            case ChargeRewardType.Week:
                weekRedPoint.Clear();
                // Week and month have no per-entry data here: a single marker 1 is added when
                // nothing has been claimed yet.
                if (_reward == 0)
                {
                    weekRedPoint.Add(1);
                }

                break;

            case ChargeRewardType.Month:
                monthRedPoint.Clear();
                if (_reward == 0)
                {
                    monthRedPoint.Add(1);
                }
                break;
            case ChargeRewardType.ChargeLoginReward:
                loginRedPoint.Clear();
                if (LoginRedSort != 0)
                {
                    for (int i = 0; i < chargeLoginRedList.Count; i++)
                    {
                        // An entry is marked when its day is reached and its ID is above the
                        // claimed ID. Example: LoginRedReach 4 and _reward 2 marks the entries for
                        // days 3 and 4.
                        if (chargeLoginRedList[i].Day <= LoginRedReach && chargeLoginRedList[i].ID > _reward)
                        {
                            if (!loginRedPoint.Contains(chargeLoginRedList[i].ID))
                            {
                                loginRedPoint.Add(chargeLoginRedList[i].ID);
                            }
                        }
                    }
                }
                break;
            case ChargeRewardType.ChargeGrowReward:
                growRedPoint.Clear();
                if (GrowSort != 0)
                {
                    for (int i = 0; i < chargeGrowList.Count; i++)
                    {
                        if (chargeGrowList[i].Level <= GrowReach && chargeGrowList[i].ID > _reward)
                        {
                            if (!growRedPoint.Contains(chargeGrowList[i].ID))
                            {
                                growRedPoint.Add(chargeGrowList[i].ID);
                            }
                        }
                    }
                }

                break;
            case ChargeRewardType.ContinueReward:
                continueRedPoint.Clear();
                if (ContinueSort != 0)
                {
                    // Uses the same index range as the continue scan in UpdateFirstRewardCanGet:
                    // the first and last rechargeDayList entries are never marked.
                    for (int i = 1; i < rechargeDayList.Count - 1; i++)
                    {
                        if (rechargeDayList[i].Days <= ContinueReach && rechargeDayList[i].ID > _reward)
                        {
                            if (!continueRedPoint.Contains(rechargeDayList[i].ID))
                            {
                                continueRedPoint.Add(rechargeDayList[i].ID);
                            }
                        }
                    }
                }

                break;
            case ChargeRewardType.DaysCharge:
                dayRedPoint.Clear();
                if (DaysSort != 0)
                {
                    // The daily track only ever marks rechargeDayList[0], and only while DaysReach
                    // is at least 300 and nothing has been claimed.
                    if (300 <= DaysReach && _reward == 0)
                    {
                        if (!dayRedPoint.Contains(rechargeDayList[0].ID))
                        {
                            dayRedPoint.Add(rechargeDayList[0].ID);
                        }
                    }
                }
                break;
        }
        if (ChargeRewardRedPiontEvent != null)
        {
            ChargeRewardRedPiontEvent();
        }
    }

    //GM超值 领取数据 判断
    public int UpdateRewardCanGet(GmRechargeType _type)
    {
        int count = 0;
        if (_type == GmRechargeType.SingleRecharge)
        {
            for (int i = 0; i < CurSingleRechargeInfo.SingleRechargeList.Count; i++)
            {
                if (CurSingleRechargeInfo.SingleRechargeList[i].get_times > CurSingleRechargeInfo.SingleRechargeList[i].pick_times &&
                     CurSingleRechargeInfo.SingleRechargeList[i].pick_times < CurSingleRechargeInfo.SingleRechargeList[i].max_times)
                {
                    return count;
                }
                else
                {
                    count++;
                }
            }
            if (count == CurSingleRechargeInfo.SingleRechargeList.Count)
            {
                count = 0;
            }
        }

        // Repeat recharge has a single entry: 0 means it is claimable now, 1 means it is not.
        if (_type == GmRechargeType.RepeatRecharge)
        {
            if (CurRepeatRechargeInfo.ClientNum > CurRepeatRechargeInfo.PickTimes &&
                CurRepeatRechargeInfo.PickTimes < CurRepeatRechargeInfo.RepeatTimes)
            {
                return count;
            }
            else
            {
                count++;
            }
        }

        if (_type == GmRechargeType.DayCharge)
        {
            for (int i = 0; i < CurGiftRechargeInfo.DayRechargeList.Count; i++)
            {
                if (CurGiftRechargeInfo.DayRecharge >= CurGiftRechargeInfo.DayRechargeList[i].starNum &&
                    CurGiftRechargeInfo.DayRechargeList[i].picked == 0)
                {
                    return count;
                }
                else
                {
                    count++;
                }
            }

            if (count == CurGiftRechargeInfo.DayRechargeList.Count)
            {
                count = 0;
            }
        }

        if (_type == GmRechargeType.DaySpend)
        {
            for (int i = 0; i < CurGiftRechargeInfo.DaySpendList.Count; i++)
            {
                if (CurGiftRechargeInfo.DaySpend >= CurGiftRechargeInfo.DaySpendList[i].starNum &&
                    CurGiftRechargeInfo.DaySpendList[i].picked == 0)
                {
                    return count;
                }
                else
                {
                    count++;
                }
            }
            if (count == CurGiftRechargeInfo.DaySpendList.Count)
            {
                count = 0;
            }
        }

        if (_type == GmRechargeType.AllCharge)
        {
            for (int i = 0; i < CurGiftRechargeInfo.AllRechargeList.Count; i++)
            {
                if (CurGiftRechargeInfo.AllRecharge >= CurGiftRechargeInfo.AllRechargeList[i].starNum &&
                    CurGiftRechargeInfo.AllRechargeList[i].picked == 0)
                {
                    return count;
                }
                else
                {
                    count++;
                }
            }
            if (count == CurGiftRechargeInfo.AllRechargeList.Count)
            {
                count = 0;
            }
        }

        if (_type == GmRechargeType.AllSpend)
        {
            for (int i = 0; i < CurGiftRechargeInfo.AllSpendList.Count; i++)
            {
                if (CurGiftRechargeInfo.AllSpend >= CurGiftRechargeInfo.AllSpendList[i].starNum &&
                    CurGiftRechargeInfo.AllSpendList[i].picked == 0)
                {
                    return count;
                }
                else
                {
                    count++;
                }
            }
            if (count == CurGiftRechargeInfo.AllSpendList.Count)
            {
                count = 0;
            }
        }

        return count;
    }

    public List<int> SingleRedPoint
    {
        get { return singleRedPoint; }
    }
    public List<int> RepeatRedPoint
    {
        get { return repeatRedPoint; }
    }
    public List<int> DayChargeRedPoint
    {
        get { return dayChargeRedPoint; }
    }
    public List<int> DaySpendRedPoint
    {
        get { return daySpendRedPoint; }
    }
    public List<int> AllChargeRedPoint
    {
        get { return allChargeRedPoint; }
    }
    public List<int> AllSpendRedPoint
    {
        get { return allSpendRedPoint; }
    }

    /// <summary>
    /// Rebuilds the red-point list for one GM recharge type and then raises GMchargeRedPiontEvent.
    /// A HasStart of 0 leaves the list empty. In the S2C handlers it runs right after the matching
    /// info has been created or updated, so the info is set there.
    /// </summary>
    protected void UpdateGMchargeRedPoint(GmRechargeType _type)
    {
        switch (_type)
        {
            case GmRechargeType.SingleRecharge:
                singleRedPoint.Clear();
                if (CurSingleRechargeInfo.HasStart != 0)
                {
                    for (int i = 0; i < CurSingleRechargeInfo.SingleRechargeList.Count; i++)
                    {
                        // Claimable when the entry was earned more times than it was picked and
                        // the pick count is still under its limit; the entry's type is what gets
                        // listed.
                        if (CurSingleRechargeInfo.SingleRechargeList[i].get_times > CurSingleRechargeInfo.SingleRechargeList[i].pick_times &&
                            CurSingleRechargeInfo.SingleRechargeList[i].pick_times < CurSingleRechargeInfo.SingleRechargeList[i].max_times)
                        {
                            if (!singleRedPoint.Contains((int)CurSingleRechargeInfo.SingleRechargeList[i].type))
                            {
                                singleRedPoint.Add((int)CurSingleRechargeInfo.SingleRechargeList[i].type);
                            }
                        }
                    }
                }

                break;

            case GmRechargeType.RepeatRecharge:
                repeatRedPoint.Clear();
                if (CurRepeatRechargeInfo.HasStart != 0)
                {
                    // Same earned-over-picked and under-limit test as the single entries, applied
                    // to the one repeat entry; the marker added is 1.
                    if (CurRepeatRechargeInfo.ClientNum > CurRepeatRechargeInfo.PickTimes &&
                        CurRepeatRechargeInfo.PickTimes < CurRepeatRechargeInfo.RepeatTimes)
                    {
                        repeatRedPoint.Add(1);
                    }
                }
                break;
            case GmRechargeType.DayCharge:
                dayChargeRedPoint.Clear();
                if (CurGiftRechargeInfo.HasStart != 0)
                {
                    for (int i = 0; i < CurGiftRechargeInfo.DayRechargeList.Count; i++)
                    {
                        // A tier is claimable once the day's total reaches its starNum and it is
                        // not picked; the starNum itself identifies the tier in the list.
                        if (CurGiftRechargeInfo.DayRecharge >= CurGiftRechargeInfo.DayRechargeList[i].starNum &&
                            CurGiftRechargeInfo.DayRechargeList[i].picked == 0)
                        {
                            if (!dayChargeRedPoint.Contains((int)CurGiftRechargeInfo.DayRechargeList[i].starNum))
                            {
                                dayChargeRedPoint.Add((int)CurGiftRechargeInfo.DayRechargeList[i].starNum);
                            }
                        }
                    }
                }
                break;
            case GmRechargeType.DaySpend:
                daySpendRedPoint.Clear();
                if (CurGiftRechargeInfo.HasStart != 0)
                {

                    for (int i = 0; i < CurGiftRechargeInfo.DaySpendList.Count; i++)
                    {
                        if (CurGiftRechargeInfo.DaySpend >= CurGiftRechargeInfo.DaySpendList[i].starNum &&
                            CurGiftRechargeInfo.DaySpendList[i].picked == 0)
                        {
                            if (!daySpendRedPoint.Contains((int)CurGiftRechargeInfo.DaySpendList[i].starNum))
                            {
                                daySpendRedPoint.Add((int)CurGiftRechargeInfo.DaySpendList[i].starNum);
                            }
                        }
                    }
                }
                break;
            case GmRechargeType.AllCharge:
                allChargeRedPoint.Clear();
                if (CurGiftRechargeInfo.HasStart != 0)
                {
                    for (int i = 0; i < CurGiftRechargeInfo.AllRechargeList.Count; i++)
                    {
                        if (CurGiftRechargeInfo.AllRecharge >= CurGiftRechargeInfo.AllRechargeList[i].starNum &&
                            CurGiftRechargeInfo.AllRechargeList[i].picked == 0)
                        {
                            if (!allChargeRedPoint.Contains((int)CurGiftRechargeInfo.AllRechargeList[i].starNum))
                            {
                                allChargeRedPoint.Add((int)CurGiftRechargeInfo.AllRechargeList[i].starNum);
                            }
                        }
                    }
                }
                break;
            case GmRechargeType.AllSpend:
                allSpendRedPoint.Clear();
                if (CurGiftRechargeInfo.HasStart != 0)
                {
                    for (int i = 0; i < CurGiftRechargeInfo.AllSpendList.Count; i++)
                    {
                        if (CurGiftRechargeInfo.AllSpend >= CurGiftRechargeInfo.AllSpendList[i].starNum &&
                            CurGiftRechargeInfo.AllSpendList[i].picked == 0)
                        {
                            if (!allSpendRedPoint.Contains((int)CurGiftRechargeInfo.AllSpendList[i].starNum))
                            {
                                allSpendRedPoint.Add((int)CurGiftRechargeInfo.AllSpendList[i].starNum);
                            }
                        }
                    }
                }
                break;
        }
        if (GMchargeRedPiontEvent != null)
        {
            GMchargeRedPiontEvent();
        }
    }

    //节日登陆 数据 判断
    public int UpdateFestivalRewardCanGet()
    {
        // Festival entry types are compared with LoginDays as day numbers. Returns the index of
        // the first entry that is claimable or not yet reached, or 0 if every entry was picked.
        // Example: types 1..3, LoginDays 2, day 1 picked and day 2 not returns 1.
        int count = 0;
        for (int i = 0; i < CurFestivalInfo.FestivalList.Count; i++)
        {
            if ((ulong)CurFestivalInfo.FestivalList[i].type <= CurFestivalInfo.LoginDays &&
                CurFestivalInfo.FestivalList[i].picked == 0 ||
                (ulong)CurFestivalInfo.FestivalList[i].type > CurFestivalInfo.LoginDays)
            {
                return count;
            }
            else
            {
                count++;
            }
        }
        if (count == CurFestivalInfo.FestivalList.Count)
        {
            count = 0;
        }

        return count;
    }
    public List<int> FestivalRedPoint
    {
        get { return festivalRedPoint; }
    }

    /// <summary>
    /// Parameterless overload for festival data: lists the types of reached, unpicked entries while
    /// HasStart is nonzero, then raises GMfestivalRedPiontEvent.
    /// </summary>
    protected void UpdateGMchargeRedPoint()
    {
        festivalRedPoint.Clear();

        if (CurFestivalInfo.HasStart != 0)
        {
            for (int i = 0; i < CurFestivalInfo.FestivalList.Count; i++)
            {
                if ((ulong)CurFestivalInfo.FestivalList[i].type <= CurFestivalInfo.LoginDays &&
                    CurFestivalInfo.FestivalList[i].picked == 0)
                {
                    if (!festivalRedPoint.Contains((int)CurFestivalInfo.FestivalList[i].type))
                    {
                        festivalRedPoint.Add((int)CurFestivalInfo.FestivalList[i].type);
                    }
                }
            }
        }

        if (GMfestivalRedPiontEvent != null)
        {
            GMfestivalRedPiontEvent();
        }
    }

    #endregion 不同页签的领取满足条件数
}
