/*
 * Keeps the client-side state for the random chest draws and the lucky wheel, and exchanges
 * requests and replies for them with the server. CreateNew keeps a single manager in GameCenter
 * and re-runs Init for each main player manager. Init builds one RandomChestInfo per draw table
 * row, registers the S2C_ reply handlers, then sends the first requests. Replies update the shared
 * lists, the dictionaries and the jackpot count, then raise the matching System.Action events for
 * the UI. Refresh turns chest counters and timers into the Luck red point, and it runs after
 * counter replies, base property updates and backpack updates.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using st.net.NetBase;
using LitJson;
using UnityEngine;
using Zalsatix;

/// <summary>
/// 随机宝箱管理类.
/// </summary>
public class RandomChestMng 
{
    /// <summary>
    /// Holds one entry per draw table row, filled by InitLocalData; counter replies find their
    /// entry in it by randomChestType.
    /// </summary>
    public List<RandomChestInfo> randomChestInfoList = new List<RandomChestInfo>();
    protected JacketPotType jacketPotType;//玩家打开的是二级界面的哪个界面;
    public pt_ret_gamble_info_e124 towerInfo;
    protected SwitchLimit hasSwitchLimit = SwitchLimit.Limit;//是否打开限购提示;
    /// <summary>
    /// The same list instance is cleared and refilled by each chest reward message, so a receiver
    /// that keeps the reference sees it change on the next reward.
    /// </summary>
    protected List<EquipmentInfo> infoList = new List<EquipmentInfo>();
    protected bool canHalfPrice;
    protected bool canRed = false;
    protected bool canRedJackpot = false;
    public System.Action<List<EquipmentInfo>> GetChestEvent;
    public System.Action AcumulativeNumChangeEvent;
    public System.Action UpdataTimeEvent;
    //新增遗物必现开关
    public Dictionary<int, bool> relicUpTipDic = new Dictionary<int, bool>();

    public JacketPotType JacketPotOpenType
    {
        get { return jacketPotType; }
        set
        {
            jacketPotType = value;
        }
    }
    public bool CanHalfPrice
    {
        get { return canHalfPrice; }
        set { canHalfPrice = value;}
    }

    public SwitchLimit HasSwitchLimit
    {
        get
        { return hasSwitchLimit; }
        set
        { hasSwitchLimit = value; }
    }
    /// <summary>
    /// Reuses the existing GameCenter instance when there is one: it unregisters the old handlers
    /// and event subscriptions first, so that Init does not register them a second time for the
    /// same message ids.
    /// </summary>
    public static  RandomChestMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.randomChestMng == null)
        {
            RandomChestMng randomChestMng = new RandomChestMng();
            randomChestMng.Init(_mng);
            return randomChestMng;
        }
        else
        {
            GameCenter.randomChestMng.UnRegist(_mng);
            GameCenter.randomChestMng.Init(_mng);
            return GameCenter.randomChestMng;
        }
    }
    /// <summary>
    /// Handlers are registered before the initial requests are sent, so their replies have a
    /// handler when they arrive; ClearPlayCircleData sets CurJackPotCount to 0, which also raises
    /// CurJackPotCountEvent.
    /// </summary>
    protected void Init(MainPlayerMng _mng)
    {
        randomChestInfoList.Clear();
        InitLocalData();
        ClearPlayCircleData();
        MsgHander.Regist((int)DramType.DRAM_RET_RECV_DRAW, S2C_GetChest);
        MsgHander.Regist((int)DramType.DRAM_RET_RECE_TIMES, S2C_GetAcumulativeNum);
        MsgHander.Regist((int)DramType.DRAM_RET_POOL, GetPlayCirclePoolData);
        MsgHander.Regist((int)DramType.DRAM_RET_PRICE, S2C_GetServerData);
        MsgHander.Regist((int)DramType.DRAM_RET_ITEM, S2C_GetPlayCircleRewardData);
        MsgHander.Regist((int)DramType.DRAM_RET_GAMBLE_INFO, S2C_GetLuckyCircleTimes);
        MsgHander.Regist((int)DramType.DRAM_RET_PRICE, S2C_TowerReward);
        MsgHander.Regist((int)DramType.DRAM_RET_GAMBLE__RECORD, S2C_GotRecordPlayCircle);
        MsgHander.Regist((int)NewDramType.ACTION_RES_TURNING_WHEEL_DATA, S2C_GetNewPlayCircleData);
        MsgHander.Regist((int)NewDramType.ACTION_RES_TURNING_WHEEL_TIME, S2C_GetOpenActivity);

        C2S_AskAcumulativeNum();
        C2S_AskPlayCirclePool();
        C2S_AskAllCircleBagRemainReward();
        
        C2S_OpenActivity();

        _mng.MainPlayerInfo.OnBaseUpdate += RefProp;
        GameCenter.inventoryMng.OnBackpackUpdate += Refresh;

        JacketPotOpenType = JacketPotType.RANDCHEST;
    }
    protected void InitLocalData()
    {
        FDictionary drawRefs = ConfigMng.Instance.GetDrawRefTable();
        foreach (DrawRef drawRef in drawRefs.Values)
        {
            RandomChestInfo newRandomChestInfo = new RandomChestInfo(drawRef);
            randomChestInfoList.Add(newRandomChestInfo);
        }
    }
    /// <summary>
    /// Undoes what Init registered and subscribed; it must be given the same MainPlayerMng that
    /// Init received, or the -= calls detach nothing.
    /// </summary>
    protected void UnRegist(MainPlayerMng _mng)
    {
        MsgHander.UnRegist((int)DramType.DRAM_RET_RECV_DRAW, S2C_GetChest);
        MsgHander.UnRegist((int)DramType.DRAM_RET_RECE_TIMES, S2C_GetAcumulativeNum);
        MsgHander.UnRegist((int)DramType.DRAM_RET_POOL, GetPlayCirclePoolData);
        MsgHander.UnRegist((int)DramType.DRAM_RET_PRICE, S2C_GetServerData);
        MsgHander.UnRegist((int)DramType.DRAM_RET_ITEM, S2C_GetPlayCircleRewardData);
        MsgHander.UnRegist((int)DramType.DRAM_RET_GAMBLE_INFO, S2C_GetLuckyCircleTimes);
        MsgHander.UnRegist((int)DramType.DRAM_RET_PRICE, S2C_TowerReward);
        MsgHander.UnRegist((int)DramType.DRAM_RET_GAMBLE__RECORD, S2C_GotRecordPlayCircle);
        MsgHander.UnRegist((int)NewDramType.ACTION_RES_TURNING_WHEEL_DATA, S2C_GetNewPlayCircleData);
        MsgHander.UnRegist((int)NewDramType.ACTION_RES_TURNING_WHEEL_TIME, S2C_GetOpenActivity);
        _mng.MainPlayerInfo.OnBaseUpdate -= RefProp;
        GameCenter.inventoryMng.OnBackpackUpdate -= Refresh;
        randomChestInfoList.Clear();
        playCheckRecordDic.Clear();
        playCheckRecordList.Clear();
        curPlayCircleRecordInfo = null;
        JacketPotOpenType = JacketPotType.RANDCHEST;
    }
    /// <summary>
    /// Turns each drawn item into a preview EquipmentInfo and passes the whole batch to the play
    /// stage's reward display; in any other stage the list is filled but not shown.
    /// </summary>
    protected void S2C_GetChest(Pt _pt)
    {
        pt_draw_d127 pt =_pt as pt_draw_d127;
        infoList.Clear();
        for (int drawIndex = 0; drawIndex < pt.draw_item_list.Count; drawIndex++)
        {
            int type = (int)pt.draw_item_list[drawIndex].draw_item_type;
            int num = (int)(pt.draw_item_list[drawIndex].draw_item_num);
            int id = (int)(pt.draw_item_list[drawIndex].draw_item_id);
            EquipmentInfo info = new EquipmentInfo(type, id, num, EquipmentBelongTo.PREVIEW);
            if (info != null)
            { 
                
                infoList.Add(info);
            }
        }
        GameCenter.inventoryMng.gifttype = GiftType.EffectRewardBox;
        PlayGameStage playGameStage = GameCenter.curGameStage as PlayGameStage;
        if (playGameStage != null)
        {
            playGameStage.RandomBoxReward(infoList);
        }
    }
    /// <summary>
    /// Any half value other than 1 turns half price off; draw_astrict is cast straight to
    /// SwitchLimit.
    /// </summary>
    protected void S2C_GetAcumulativeNum(Pt _pt)
    {
        pt_draw_times_d128 pt = _pt as pt_draw_times_d128;
        CanHalfPrice = pt.half == 1 ? true : false;
        HasSwitchLimit = (SwitchLimit)pt.draw_astrict;
        for (int drawIndex = 0; drawIndex < pt.draw_times.Count; drawIndex++)
        {
            int type = (int)pt.draw_times[drawIndex].draw_type;
            int count = (int)(pt.draw_times[drawIndex].draw_time);
            int timesCount = (int)(pt.draw_times[drawIndex].last_time);
            int oneCostCount = (int)(pt.draw_times[drawIndex].draw_one_time);
            int tenCostCount = (int)(pt.draw_times[drawIndex].draw_the_time);
            // Every draw_type the server sends must match a chest built from the draw table,
            // because Find returns null for an unknown type and the call on it would throw.
            randomChestInfoList.Find(info => (int)info.randomChestType == type).UpdataCumulativeNum(count, timesCount, oneCostCount, tenCostCount);
        }
        // The counters were just updated, so the red points are worked out again before listeners
        // are told.
        Refresh();
        if (AcumulativeNumChangeEvent != null)
        {
            AcumulativeNumChangeEvent();
        }
 
    }
    /// <summary>
    /// pt_ret_gamble_price_e125服务器数据返回
    /// </summary>
    /// <param name="_pt"></param>
    public void S2C_GetServerData(Pt _pt)
    {
        // Only sort 1 is handled, as lucky-wheel result data; a sort 0 reply is received and
        // ignored.
        pt_ret_gamble_price_e125 data = _pt as pt_ret_gamble_price_e125;
        if (data.sort == 0)
        {

        }
        else if (data.sort == 1)
        {
            GetPlayCircleData(data);
        }
       
    }

    
    public void C2S_AskSelectChest(int _typeId,int _id)
    {
        // Both ids are widened to ulong in the two-int action message; negative ints would wrap to
        // large values.
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = (int)DramType.DRAM_REQ_RECV_DRAW, data_One = (ulong)_typeId, data_Two = (ulong)_id });
    }

    public void C2S_AskAcumulativeNum()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)DramType.DRAM_REQ_TIMES_CHARGE });
    }
    /// <summary>
    /// 刷新,给红点使用;,必更项目；
    /// </summary>
    public void RefProp(ActorBaseTag _tag, int _i, bool _a)
    {
        Refresh();
    }

    /// <summary>
    /// Does nothing until the Luck function is open, so the red point keeps its last state until
    /// then. Each chest's state is written to relicUpTipDic under its ID: Rune counts when
    /// IsEnough, and the two diamond draws count when CountTimer is at or below 0. For example,
    /// Rune not enough with CountTimer 0 on the one-draw chest gives {Rune:false, One:true,
    /// Ten:...}, so the red point is added.
    /// </summary>
    public void Refresh()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Luck))
        {
            // canRed is reused for all three chests and holds only the state of the chest just
            // checked.
            RandomChestInfo _info1 = GameCenter.randomChestMng.randomChestInfoList.Find(info => info.randomChestType == RandomChestType.Rune);
            if (_info1 != null && _info1.IsEnough)
            {
                canRed = true;
            }
            else
            {
                canRed = false;
            }
            if (_info1 != null && !relicUpTipDic.ContainsKey(_info1.ID))
            {
                relicUpTipDic.Add(_info1.ID, canRed);
            }
            else if (_info1 != null)
            {
                relicUpTipDic[_info1.ID] = canRed;
            }


            RandomChestInfo _info2 = GameCenter.randomChestMng.randomChestInfoList.Find(info => info.randomChestType == RandomChestType.DiamomdOneSelect);
            if (_info2 != null && _info2.CountTimer <= 0)
            {
                canRed = true;
            }
            else
            {
                canRed = false;
            }
            if (_info2 != null && !relicUpTipDic.ContainsKey(_info2.ID))
            {
                relicUpTipDic.Add(_info2.ID, canRed);
            }
            else if (_info2 != null)
            {
                relicUpTipDic[_info2.ID] = canRed;
            }
           

            RandomChestInfo _info3 = GameCenter.randomChestMng.randomChestInfoList.Find(info => info.randomChestType == RandomChestType.DiamondTenSelect);
            if (_info3 != null && _info3.CountTimer <= 0)
            {
                canRed = true;
            }
            else
            {
                canRed = false;
            }
            if (_info3 != null && !relicUpTipDic.ContainsKey(_info3.ID))
            {
                relicUpTipDic.Add(_info3.ID, canRed);
            }
            else if (_info3 != null)
            {
                relicUpTipDic[_info3.ID] = canRed;
            }

            // Entries are never removed, so a chest that is missing from the list keeps its old
            // value in the dictionary.
            if (relicUpTipDic.ContainsValue(true))
            {
                canRedJackpot = true;
            }
            else
            {
                canRedJackpot = false;
            }
            if (canRedJackpot)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Luck);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Luck);
            }
        }
    }

    /// <summary>
    /// 转盘类数据;
    /// </summary>
    protected int curJackPotCount=0;
    protected int oneCostDiamondNum = 100;
    public List<int> rewardIDList = new List<int>();//奖励ID集合;
    /// <summary>
    /// Rebuilt from each turning wheel config message and kept sorted by id.
    /// </summary>
    public List<NewBigLuckWheelRef> NewRewardIDList = new List<NewBigLuckWheelRef>();//新转盘奖励;
    /// <summary>
    /// Maps item id to the accumulated preview stack waiting in the wheel bag.
    /// </summary>
    public Dictionary<int, EquipmentInfo> circleDic = new Dictionary<int, EquipmentInfo>();//奖励物品;
    public System.Action CurJackPotCountEvent;
    public System.Action GetPlayCircleRewardEvent;
    public System.Action GetPlayCircleDataEvent;
    public System.Action UpdateOpenActivity;
    public System.Action GetPlayCirclePoolDataEvent;
    public int openTime; //转盘活动开启时间
    public int endTime; //转盘活动结束时间
    public int openActivity; //转盘活动开关
    protected PlayCircleInfo curPlayCircleRecordInfo;
    /// <summary>
    /// playCheckRecordDic and playCheckRecordList are only cleared in the code shown here.
    /// </summary>
    protected FDictionary playCheckRecordDic = new FDictionary();
    public List<PlayCircleInfo> playCheckRecordList = new List<PlayCircleInfo>();
    public System.Action OnPlayCheckRecordEvent;


    /// <summary>
    /// The item draw always costs one wheel item.
    /// </summary>
    public int OneCostItemNum
    {
        get {
            return 1;
        }
    }
    /// <summary>
    /// OneCostDiamondNum and TenCostDiamondNum read the config on each access rather than being
    /// cached.
    /// </summary>
    public int OneCostDiamondNum
    {
        get {
            return (int)(ConfigMng.Instance.GetParaRef(GameParaType.PlayCircleOneCostDiamond).val);
        }
    }
    public int TenCostDiamondNum
    {
        get
        {
            return (int)(ConfigMng.Instance.GetParaRef(GameParaType.PlayCircleTenCostDiamond).val);
        }
    }
    public int OpenTime
    {
        get { return openTime; }
        set { openTime = value; }
    }
    public int EndTime
    {
        get { return endTime; }
        set { endTime = value; }
    }
    public int OpenAvtivity
    {
        get { return openActivity; }
        set { openActivity = value; }
    }
    /// <summary>
    /// The setter is protected, and every assignment raises CurJackPotCountEvent, even when the
    /// value does not change.
    /// </summary>
    public int CurJackPotCount
    {
        get { return curJackPotCount; }
        protected set
        {
            curJackPotCount = value;
            if (CurJackPotCountEvent != null)
            {
                CurJackPotCountEvent();
            }
        }
    }

    /// <summary>
    /// When the TurnTableIconId parameter is missing, iconId stays 0 and the count of type 0 is
    /// returned.
    /// </summary>
    public string CurItemCount
    {
        get
        {
            ParaConfigRef config = ConfigMng.Instance.GetParaRef(GameParaType.TurnTableIconId);
            int iconId = 0;
            if(config != null)
            {
                iconId = (int)ConfigMng.Instance.GetParaRef(GameParaType.TurnTableIconId).val;
            }          
            return GameCenter.inventoryMng.GetNumberByType(iconId).ToString();
        }
    }
    #region 玩转转盘协议

    /// <summary>
    /// _type 0 costs wheel items, 1 costs the one-draw diamonds and 10 the ten-draw diamonds, with
    /// bound and unbound diamonds counted together. For example, 80 diamonds plus 30 bound is 110,
    /// which passes a cost of 100. Any other _type value skips every check and is sent to the
    /// server as it is.
    /// </summary>
    public void C2S_AskPlayCircle(int _type)
    {
        int playerDiamondNum = GameCenter.curMainPlayer.actorInfo.DiamondCount;
        int playerBindDiamondNum = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
        playerDiamondNum += playerBindDiamondNum;
        int iconId = (int)(ConfigMng.Instance.GetParaRef(GameParaType.TurnTableIconId).val);
        int currentItemCount = GameCenter.inventoryMng.GetNumberByType(iconId);
        string name = string.Empty;
        if (ConfigMng.Instance.GetEquipmentRef(iconId) != null)
        {
            name = ConfigMng.Instance.GetEquipmentRef(iconId).name;
        }

        if (_type == 0 && currentItemCount < OneCostItemNum)
        {
            // Message 12 takes the wheel item's name, which stays empty when that id has no
            // equipment config.
            GameCenter.messageMng.AddClientMsg(12, name);
            return;
        }
        else if (_type == 1 && playerDiamondNum < OneCostDiamondNum)
        {
            // When diamonds are short, the confirm choice opens the VIP charge UI on its RANDBOX
            // page, and the cancel choice does nothing.
            GameCenter.messageMng.AddClientMsg(137, delegate
            {
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RANDBOX);
            }, delegate 
            {
                return;
            });
            return;
        }
        else if (_type == 10 && playerDiamondNum < TenCostDiamondNum)
        {
            GameCenter.messageMng.AddClientMsg(137, delegate
            {
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RANDBOX);
            }, delegate 
            {
                return;
            });
            return;
        }
        // The request is only sent once the cost check for _type has passed.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)DramType.DRAM_REQ_GET_PLDATA, data = (ulong)_type });
    }

    public void C2S_OpenActivity()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)DramType.DARM_REQ_GET_OPEN_TIME });
    }

    public void C2S_RandomChestData()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)DramType.DRAM_REQ_GET_PRICE });
    }

    public void C2S_AskAllCircleBagReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)DramType.DRAM_REQ_COLL_PL });
    }

    protected void C2S_AskAllCircleBagRemainReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)DramType.DRAM_REQ_POOL_ID });
    }

    public void C2S_AskPlayCirclePool()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)DramType.DARM_REQ_GET_POOL });
    }

    /// <summary>
    /// The items are added to circleDic, not set into it; an empty list means the bag has been
    /// collected, so the dictionary is cleared. The jackpot pool is then asked for again so
    /// CurJackPotCount follows the change.
    /// </summary>
    protected void S2C_GetPlayCircleRewardData(Pt _pt)
    {
        pt_ret_items_buffer_e126 data = _pt as pt_ret_items_buffer_e126;
        if (data != null)
        {
            for (int itemIndex = 0; itemIndex < data.items.Count; itemIndex++)
            {
                UpdateCircleDic((int)(data.items[itemIndex].item_id), (int)(data.items[itemIndex].item_num));
            }

            if (data.items.Count == 0)
            {//收取完奖励
                circleDic.Clear();
            }
            C2S_AskPlayCirclePool();
            if (GetPlayCircleRewardEvent != null)
            {
                GetPlayCircleRewardEvent();
            }
        }
        else
        {
            Debug.LogError("pt_ret_items_buffer_e126拆箱失败");
        }
    }
    /// <summary>
    /// The server's diamo is taken off the current pool. For example, a pool of 5000 with diamo 300
    /// leaves 4700, and CurJackPotCountEvent fires.
    /// </summary>
    protected void GetPlayCircleData(pt_ret_gamble_price_e125 _data)
    {
        if (_data == null)
        {
            Debug.LogError("pt_ret_gamble_price_e125拆箱失败");
            return;
        }
        rewardIDList.Clear();
        for (int iconIndex = 0; iconIndex < _data.ids.Count; iconIndex++)
        {
            rewardIDList.Add((int)_data.ids[iconIndex].id);
        }
        CurJackPotCount = (curJackPotCount - _data.diamo);
        if (GetPlayCircleDataEvent != null)
        {
            GetPlayCircleDataEvent();
        }
    }
    
    /// <summary>
    /// Orders wheel entries by id, ascending.
    /// </summary>
    private int SortMagic(NewBigLuckWheelRef _data1,NewBigLuckWheelRef _data2)
    {
        if(_data1.id > _data2.id)
        {
            return 1;
        }
        else if(_data1.id < _data2.id)
        {
            return -1;
        }
     return 0;
    }
    
    /// <summary>
    /// 服务器发过来的开始时间,结束时间变量;
    /// </summary>
    /// <param name="_pt"></param>
    public void S2C_GetOpenActivity(Pt _pt)
    {
        pt_turning_wheel_hide_d260 pt = _pt as pt_turning_wheel_hide_d260;
        OpenTime = (int)pt.start_time;
        EndTime = (int)pt.end_time;
        if(EndTime != 0)
        {
            C2S_RandomChestData();
        }
        if (this.UpdateOpenActivity != null)
        {
            this.UpdateOpenActivity();
        }

    }
    /// <summary>
    /// Replaces the whole new wheel reward list with the config sent by the server and then sorts
    /// it by id.
    /// </summary>
    protected void S2C_GetNewPlayCircleData(Pt _pt)
    {
        pt_turning_wheel_config_d25f data = _pt as pt_turning_wheel_config_d25f;
        if (data == null)
        {
            Debug.LogError("pt_turning_wheel_config_d25f 拆箱失败");
            return;
        }
        NewRewardIDList.Clear();
        for (int iconIndex = 0; iconIndex < data.data.Count; iconIndex++)
        {
            NewRewardIDList.Add(new NewBigLuckWheelRef((int)data.data[iconIndex].config_id,data.data[iconIndex].item,(int)data.data[iconIndex].wheelType,data.data[iconIndex].num));
        }
        for (int i = 0; i < NewRewardIDList.Count - 1;i++ )
        {
            NewRewardIDList.Sort(SortMagic);
        }
    }
    /// <summary>
    /// The pool value is set outright here, while GetPlayCircleData takes amounts off it.
    /// </summary>
    protected void GetPlayCirclePoolData(Pt _pt)
    {
        pt_ret_wheel_info_e128 data = _pt as pt_ret_wheel_info_e128;
        if (data == null)
        {
            Debug.LogError("pt_ret_wheel_info_e128拆箱失败");
            return;
        }
        CurJackPotCount = data.pool;
        if (GetPlayCirclePoolDataEvent != null)
        {
            GetPlayCirclePoolDataEvent();
        }
    }
    /// <summary>
    /// Repeated ids add up into a new preview EquipmentInfo. For example, id 7 arriving with 2 and
    /// then with 3 holds a stack of 5.
    /// </summary>
    protected void UpdateCircleDic(int _id,int _num)
    {
        EquipmentInfo info = new EquipmentInfo((int)_id,_num, EquipmentBelongTo.PREVIEW);
        if (info == null)
        {
            return;
        }
        if (!circleDic.ContainsKey(_id))
        {
            circleDic.Add(_id, info);
        }
        else
        {
            int num = circleDic[_id].StackCurCount + _num;
            circleDic[_id] = new EquipmentInfo(_id, num, EquipmentBelongTo.PREVIEW);
        }
    }

    /// <summary>
    /// The first reward with wheelType 2 ends the scan and gives 8; otherwise the id of the last
    /// wheelType 1 reward is kept. For example, types [1(id 3), 1(id 5)] give 5, and [1(id 3), 2]
    /// give 8; with no match the result is 0.
    /// </summary>
    public int BigCircleLastSelect()
    {
        int returnValue = 0;
        for (int playIDIndex = 0; playIDIndex < rewardIDList.Count; playIDIndex++)
        {
            BigLuckWheelRef config = ConfigMng.Instance.GetBigLuckWheelRef(rewardIDList[playIDIndex]);
            if (config != null)
            {
                if (config.wheelType == 2)
                {
                    returnValue = 8;
                    break;
                }
                else if (config.wheelType == 1)
                {
                    returnValue = config.id;
                }
            }
        }
        return returnValue;
    }
    /// <summary>
    /// Returns the id of the last reward whose wheelType is 2, or 0 when there is none.
    /// </summary>
    public int SmallCircleLastSelect()
    {
        int returnValue = 0;
        for (int playIDIndex = 0; playIDIndex < rewardIDList.Count; playIDIndex++)
        {
            BigLuckWheelRef config = ConfigMng.Instance.GetBigLuckWheelRef(rewardIDList[playIDIndex]);
            if (config != null)
            {
                if (config.wheelType == 2)
                {
                    returnValue = config.id;
                }
            }
        }
        return returnValue;
    }
    /// <summary>
    /// Returns true as soon as a resolved reward has wheelType 2. A reward id with no config leaves
    /// the flag as it was, which is false, because a true value ends the loop.
    /// </summary>
    public bool IsCanStartSmallCricle()
    {
        bool _bool = false;
        for (int playIDIndex = 0; playIDIndex < rewardIDList.Count; playIDIndex++)
        {
            BigLuckWheelRef config = ConfigMng.Instance.GetBigLuckWheelRef(rewardIDList[playIDIndex]);
            if (config != null)
            {
                _bool = config.wheelType == 2;
            }
            if (_bool)
            {
                break;
            }
        }
        return _bool;
    }
    /// <summary>
    /// Resets the wheel state on Init; setting CurJackPotCount also fires its event.
    /// </summary>
    protected void ClearPlayCircleData()
    {
        rewardIDList.Clear();
        circleDic.Clear();
        CurJackPotCount = 0;
        playCheckRecordDic.Clear();
        playCheckRecordList.Clear();
        curPlayCircleRecordInfo = null;
        NewRewardIDList.Clear();
    }

    #endregion
    public PlayCircleInfo CurPlayCircleRecordInfo
    {
        get { return curPlayCircleRecordInfo; }
    }
    public void C2S_RecordPlayCircle()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)DramType.DRAM_REQ_GET_GAMBLE_RECORD });
    }
    /// <summary>
    /// The previous record state is cleared whether or not the message unpacks, so a failed cast
    /// leaves no record, and listeners are only told when data is present.
    /// </summary>
    public void S2C_GotRecordPlayCircle(Pt _info)
    {
        pt_ret_gamble_record_e12a data = _info as pt_ret_gamble_record_e12a;
           
        playCheckRecordDic.Clear();
        playCheckRecordList.Clear();
        curPlayCircleRecordInfo = null;
        if (data != null)
        {
            PlayCircleData info = new PlayCircleData(data);
            if (curPlayCircleRecordInfo == null)
            {
                curPlayCircleRecordInfo = new PlayCircleInfo(info);
            }
            else
            {
                curPlayCircleRecordInfo.Update(info);
            }   
            if (OnPlayCheckRecordEvent != null)
            {
                OnPlayCheckRecordEvent();
            }
        }
    }
    protected int turnCardId;//抽牌id;
    /// <summary>
    /// The getter works the value out again on each read and stores it in hereTime. For example,
    /// CurTime minus CreateTime of 100000 gives 504800; the result goes negative once the
    /// difference passes 604800.
    /// </summary>
    public int HereTime//剩余爆表时间
    {
        get 
        {
            hereTime = 604800 - (GameCenter.mainPlayerMng.CurTime - GameCenter.mainPlayerMng.MainPlayerInfo.CreateTime);
            return hereTime;
        }
    }

    protected int hereTime; //玩家剩余时间
    public System.Action<pt_ret_gamble_info_e124> LuckyCircleTimesOn;
    public System.Action<List<id_list>, int> TowerRewardOn;

    /// <summary>
    /// Stores the whole message as towerInfo, and its times value is kept as the base for the next
    /// C2S_AskTurnAround request.
    /// </summary>
    public void S2C_GetLuckyCircleTimes(Pt _pt)
    {
        towerInfo = _pt as pt_ret_gamble_info_e124;
        turnCardId = towerInfo.times;
        if (LuckyCircleTimesOn != null)
        {
            LuckyCircleTimesOn(towerInfo);
        }
    }

    /// <summary>
    /// This handler is registered for the same DRAM_RET_PRICE id as S2C_GetServerData, and it
    /// passes the ids and diamo on to TowerRewardOn.
    /// </summary>
    public void S2C_TowerReward(Pt _pt)
    {
        pt_ret_gamble_price_e125 _info = _pt as pt_ret_gamble_price_e125;
        if (TowerRewardOn != null)
        {
            TowerRewardOn(_info.ids, (int)_info.diamo);
        }
    }

    public void C2S_AskLuckyCicleTimes()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)DramType.DRAM_REQ_GAMBLE_INFO });
    }

    /// <summary>
    /// Asks for the draw after the last known one. For example, times 3 from the gamble info sends
    /// 4; before any gamble info reply arrives, 1 is sent.
    /// </summary>
    public void C2S_AskTurnAround()
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)DramType.DRAM_REQ_GAMBLE, data = (ulong)(turnCardId + 1) });
    }
}
