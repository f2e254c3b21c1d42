/*
 * Keeps the client-side state of several timed server activities (a treasure-box activity with
 * three reward views, consume and recharge rankings, a time-limited gift bag and a server-wide
 * recharge event) and passes server replies on to UI listeners. CreateNew registers one handler
 * per message id and sends the opening requests. Each S2C handler casts the packet, stores its
 * times or merges its list into a keyed dictionary, then fires the matching System.Action. An end
 * time of zero makes the handler drop that activity's cached data. The C2S methods only send
 * action packets, and the replies return through the registered handlers.
 */
using UnityEngine;
using st.net.NetBase;
using System.Collections.Generic;


public class GMActivityMng
{
    #region Properties
    //消费记录活动+充值记录活动
    public int TreasureStartTime { get { return treasureStartTime; } set { treasureStartTime = value; } }
    protected int treasureStartTime;
    public int TreasureEndTime { get { return treasureEndTime; } set { treasureEndTime = value; } }
    protected int treasureEndTime;
    /// <summary>
    /// Fired after every treasure time packet, including one that has just cleared the treasure
    /// data, so listeners should re-read both the times and the dictionaries.
    /// </summary>
    public System.Action OnTreasureActivityTimeEvent;

    /// <summary>
    /// Set only from the personal open-count packet and reset to zero by Init or by a zero treasure
    /// end time.
    /// </summary>
    public int MyselfOpenTreasureTime { get { return myselfOpenTreasureTime; } set { myselfOpenTreasureTime = value; } }
    protected int myselfOpenTreasureTime;
    public System.Action OnTreasureOpenTimesMyselfEvent;

    /// <summary>
    /// Taken from out_of_item_type in the reward preview packet; unlike the preview dictionary, it
    /// is not reset when the treasure end time is zero.
    /// </summary>
    public int TreasureCanGetItemId { get { return treasureCanGetItemId; } set { treasureCanGetItemId = value; } }
    protected int treasureCanGetItemId;
    /// <summary>
    /// Keyed by treasureRewardId; entries are overwritten when an id repeats and removed only by
    /// Init or a zero treasure end time.
    /// </summary>
    public FDictionary CheckTreasureRewardDic { get { return checkTreasureRewardDic; } }
    protected FDictionary checkTreasureRewardDic = new FDictionary();
    public System.Action OnCheckTreasureRewardInfo;

    /// <summary>
    /// Rebuilt from scratch for each reward packet and handed to the play stage; no getter exposes
    /// it.
    /// </summary>
    protected List<EquipmentInfo> receiveTreasureRewardList = new List<EquipmentInfo>();
    public System.Action OnReceiveTreasureRewardInfo;

    /// <summary>
    /// Keyed by treasureTwoId; entries are replaced when an id repeats.
    /// </summary>
    public FDictionary TreasureTwoDic { get { return treasureTwoDic; } }
    protected FDictionary treasureTwoDic = new FDictionary();
    public System.Action OnTreasureActivityTwoInfo;

    /// <summary>
    /// The item list and the rank list of the same activity-three packet are kept apart, one keyed
    /// by treasureThreeRewardId and the other by treasureThreeRankId.
    /// </summary>
    public FDictionary TreasureThreeItemDic { get { return treasureThreeItemDic; } }
    protected FDictionary treasureThreeItemDic = new FDictionary();
    public FDictionary TreasureThreeRankDic { get { return treasureThreeRankDic; } }
    protected FDictionary treasureThreeRankDic = new FDictionary();
    public System.Action OnTreasureActivityThreeInfo;

    public int ConsumeStartTime { get { return consumeStartTime; } set { consumeStartTime = value; } }
    protected int consumeStartTime;
    public int ConsumeEndTime { get { return consumeEndTime; } set { consumeEndTime = value; } }
    protected int consumeEndTime;
    public System.Action OnConsumeActivityTimeEvent;

    public int RechargeStartTime { get { return rechargeStartTime; } set { rechargeStartTime = value; } }
    protected int rechargeStartTime;
    public int RechargeEndTime { get { return rechargeEndTime; } set { rechargeEndTime = value; } }
    protected int rechargeEndTime;
    public System.Action OnRechargeActivityTimeEvent;

    /// <summary>
    /// The player's own rank from the consume rank packet, stored apart from the rank list entries.
    /// </summary>
    public uint ConsumeRanking { get { return consumeRanking; } set { consumeRanking = value; } }
    protected uint consumeRanking;
    /// <summary>
    /// Keyed by each entry's startRank; cleared by Init or when the consume end time is zero.
    /// </summary>
    public FDictionary ConsumeRankDic { get { return consumeRankDic; } }
    protected FDictionary consumeRankDic = new FDictionary();
    public System.Action OnConsumeRankInfo;

    public uint ChargeRanking { get { return chargeRanking; } set { chargeRanking = value; } }
    protected uint chargeRanking;
    /// <summary>
    /// Keyed by startRank like the consume list; cleared by Init or when the recharge end time is
    /// zero.
    /// </summary>
    public FDictionary ChargeRankDic { get { return chargeRankDic; } }
    protected FDictionary chargeRankDic = new FDictionary();
    public System.Action OnChargeRankInfo;

    //限时礼包
    public int LimitBagStartTime { get { return limitBagStartTime; } set { limitBagStartTime = value; } }
    protected int limitBagStartTime;
    /// <summary>
    /// Reset to zero by Init; a zero from the server also empties the gift-bag list and closes its
    /// window.
    /// </summary>
    public int LimitBagEndTime { get { return limitBagEndTime; } set { limitBagEndTime = value; } }
    protected int limitBagEndTime;
    public System.Action OnLimitBagEndTimeEvent;

    /// <summary>
    /// Keyed by bagId; entries are overwritten when a bag id repeats.
    /// </summary>
    public FDictionary LimitBagDic { get { return limitBagDic; } }
    protected FDictionary limitBagDic = new FDictionary();
    public System.Action OnLimitBagDataEvent;

    //全民狂欢充值奖励
    public int AllRechargeActId { get { return allRechargeActId; } set { allRechargeActId = value; } }
    protected int allRechargeActId;
    public int AllRechargeStartTime { get { return allRechargeStartTime; } set { allRechargeStartTime = value; } }
    protected int allRechargeStartTime;
    public int AllRechargeEndTime { get { return allRechargeEndTime; } set { allRechargeEndTime = value; } }
    protected int allRechargeEndTime;
    public string AllRechargeDes { get { return allRechargeDes; } set { allRechargeDes = value; } }
    protected string allRechargeDes;
    public string AllRechargeName { get { return allRechargeName; } set { allRechargeName = value; } }
    protected string allRechargeName;
    public int AllState { get { return allState; } set { allState = value; } }
    protected int allState;
    public string AwardTime { get { return awardTime; } set { awardTime = value; } }
    protected string awardTime;
    public int RowRanking { get { return rowRanking; } set { rowRanking = value; } }
    protected int rowRanking;
    public string UserId { get { return userId; } set { userId = value; } }
    protected string userId;
    public int ChargeMoney { get { return chargeMoney; } set { chargeMoney = value; } }
    protected int chargeMoney;

    public FDictionary allRechargeRankDic = new FDictionary();
    public System.Action OnAllChargeRankTimeEvent;
    #endregion

    #region Public functions
    /// <summary>
    /// If GameCenter.gmActivityMng is null, builds and initializes a new instance. Otherwise the
    /// existing one is reused: UnRegist runs first so Init's Regist calls do not add a second set
    /// of handlers, then Init resets the caches and sends the requests again. Either way the
    /// initialized instance is returned.
    /// </summary>
    public static GMActivityMng CreateNew()
    {
        if (GameCenter.gmActivityMng == null)
        {
            GMActivityMng gMActivityMng = new GMActivityMng();
            gMActivityMng.Init();
            return gMActivityMng;
        }
        GameCenter.gmActivityMng.UnRegist();
        GameCenter.gmActivityMng.Init();
        return GameCenter.gmActivityMng;
    }
    #endregion

    #region Protected functions
    /// <summary>
    /// Handlers are registered before any request is sent, so each reply finds its listener. The
    /// reset covers the open count, the cached dictionaries and the gift-bag end time; the other
    /// start and end times, the ranking values and the server-wide recharge fields keep their
    /// earlier values.
    /// </summary>
    protected void Init()
    {
        MsgHander.Regist(54276, S2C_GotTreasureActivityTime);
        MsgHander.Regist(54279, S2C_CheckTreasureRewardPreview);
        MsgHander.Regist(54277, S2C_GotTreasureReward);
        MsgHander.Regist(54275, S2C_TreasureActivityTwo);
        MsgHander.Regist(54278, S2C_TreasureActivityThree);
        MsgHander.Regist(54280, S2C_GotMyselfOpenTreasureTime);
        MsgHander.Regist(54281, S2C_ConsumeRank);
        MsgHander.Regist(54282, S2C_ChargeRank);
        MsgHander.Regist(54283, S2C_GotConsumeActivityTime);
        MsgHander.Regist(54284, S2C_GotChargeActivityTime);
        MsgHander.Regist(54297, S2C_GotTimeLimitBagTime);
        MsgHander.Regist(54296, S2C_GetTimeLimitBagData);
        MsgHander.Regist(54406, S2C_GetFullServiceChargeData);

        MyselfOpenTreasureTime = 0;
        checkTreasureRewardDic.Clear();

        treasureTwoDic.Clear();

        treasureThreeItemDic.Clear();
        treasureThreeRankDic.Clear();

        consumeRankDic.Clear();

        chargeRankDic.Clear();

        LimitBagEndTime = 0;
        limitBagDic.Clear();

        // These requests cover the treasure times, the reward preview, activity-two status, both
        // rank times, the gift-bag time and the server-wide activity id; activity three, the
        // personal open count and the rank lists are fetched only by later explicit calls.
        C2S_RequestTreasureTimes();
        C2S_RequestCheckTreasureReward();
        C2S_RequestTreasureTwo();
        C2S_RequestSpendRankTime();
        C2S_RequestChargeRankTime();
        C2S_RequestBagTime();
        C2S_RequestAllRankActId();
    }
    /// <summary>
    /// Removes exactly the handlers Init registers, pair for pair. It clears no data, because Init
    /// does that straight after.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(54276, S2C_GotTreasureActivityTime);
        MsgHander.UnRegist(54279, S2C_CheckTreasureRewardPreview);
        MsgHander.UnRegist(54277, S2C_GotTreasureReward);
        MsgHander.UnRegist(54275, S2C_TreasureActivityTwo);
        MsgHander.UnRegist(54278, S2C_TreasureActivityThree);
        MsgHander.UnRegist(54280, S2C_GotMyselfOpenTreasureTime);
        MsgHander.UnRegist(54281, S2C_ConsumeRank);
        MsgHander.UnRegist(54282, S2C_ChargeRank);
        MsgHander.UnRegist(54283, S2C_GotConsumeActivityTime);
        MsgHander.UnRegist(54284, S2C_GotChargeActivityTime);
        MsgHander.UnRegist(54297, S2C_GotTimeLimitBagTime);
        MsgHander.UnRegist(54296, S2C_GetTimeLimitBagData);
        MsgHander.UnRegist(54406, S2C_GetFullServiceChargeData);

    }
    #endregion

    #region FriendlyActivity
    protected void S2C_GotTreasureActivityTime(Pt _info)
    {
        pt_treasure_activity_time_d404 ptInfo = _info as pt_treasure_activity_time_d404;

        if (ptInfo != null)
        {
            TreasureStartTime = (int)ptInfo.start_time;
            TreasureEndTime = (int)ptInfo.end_time;

            // A zero end time means the treasure activity is over: the preview, activity-two and
            // activity-three caches and the personal open count are dropped before listeners are
            // told.
            if (TreasureEndTime == 0)
            {
                checkTreasureRewardDic.Clear();
                treasureTwoDic.Clear();
                treasureThreeRankDic.Clear();
                treasureThreeItemDic.Clear();
                MyselfOpenTreasureTime = 0;
            }

            if (OnTreasureActivityTimeEvent != null)
            {
                OnTreasureActivityTimeEvent();
            }
 
        }
    }
    protected void S2C_CheckTreasureRewardPreview(Pt _info)
    {
        pt_treasure_all_rewards_d407 ptInfo = _info as pt_treasure_all_rewards_d407;
        if (ptInfo != null)
        {
            TreasureCanGetItemId = (int)ptInfo.out_of_item_type;
            // Merges rather than replaces: an id seen again overwrites its entry, while ids
            // missing from this packet keep their earlier data.
            for (int i = 0; i < ptInfo.treasure_rewards_info.Count; i++)
            {
                GMTreasureActiveOneData gMTreasureActiveOneData = new GMTreasureActiveOneData(ptInfo.treasure_rewards_info[i]);
                if (!checkTreasureRewardDic.ContainsKey(gMTreasureActiveOneData.treasureRewardId))
                {
                    checkTreasureRewardDic.Add(gMTreasureActiveOneData.treasureRewardId, gMTreasureActiveOneData);
                }
                else
                {
                    checkTreasureRewardDic[gMTreasureActiveOneData.treasureRewardId] = gMTreasureActiveOneData;
                }
            }
            if (OnCheckTreasureRewardInfo != null)
            {
                OnCheckTreasureRewardInfo();
            }
        }
    }
    protected void S2C_GotTreasureReward(Pt _info)
    {
        pt_treasure_rewards_d405 ptInfo = _info as pt_treasure_rewards_d405;
        if (ptInfo != null)
        {
            receiveTreasureRewardList.Clear();
            for (int i = 0; i < ptInfo.treasure_rewards_info.Count; i++)
            {
                // Each reward's type and count become a preview-owned EquipmentInfo for display.
                var _EquipType = (int)ptInfo.treasure_rewards_info[i].treasure_rewards_type;
                var _EquipNum = (int)ptInfo.treasure_rewards_info[i].treasure_rewards_num;
                var _equipmentInfo = new EquipmentInfo(_EquipType, _EquipNum, EquipmentBelongTo.PREVIEW);
                if (_equipmentInfo != null)
                {
                    receiveTreasureRewardList.Add(_equipmentInfo);
                }

            }
            // Sets the inventory gift type before the rewards are shown. The list reaches
            // RandomBoxReward only when the current stage is a PlayGameStage; otherwise it is only
            // stored, and listeners are still notified.
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage _PlayGameStage = GameCenter.curGameStage as PlayGameStage;
            if (_PlayGameStage != null)
            {
                _PlayGameStage.RandomBoxReward(receiveTreasureRewardList);
            }
            if (OnReceiveTreasureRewardInfo != null)
            {
                OnReceiveTreasureRewardInfo();
            }
        }
    }
    protected void S2C_GotMyselfOpenTreasureTime(Pt _info)
    {
        pt_treasure_times_d408 ptInfo = _info as pt_treasure_times_d408;

        if (ptInfo != null)
        {
            // The count is overwritten outright, not added to.
            MyselfOpenTreasureTime = (int)ptInfo.times;
            if (OnTreasureOpenTimesMyselfEvent != null)
            {
                OnTreasureOpenTimesMyselfEvent();
            }
        }
    }
    protected void S2C_TreasureActivityTwo(Pt _info)
    {
        pt_all_people_info_d403 ptInfo = _info as pt_all_people_info_d403;
        if (ptInfo != null)
        {
            // Same overwrite-by-id merge as the preview list, keyed by treasureTwoId.
            for (int i = 0; i < ptInfo.all_people_info.Count; i++)
            {
                GMTreasureActiveTwoData gMTreasureActiveTwoData = new GMTreasureActiveTwoData(ptInfo.all_people_info[i]);
                if (!treasureTwoDic.ContainsKey(gMTreasureActiveTwoData.treasureTwoId))
                {
                    treasureTwoDic.Add(gMTreasureActiveTwoData.treasureTwoId, gMTreasureActiveTwoData);
                }
                else
                {
                    treasureTwoDic[gMTreasureActiveTwoData.treasureTwoId] = gMTreasureActiveTwoData;
                }

            }
            if (OnTreasureActivityTwoInfo != null)
            {
                OnTreasureActivityTwoInfo();
            }
        }
    }
    protected void S2C_TreasureActivityThree(Pt _info)
    {
        pt_extreme_luxury_gift_d406 ptInfo = _info as pt_extreme_luxury_gift_d406;
        if (ptInfo != null)
        {
            // Both lists of this packet are built as GMTreasureActiveThreeData but merged into
            // separate dictionaries by different id fields.
            for (int i = 0; i < ptInfo.extreme_luxury_gift_info.Count; i++)
            {
                GMTreasureActiveThreeData gMTreasureActiveThreeData = new GMTreasureActiveThreeData(ptInfo.extreme_luxury_gift_info[i]);
                if (!treasureThreeItemDic.ContainsKey(gMTreasureActiveThreeData.treasureThreeRewardId))
                {
                    treasureThreeItemDic.Add(gMTreasureActiveThreeData.treasureThreeRewardId, gMTreasureActiveThreeData);
                }
                else
                {
                    treasureThreeItemDic[gMTreasureActiveThreeData.treasureThreeRewardId] = gMTreasureActiveThreeData;
                }
            }
            for (int i = 0; i < ptInfo.extreme_ranklist.Count; i++)
            {
                GMTreasureActiveThreeData gMTreasureActiveThreeData = new GMTreasureActiveThreeData(ptInfo.extreme_ranklist[i]);
                if (!treasureThreeRankDic.ContainsKey(gMTreasureActiveThreeData.treasureThreeRankId))
                {
                    treasureThreeRankDic.Add(gMTreasureActiveThreeData.treasureThreeRankId, gMTreasureActiveThreeData);
                }
                else
                {
                    treasureThreeRankDic[gMTreasureActiveThreeData.treasureThreeRankId] = gMTreasureActiveThreeData;
                }
            }
            if (OnTreasureActivityThreeInfo != null)
            {
                OnTreasureActivityThreeInfo();
            }
        }
    }
    protected void S2C_GotConsumeActivityTime(Pt _info)
    {
        pt_rank_consume_activity_time_d40b ptInfo = _info as pt_rank_consume_activity_time_d40b;

        if (ptInfo != null)
        {
            ConsumeStartTime = (int)ptInfo.start_time;
            ConsumeEndTime = (int)ptInfo.end_time;

            // Only the rank list is cleared on a zero end time; ConsumeRanking keeps its last
            // value.
            if (ConsumeEndTime == 0)
            {
                consumeRankDic.Clear();
            }

            if (OnConsumeActivityTimeEvent != null)
            {
                OnConsumeActivityTimeEvent();
            }

        }
    }
    protected void S2C_ConsumeRank(Pt _info)
    {
        pt_consume_rank_info_d409 ptInfo = _info as pt_consume_rank_info_d409;
        if (ptInfo != null)
        {
            ConsumeRanking = ptInfo.rank;
            for (int i = 0; i < ptInfo.consume_rank_list.Count; i++)
            {
                GMConsumeRankData gMConsumeRankData = new GMConsumeRankData(ptInfo.consume_rank_list[i]);
                // One entry per startRank; a later packet with the same startRank overwrites it,
                // and ranks absent from the packet stay.
                if (!consumeRankDic.ContainsKey(gMConsumeRankData.startRank))
                {
                    consumeRankDic.Add(gMConsumeRankData.startRank, gMConsumeRankData);
                }
                else
                {
                    consumeRankDic[gMConsumeRankData.startRank] = gMConsumeRankData;
                }
            }

            if (OnConsumeRankInfo != null)
            {
                OnConsumeRankInfo();
            }
        }
    }
    protected void S2C_GotChargeActivityTime(Pt _info)
    {
        pt_rank_recharge_activity_time_d40c ptInfo = _info as pt_rank_recharge_activity_time_d40c;

        if (ptInfo != null)
        {
            RechargeStartTime = (int)ptInfo.start_time;
            RechargeEndTime = (int)ptInfo.end_time;
            
            // As with consumption, a zero end clears only the rank list and leaves ChargeRanking
            // untouched.
            if (RechargeEndTime == 0)
            {
                chargeRankDic.Clear();
            }
            if (OnRechargeActivityTimeEvent != null)
            {
                OnRechargeActivityTimeEvent();
            }

        }
    }
    protected void S2C_ChargeRank(Pt _info)
    {
        pt_recharge_rank_info_d40a ptInfo = _info as pt_recharge_rank_info_d40a;
        if (ptInfo != null)
        {
            ChargeRanking = ptInfo.rank;
            for (int i = 0; i < ptInfo.recharge_rank_list.Count; i++)
            {
                GMChargeRankData gMConsumeRankData = new GMChargeRankData(ptInfo.recharge_rank_list[i]);
                // Recharge entries are keyed by startRank, the same way as the consume list.
                if (!chargeRankDic.ContainsKey(gMConsumeRankData.startRank))
                {
                    chargeRankDic.Add(gMConsumeRankData.startRank, gMConsumeRankData);
                }
                else
                {
                    chargeRankDic[gMConsumeRankData.startRank] = gMConsumeRankData;
                }
            }

            if (OnChargeRankInfo != null)
            {
                OnChargeRankInfo();
            }
        }
    }
    #endregion
    
    #region 全民狂欢充值奖励
    protected void S2C_GetFullServiceChargeData(Pt info)
    {
        pt_all_server_activity_state_d486 ptInfo = info as pt_all_server_activity_state_d486;

        if (ptInfo != null)
        {
            AllRechargeActId = (int)ptInfo.activity_id;
            // An id of zero closes the server-wide recharge window if it is open. The listeners
            // still fire, and the other AllRecharge fields are not written here.
            if (AllRechargeActId == 0)
            {
                AllRechargeRankWnd wnd = GameCenter.uIMng.GetGui<AllRechargeRankWnd>();
                if (wnd != null)
                {
                    GameCenter.uIMng.ReleaseGUI(GUIType.FULLSERVICECHARE);
                }
            }

            if (OnAllChargeRankTimeEvent != null)
            {
                OnAllChargeRankTimeEvent();
            }
            
        }
    }

    #endregion

    #region 限时礼包
    protected void S2C_GotTimeLimitBagTime(Pt _info)
    {
        pt_flash_gift_bag_time_d419 ptInfo = _info as pt_flash_gift_bag_time_d419;

        if (ptInfo != null)
        {
            LimitBagStartTime = (int)ptInfo.start_time;
            LimitBagEndTime = (int)ptInfo.end_time;

            // A zero end time empties the gift-bag list and closes TimeLimitBagWnd if it is open,
            // before listeners run.
            if (LimitBagEndTime == 0)
            {
                limitBagDic.Clear();
                if (GameCenter.uIMng.GetGui<TimeLimitBagWnd>() != null)
                {
                    GameCenter.uIMng.ReleaseGUI(GUIType.TIMELIMITBAG);
                }
            }
            if (OnLimitBagEndTimeEvent != null)
            {
                OnLimitBagEndTimeEvent();
            }
        }
    }
    protected void S2C_GetTimeLimitBagData(Pt info)
    {
        pt_flash_gift_bag_info_d418 ptInfo = info as pt_flash_gift_bag_info_d418;

        if (ptInfo != null)
        {
            for (int i = 0; i < ptInfo.flash_gift_bag_list.Count; i++)
            {
                TimeLimitBagData _info = new TimeLimitBagData(ptInfo.flash_gift_bag_list[i]);
                // Upserts by bagId, so re-sent bags replace their earlier data.
                if (!limitBagDic.ContainsKey(_info.bagId))
                {
                    limitBagDic.Add(_info.bagId, _info);
                }
                else
                {
                    limitBagDic[_info.bagId] = _info;
                }
            }
            if (OnLimitBagDataEvent != null)
            {
                OnLimitBagDataEvent();
            }
        }
    }
    #endregion
    #region C2S_Request功能请求
    //活动时间请求
    public void C2S_RequestTreasureTimes()
    {
        // Sends a pt_action_d002 that carries only an action code; the reply comes back through a
        // handler registered in Init.
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = 1317
        });
    }
    //请求个人开启宝箱次数
    public void C2S_RequestTreasureOpenTimesMyself()
    {
        // Its reply goes to S2C_GotMyselfOpenTreasureTime, which overwrites
        // MyselfOpenTreasureTime.
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = 1322
        });
    }
    //请求乱斗宝箱奖励预览
    public void C2S_RequestCheckTreasureReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = 1314
        });
    }
    //请求使用宝箱
    public void C2S_RequestUseTreasure(int _id, int _diamond, int _latticeNum)
    {
        // Diamonds are checked first: if the cost exceeds DiamondCount, client message 137 is
        // shown, with a confirm callback that opens the recharge page and a cancel that does
        // nothing, and no request is sent.
        if (_diamond>GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
        {
            GameCenter.messageMng.AddClientMsg(137, (object[] _params) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
            }, (object[] _params) =>
            {

            });
            return;
        }
        // Free slots are BagSumNum minus BagItemNum. For example, with 40 slots and 37 items there
        // are 3 free, so asking for 4 sends a bag-expansion request and returns without using the
        // box, while asking for 3 goes ahead.
        if (_latticeNum>GameCenter.inventoryMng.BagSumNum-GameCenter.inventoryMng.BagItemNum)
        {
             GameCenter.inventoryMng.C2S_ExpandBag(); 
            return;
        }
        // The id is widened to ulong for the data field of pt_action_int_d003.
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = 1315,
            data = (ulong)_id
        });
    }
    //请求宝箱活动二领取状态
    public void C2S_RequestTreasureTwo()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = 1316
        });
    }
    //请求领取组活动二的奖励
    public void C2S_RequestreceiveTreasureTwo(int _id, List<EquipmentInfo> list)
    {
        // Sends nothing when JugeBagIsEnough says the listed rewards will not fit.
        if (!GameCenter.inventoryMng.JugeBagIsEnough(list))
        {
            return;
        }
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = 1318,
            data = (ulong)_id
        });
    }
    //请求宝箱活动三领取状态
    public void C2S_RequestTreasureThree()
    {
        // Its reply fills both activity-three dictionaries in S2C_TreasureActivityThree.
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = 1320
        });
    }
    //请求消费排行榜活动时间
    public void C2S_RequestSpendRankTime()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = 1324
        });
    }
    //请求消费排行榜数据
    public void C2S_RequestSpendRank()
    {
        // Its reply goes to S2C_ConsumeRank, which updates ConsumeRanking and merges the list.
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = 1321
        });
    }
    //请求充值排行榜时间
    public void C2S_RequestChargeRankTime()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = 1325
        });
    }
    //请求充值排行榜数据
    public void C2S_RequestChargeRank()
    {
        // Its reply goes to S2C_ChargeRank, which updates ChargeRanking and merges the list.
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = 1323
        });
    }
    //请求限时礼包时间
    public void C2S_RequestBagTime()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = 1343
        });
    }
    //请求限时礼包数据
    public void C2S_RequestTimeLimitData()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = 1341
        });
    }
    //请求购买限时礼包
    public void C2S_RequestBugLimitBag(uint _id)
    {
        // The uint id widens to the data field without a cast.
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = 1342,
            data = _id
        });
    }

    public void C2S_RequestAllRankActId()
    {
        // Its reply goes to S2C_GetFullServiceChargeData, which reads only the activity id.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 1345 });
    }
    #endregion
}
