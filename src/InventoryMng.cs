/*
 * Keeps the client-side copy of the main player's items and answers UI and game questions about
 * it, such as bag capacity, item counts, better equipment and red-point state. Server packets
 * arrive through the S2C_ handlers that Init registers with MsgHander. Those handlers rebuild or
 * patch backPackDictionary and equipDictionary, then raise the public System.Action events that
 * views listen to. The C2S_ methods only build and send request packets, sometimes after a level,
 * bag-space or diamond check with a confirmation dialog; the resulting state comes back through
 * the handlers. CreateNew binds an instance to a MainPlayerMng, and on reuse it calls UnRegist
 * before Init so handlers and subscriptions are not doubled. Separate regions track gold-purchase
 * counts, the equipment star total, treasure boxes, the idle-experience flag and a PowerPotInfo
 * object.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

//角色背包类容：金钱、装备（武器，衣服等）、道具（任务道具、随机装备箱子等）
public class InventoryMng
{
    protected MainPlayerMng belongTo;
    protected MainPlayerInfo actorInfo;

    /// <summary>
    /// Keyed by InstanceID. It holds every item whose Postion is non-zero, and that includes worn
    /// items (Postion of 10000 or more). Counts of carried items therefore subtract
    /// equipDictionary.Count, and lookups here also find worn items.
    /// </summary>
    protected Dictionary<int, EquipmentInfo> backPackDictionary = new Dictionary<int, EquipmentInfo>();//背包物品字典
    /// <summary>
    /// Refilled by S2C_OnGotBoxItem and S2C_GetSynthesisItem, and handed to
    /// PlayGameStage.RandomBoxReward. Each handler clears it first, so it only ever holds the
    /// latest result.
    /// </summary>
    protected List<EquipmentInfo> boxGotItems = new List<EquipmentInfo>();
    protected bool isTidyDirty = false;
    public System.Action OnBackpackUpdate;//背包更新
    public System.Action<EquipmentInfo> OnBackpackAddItem;//背包添加物品
	public System.Action<EquipmentInfo> OnLvUseTreasure;//满足等级使用百宝盒
    public System.Action<EquipmentInfo> OnBackpackDelItem;//背包删除物品
    public System.Action OnBackpackUpdateItemProperty;//物品属性刷新
    public System.Action OnSynthesisSuccess; //合成成功的消息侦听
    public System.Action<EquipmentInfo> OnUpdateDetailItem;
    public System.Action<int> OnGetItemWithModelEvent;
    public System.Action OnBetterEquip;//有更好的装备

    protected List<ItemUI> tidyList;//整理物品列表
    protected EquipmentInfo curSelectEquip = null;//当前被选中的装备
    private BagFunType curBagType;
    public System.Action BagTypeChange;//背包功能切换
    public System.Action OnSelectRecycle;//选中回收
    public System.Action CleanRecycle;//清除回收待选列表

    /// <summary>
    /// Shared between C2S_UseItem, which sets it before sending, and S2C_OnGotBoxItem, which plays
    /// the reward display only when the value is non-zero and then resets it to None. A box result
    /// that arrives without a preceding C2S_UseItem uses whatever value was left behind.
    /// </summary>
    public GiftType gifttype = GiftType.EffctCommon;

    /// <summary>
    /// Written only by the full-snapshot and bag-upgrade handlers. It drives BagSumNum and the
    /// expansion cost formula.
    /// </summary>
    protected int baglv;//背包等级
    public System.Action GetRecast;//提取属性

    public enum TFBoxMsgAction
    {
        /// <summary>
        /// These values are sent as the action field of pt_action packets by the treasure-box
        /// request methods below.
        /// </summary>
        AskTFBoxInfo = 1246,//询问服务端要藏宝阁物品
        AskTFBoxReward = 1245,//询问服务端领取物品
        AskStartOpenBox = 1244,//询问服务端开启物品的方式
    }

    //装备字典相关
    protected Dictionary<EquipSlot, EquipmentInfo> equipDictionary = new Dictionary<EquipSlot, EquipmentInfo>();//身上装备
    /// <summary>
    /// Filled from outside this class. C2S_Recycle sends every entry it holds, using each entry's
    /// current stack count, and leaves the dictionary itself unchanged.
    /// </summary>
    public Dictionary<int, EquipmentInfo> recycleDictionary = new Dictionary<int, EquipmentInfo>();
    public List<EquipmentInfo> randomChestList = new List<EquipmentInfo>();//随机宝箱的随机道具集合
    public System.Action OnEquipUpdate;//身上装备更新
    public static System.Action<int> onAddEquipForTip;//添加装备
    public static System.Action<int> onDelEquipForTip;//删除装备
    public System.Action<EquipmentInfo> OnOpenUseConditionWnd;//当物品次数已经用完时请求打开使用条件界面

    //物品使用次数相关
    protected Dictionary<int, int> itemGroupUseTimes = new Dictionary<int, int>();//道具使用次数字典

    //提取属性相关
    protected List<int> recastList = new List<int>();//提取出的属性ID

    public System.Action<EquipmentInfo> OnSelectEquip;//选择某件装备
    public System.Action<EquipmentInfo> OnSelectItem;//选择某个非装备道具
    public System.Action OnQuickRecycle;//一键分解
                                        //熔炉改造
    #region PowerPot
    protected PowerPotInfo curPowerPotInfo = null;//当前熔炉信息
    #endregion
    #region BackPackRedPoint
    private int index = 0;
    public System.Action<EquipmentInfo> OnBackpackHaveRewardBox;
    public System.Action<EquipmentInfo> OnBackpackHaveBetterEquipment;
    #endregion

    /// <summary>
    /// 快速购买
    /// </summary>
    public System.Action QuickBuySuccesEvent;//快速购买的成功事件
    /// <summary>
    /// Init resets this to true through SetIsNeedTipWhenQuickBuy each time the manager is bound to
    /// a player.
    /// </summary>
    public bool isNeedTipWhenQuickBuy = true;//是否需要提示玩家快速购买的相关的信息
    public bool quickBuyreminder = true;//快速购买的提醒

    /// <summary>
    /// 购买金币
    /// </summary>
    protected int times = 0;
    public System.Action DiamondBuyGoldSuccessEvent;

    //星星系统
    protected int star = 0;
    public System.Action OnStarUpdate;

    /// <summary>
    /// 藏宝阁
    /// </summary>
    public List<TFBoxInfo> tfBoxInfoList = new List<TFBoxInfo>();
    /// <summary>
    /// Overwritten from royal_box_astrict on every S2C_GetTFBoxInfo message.
    /// </summary>
    protected SwitchLimit hasSwitchLimit = SwitchLimit.Limit;
    /// <summary>
    /// Overwritten from royal_box_time on every S2C_GetTFBoxInfo message.
    /// </summary>
    protected uint royalBoxTimeNum = 0;
    public System.Action GetTFBoxInfoEvent;
    public System.Action GetTFBoxSucces;

    #region CityExp
    /// <summary>
    /// Changed only through SetIsCityExp, which raises the start or end event to match the new
    /// value.
    /// </summary>
    protected bool isCityExp = false;//是否正在进行挂机
    public System.Action StartCityExpEvent;
    public System.Action EndCityExpEvent;

    public int CityExpOpenLevel
    {
        get
        {
            // Used when parameter 867 is missing from the config table. For example, with no entry
            // the opening level is 55; with an entry whose val is 60.0 it is 60.
            int val = 55;
            ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(867);
            if (paraRef != null)
            {
                val = (int)paraRef.val;
            }
            return val;
        }
    }
    public bool CityExpIsOpen
    {
        get
        {
            // Compares the live player level with CityExpOpenLevel, so the result changes as soon
            // as the level changes, with no caching.
            int curLv = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
            return curLv >= CityExpOpenLevel;
        }
    }
    public int CurUseMaxCount
    {
        get
        {
            int max = 5;
            // The remaining use count of item group 6, as worked out by SurplusUseTime; the value
            // 5 assigned above is always replaced.
            max = SurplusUseTime(6);
            return max;
        }
    }
    #endregion

    #region PowerPot
    public System.Action OpenPowerPotEvent;
    public System.Action UpPowerPotLevelEvent;
    #endregion
    public bool firstLoginJugeGiftCanUse = false;

    public InventoryMng()
    {

    }

    /// <summary>
    /// Returns null and logs an error when no owner is given. A new instance is not stored on
    /// _father here; the reuse branch only finds an instance that the caller has put into
    /// _father.inventoryMng.
    /// </summary>
    public static InventoryMng CreateNew(MainPlayerMng _father)
    {
        if (_father == null)
        {
            Debug.LogError("物品管理类必须从属于一个玩家");
            return null;
        }

        if (_father.inventoryMng == null)
        {
            InventoryMng infoInventoryMng = new InventoryMng();
            infoInventoryMng.belongTo = _father;
            infoInventoryMng.actorInfo = _father.MainPlayerInfo;
            infoInventoryMng.Init(_father);
            return infoInventoryMng;
        }
        else
        {
            // UnRegist must run before Init, because Init adds message handlers and event
            // subscriptions again, and calling it twice without this would fire each handler twice
            // per packet.
            _father.inventoryMng.UnRegist(_father);
            _father.inventoryMng.belongTo = _father;
            _father.inventoryMng.actorInfo = _father.MainPlayerInfo;
            _father.inventoryMng.Init(_father);

            return _father.inventoryMng;
        }
    }

    /// <summary>
    /// Registers every server message handler, hooks the player's base-value changes and the
    /// backpack update, then sends the initial queries for gold-purchase count, star total,
    /// treasure boxes and PowerPot data. Replies arrive later through the registered handlers.
    /// </summary>
    protected void Init(MainPlayerMng _father)
    {
        MsgHander.Regist(53568, S2C_OnGotExpandBagDate);
        MsgHander.Regist(53255, S2C_OnGotBackPackData);
        MsgHander.Regist(53256, S2C_OnGotChangePackData);
        MsgHander.Regist(53512, S2C_OnGotBoxItem);
        MsgHander.Regist(53527, S2C_OnGotRecast);
        MsgHander.Regist(53545, S2C_OnGotEquipDetail);
        MsgHander.Regist(53558, S2C_GetUsingItem);
        MsgHander.Regist(53571, S2C_GetSynthesisItem);
        MsgHander.Regist(53588, S2C_GetItemUseTimes);
        MsgHander.Regist(53600, S2C_QuickBuySucces);//服务端回应购买物品成功
        MsgHander.Regist(53603, S2C_DiamondBuyGoldSuccess);
        MsgHander.Regist(53604, S2C_GetEquipmentStar);
        MsgHander.Regist(53608, S2C_GetTFBoxInfo);
        MsgHander.Regist(53609, S2C_GetTFBoxSuccess);
        MsgHander.Regist(53638, S2C_GetPowerPotList);
        // Use counts are cleared here, so the values reported by SurplusUseTime fall back to the
        // full limit until S2C_GetItemUseTimes refills them.
        itemGroupUseTimes.Clear();

        SetIsNeedTipWhenQuickBuy(true);

        // ItemNumbChange is chained onto OnBackpackUpdate, so every backpack refresh also
        // recomputes the strengthen, star-up and inlay red points.
        _father.MainPlayerInfo.OnBaseUpdate += ActorBaseChange;
        OnBackpackUpdate += ItemNumbChange;
        // These requests only ask the server; nothing here waits for the answers.
        C2S_DiamondBuyGoldCount();
        C2S_EquipmentStar();
        C2S_AskTFBoxInfo();
        C2S_AskPowerPotServerData();
        InitCurPowerPotInfo(_father);
    }

    /// <summary>
    /// Mirrors Init: it removes the same handlers and the two event subscriptions, then drops
    /// treasure-box, selection and PowerPot state so the next Init starts fresh. It does not clear
    /// the backpack or equipment dictionaries.
    /// </summary>
    protected void UnRegist(MainPlayerMng _father)
    {
        MsgHander.UnRegist(53568, S2C_OnGotExpandBagDate);
        MsgHander.UnRegist(53255, S2C_OnGotBackPackData);
        MsgHander.UnRegist(53256, S2C_OnGotChangePackData);
        MsgHander.UnRegist(53512, S2C_OnGotBoxItem);
        MsgHander.UnRegist(53527, S2C_OnGotRecast);
        MsgHander.UnRegist(53545, S2C_OnGotEquipDetail);
        MsgHander.UnRegist(53558, S2C_GetUsingItem);
        MsgHander.UnRegist(53571, S2C_GetSynthesisItem);
        MsgHander.UnRegist(53588, S2C_GetItemUseTimes);
        MsgHander.UnRegist(53600, S2C_QuickBuySucces);
        MsgHander.UnRegist(53603, S2C_DiamondBuyGoldSuccess);
        MsgHander.UnRegist(53604, S2C_GetEquipmentStar);
        MsgHander.UnRegist(53608, S2C_GetTFBoxInfo);
        MsgHander.UnRegist(53609, S2C_GetTFBoxSuccess);
        MsgHander.UnRegist(53638, S2C_GetPowerPotList);

        _father.MainPlayerInfo.OnBaseUpdate -= ActorBaseChange;
        OnBackpackUpdate -= ItemNumbChange;
        tfBoxInfoList.Clear();
        curSelectEquip = null;
        curPowerPotInfo = null;
    }
    //背包
    #region Backpack
    /// <summary>
    /// 获得背包物品字典
    /// </summary>
    public Dictionary<int, EquipmentInfo> BackPackDictionary
    {
        get { return backPackDictionary; }
    }

    /// <summary>
    /// 设置当前选中装备
    /// </summary>
    public EquipmentInfo CurSelectEquip
    {
        get
        {
            // With nothing selected, it falls back to the worn item with the highest BaseGS, which
            // is null when nothing is worn. Otherwise the reference is swapped for the current
            // dictionary entry with the same InstanceID, so later server updates show through. An
            // item no longer in the backpack keeps its old reference.
            if (curSelectEquip == null)
            {
                curSelectEquip = GetGreatestEquip();
            }
            else if (backPackDictionary.ContainsKey(curSelectEquip.InstanceID))
            {
                curSelectEquip = backPackDictionary[curSelectEquip.InstanceID];
            }
            return curSelectEquip;
        }
        set
        {
            // Only this setter raises OnSelectEquip. Methods that assign curSelectEquip directly,
            // such as C2S_TakeOff and C2S_Recycle, clear the selection without notifying
            // listeners.
            curSelectEquip = value;

            //回调
            if (OnSelectEquip != null)
            {
                OnSelectEquip(curSelectEquip);
            }
        }
    }

    /// <summary>
    /// Returns null when no item with that InstanceID is held. Worn items are found too, because
    /// they stay in backPackDictionary.
    /// </summary>
    public EquipmentInfo GetEquipInfoByID(int ID)
    {
        if (backPackDictionary.ContainsKey(ID))
            return backPackDictionary[ID];
        return null;
    }

    /// <summary>
    /// 随机箱子里面的随机物品集合
    /// </summary>
    public List<EquipmentInfo> BoxGotItems
    {
        get { return boxGotItems; }
    }
    /// <summary> 装备列表属性 </summary>
    public Dictionary<EquipSlot, EquipmentInfo> EquipDictionary
    {
        get { return equipDictionary; }
    }

    /// <summary> 后期加入类型选择会用 </summary>
    public BagFunType CurBagFunType
    {
        get { return curBagType; }
        // Raises BagTypeChange on every assignment, even when the value is unchanged.
        set
        {
            curBagType = value;
            if (BagTypeChange != null)
                BagTypeChange();
        }
    }

    /// <summary>
    /// True when the number of carried items reaches or passes the capacity. For example, a
    /// capacity of 50 with 50 carried items reports full.
    /// </summary>
    public bool IsBagFull
    {
        get
        {
            // 背包总数量是否不大于已有的物品数量
            return BagSumNum <= BagItemNum;
        }
    }

    /// <summary>
    /// 背包总物品量
    /// </summary>
    public int BagSumNum
    {
        get
        {
            // Capacity grows linearly with the bag level. For example, with InitBagNum 40,
            // AddBagNum 5 and Baglv 2 the bag holds 2 * 5 + 40 = 50 items.
            return Baglv * AddBagNum + InitBagNum;
        }
    }

    /// <summary>
    /// 背包物品数量
    /// </summary>
    public int BagItemNum
    {
        get
        {
            // Worn items are also stored in backPackDictionary, so they are subtracted to count
            // only carried items. For example, 30 entries with 8 worn gives 22.
            return backPackDictionary.Count - equipDictionary.Count;
        }
    }

    /// <summary>
    /// 背包等级
    /// </summary>
    public int Baglv
    {
        get { return baglv; }
    }

    public List<int> RecastList
    {
        get { return recastList; }
    }
    #endregion

    #region PowerPot
    public PowerPotInfo CurPowerPotInfo
    {
        get { return curPowerPotInfo; }
    }

    /// <summary>
    /// Creates the PowerPotInfo only once. UnRegist sets it back to null, so each Init after an
    /// unbind creates a new one.
    /// </summary>
    protected void InitCurPowerPotInfo(MainPlayerMng _mng)
    {
        if (curPowerPotInfo == null)
        {
            curPowerPotInfo = new PowerPotInfo(_mng);
        }
    }
    #endregion

    #region BackPack
    /// <summary>
    /// Handles a full snapshot. It sets the bag level, replaces both dictionaries from the item
    /// list, then raises OnBackpackUpdate and OnBetterEquip. The events fire even when the packet
    /// cannot be cast, in which case the old contents are kept.
    /// </summary>
    protected void S2C_OnGotBackPackData(Pt _info)//打开背包返回信息
    {
        pt_item_info_d007 ptR = _info as pt_item_info_d007;
        if (ptR != null)
        {

            // The bag level is taken from the snapshot before the items, so listeners reading
            // BagSumNum see the new capacity.
            baglv = (int)ptR.bag_lev;

            int tempItemTiemp = ptR.item_list.Count;
            if (tempItemTiemp >= 0)
            {
                // Both dictionaries are cleared before rebuilding, so items missing from the
                // snapshot disappear from the client.
                backPackDictionary.Clear();
                equipDictionary.Clear();
                for (int index = 0; index < tempItemTiemp; index++)
                {
                    EquipmentInfo tempEquipInfo = new EquipmentInfo(ptR.item_list[index]);
                    // Items at position 0 are not kept. When an InstanceID repeats within one
                    // snapshot, the first copy wins.
                    if (!backPackDictionary.ContainsKey(tempEquipInfo.InstanceID) && tempEquipInfo.Postion != 0)
                    {
                        backPackDictionary[tempEquipInfo.InstanceID] = tempEquipInfo;
                    }
                    // A position of 10000 or more marks a worn item, which is also indexed by its
                    // slot. When two items report the same slot, the first one in the list is
                    // kept.
                    if (!equipDictionary.ContainsKey(tempEquipInfo.Slot) && tempEquipInfo.Postion >= 10000)
                    {
                        equipDictionary[tempEquipInfo.Slot] = tempEquipInfo;
                    }
                }
            }
        }

        // OnBackpackUpdate also runs ItemNumbChange through the subscription made in Init, which
        // refreshes the red points.
        if (OnBackpackUpdate != null)
            OnBackpackUpdate();

        if (OnBetterEquip != null)
            OnBetterEquip();
    }

    /// <summary>
    /// Applies a delta packet. Each changed item first triggers a gain notice, then is written into
    /// or removed from backPackDictionary, and then equipDictionary is patched by slot. Finally the
    /// same two update events as the full snapshot are raised once for the whole packet.
    /// </summary>
    protected void S2C_OnGotChangePackData(Pt _info)//更改背包信息返回
    {
        pt_item_chg_d008 ptR = _info as pt_item_chg_d008;
        if (ptR != null)
        {

            int tempItemTiemp = ptR.item_list.Count;
            if (tempItemTiemp >= 0)
            {
                for (int index = 0; index < tempItemTiemp; index++)
                {
                    EquipmentInfo tempEquipInfo = new EquipmentInfo(ptR.item_list[index]);

                    // This must run before the dictionary is updated, because AddGotEquipTip
                    // compares the incoming stack count with the stored one to find how many were
                    // gained.
                    AddGotEquipTip(tempEquipInfo);
                    if (tempEquipInfo.OldSort == 207)//挂机箱
                    {
                        GameCenter.messageMng.AddClientMsg(458);
                    }
                    // Position 0 means the item left the inventory, so it is removed by
                    // InstanceID. Any other position inserts or replaces the entry.
                    if (tempEquipInfo.Postion != 0)
                    {
                        backPackDictionary[tempEquipInfo.InstanceID] = tempEquipInfo;
                    }
                    else
                    {
                        backPackDictionary.Remove(tempEquipInfo.InstanceID);
                    }

                    // An item reported as worn replaces whatever the slot held before.
                    // OnEquipUpdate fires once per worn item in the packet.
                    if (tempEquipInfo.Postion >= 10000)//身上装备
                    {
                        equipDictionary[tempEquipInfo.Slot] = tempEquipInfo;

                        if (OnEquipUpdate != null)
                        {
                            OnEquipUpdate();
                        }
                    }
                    else if(equipDictionary.ContainsKey(tempEquipInfo.Slot) &&
                        equipDictionary[tempEquipInfo.Slot].InstanceID == tempEquipInfo.InstanceID && 
                        tempEquipInfo.Postion <= 10000)
                    {
                        // Reached when the slot's worn entry is this same instance and the new
                        // position is 10000 or less, which means it was taken off or removed.
                        equipDictionary.Remove(tempEquipInfo.Slot);

                        if (OnEquipUpdate != null)
                        {
                            OnEquipUpdate();
                        }
                    }
                    else if (OnBackpackAddItem != null)
                    {
                        // Every other change, including items removed from the bag that were not
                        // worn, is reported to OnBackpackAddItem.
                        OnBackpackAddItem(tempEquipInfo);
                    }
                    
                }
            }
        }

        if (OnBackpackUpdate != null)
            OnBackpackUpdate();

        if (OnBetterEquip != null)
            OnBetterEquip();
    }

    /// <summary>
    /// Updates only the bag level after an expansion and then raises OnBackpackUpdate, which lets
    /// the capacity shown by BagSumNum grow. The event fires even if the packet cannot be cast.
    /// </summary>
    protected void S2C_OnGotExpandBagDate(Pt _info)
    {
        pt_backpack_upgrade_d140 ptR = _info as pt_backpack_upgrade_d140;
        if (ptR != null)
        {
            baglv = ptR.backpack_lev;
        }
        if (OnBackpackUpdate != null)
            OnBackpackUpdate();
    }

    public void C2S_AskForBackPackData()
    {
        pt_action_d002 ptQ = new pt_action_d002();
        ptQ.action = 2;
        NetMsgMng.SendMsg(ptQ);
    }

    public void C2S_ArrangeBag()
    {
        pt_action_d002 ptR = new pt_action_d002();
        ptR.action = 1010;
        NetMsgMng.SendMsg(ptR);
    }

    /// <summary>
    /// Expansion is paid for either with item 1831 cards or with diamonds. Both paths only send
    /// action 1008 after the player confirms the dialog.
    /// </summary>
    public void C2S_ExpandBag()//扩充一次
    {
        //扩充卡的数量
        int expandNumber = GetNumberByType(1831);

        // The cost comes from the bag level and config parameters 14 and 13, and each card counts
        // as 10 of that cost. For example, Baglv 3, multiplier 25 and base 50 give 125, so 125 /
        // 10 = 12 cards are needed with integer division.
        int ConstantSheetValue = (int)(Baglv * ConfigMng.Instance.GetParaRef(14).val + ConfigMng.Instance.GetParaRef(13).val);//获得常量表扩充格子花费的配置1-数值,2-钻石
        // When there are enough cards, the dialog offers card expansion. Otherwise the shortfall
        // is priced in diamonds.
        if (expandNumber >= ConstantSheetValue / 10)
        {
            GameCenter.messageMng.AddClientMsg(266, new string[] { (ConstantSheetValue / 10 + "扩充卡").ToString(), AddBagNum.ToString() },
                delegate (object[] _args)
                {
                    pt_action_d002 ptQ = new pt_action_d002();
                    ptQ.action = 1008;
                    NetMsgMng.SendMsg(ptQ); //发送扩充背包容量
                }, delegate (object[] _args)
                {

                }); //扩充卡扩充背包
        }
        else
        {
            // Cards held still lower the diamond price. Continuing the example with 5 cards: 125 -
            // 50 = 75 diamonds, clamped to the range 0 to 125.
            int RemainCost = ConstantSheetValue - expandNumber * 10;
            RemainCost = Mathf.Clamp(RemainCost, 0, ConstantSheetValue);//剩余价钱
            // Balances are read before the dialog opens, so the check inside the confirm callback
            // uses the values from that moment, not those at confirmation.
            int diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
            int bandDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
            GameCenter.messageMng.AddClientMsg(267, new string[] { RemainCost.ToString(), AddBagNum.ToString() },
   delegate (object[] _args)
   {
       // Diamonds and bound diamonds are added together for the check. If the total is short, a
       // second dialog offers the recharge page, and BACKPACK is set as the window to return to.
       if (diamond + bandDiamond < RemainCost)
       {
           GameCenter.messageMng.AddClientMsg(137, delegate (object[] b)
           {
               InventoryUtility.SetNextWndType(GUIType.BACKPACK, SubGUIType.NONE);
               GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
           }, delegate (object[] d)
           {

           });//钻石不够时跳转到充值界面

           return;
       }
       else
       {
           pt_action_d002 ptQ = new pt_action_d002();
           ptQ.action = 1008;
           NetMsgMng.SendMsg(ptQ); //扩充背包容量
       }

   }, delegate (object[] _args)
   {

   }); //钻石扩充背包

        }
    }

    /// <summary>
    /// Same diamond expansion as the no-card branch of C2S_ExpandBag, but it ignores cards and
    /// charges the full formula value. A missing config entry is logged and counts as 0.
    /// </summary>
    public void C2S_ExpandBagForRandomChest()
    {
        float ConstantMultiPle = 0;
        float ConstantBase = 0;
        ParaConfigRef ParaRef0 = ConfigMng.Instance.GetParaRef(14);
        ParaConfigRef ParaRef1 = ConfigMng.Instance.GetParaRef(13);
        if (ParaRef0 != null)
        {
            ConstantMultiPle = ParaRef0.val;
        }
        else
        {
            Debug.LogError("常量表中找不到id为：" + 14 + " 的配置。");
        }
        if (ParaRef1 != null)
        {
            ConstantBase = ParaRef1.val;
        }
        else
        {
            Debug.LogError("常量表中找不到id为：" + 13 + " 的配置。");
        }

        // For example, Baglv 2, multiplier 25 and base 50 give a cost of 100. The fractional part
        // is dropped by the cast.
        int cost = (int)(Baglv * ConstantMultiPle + ConstantBase);//获得常量表扩充格子花费的配置1-数值,2-钻石

        int diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
        int bandDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
        GameCenter.messageMng.AddClientMsg(336, new string[] { cost.ToString(), AddBagNum.ToString() },
      delegate (object[] _args)
      {
          if (diamond + bandDiamond < cost)
          {
              GameCenter.messageMng.AddClientMsg(137, delegate (object[] b)
              {
                  InventoryUtility.SetNextWndType(GUIType.BACKPACK, SubGUIType.NONE);
                  GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
              }, delegate (object[] d)
              {

              });//钻石不够时跳转到充值界面

              return;
          }
          else
          {
              pt_action_d002 ptQ = new pt_action_d002();
              ptQ.action = 1008;
              NetMsgMng.SendMsg(ptQ); //扩充背包容量
          }

      }, delegate (object[] _args)
      {

      }); //钻石扩充背包
    }

    /// <summary>
    /// Selling an armor-family or family-0 item clears the shared selection through the property
    /// setter, so OnSelectEquip fires with null.
    /// </summary>
    public void C2S_SellItem(EquipmentInfo _info)//出售物品
    {
        if (_info.Family == EquipmentFamily.ARMOR || (int)_info.Family == 0)
        {
            GameCenter.inventoryMng.CurSelectEquip = null;
        }

        pt_action_two_int_d012 ptR = new pt_action_two_int_d012();
        ptR.action = 1007;
        ptR.data_One = (ulong)_info.InstanceID;
        // The whole stack is sold, since the count sent is the item's current StackCurCount.
        ptR.data_Two = (ulong)_info.StackCurCount;
        NetMsgMng.SendMsg(ptR);
    }

    /// <summary>
    /// The level check runs on the client only for the given item. _num is sent unchecked, and
    /// gifttype is left as it is.
    /// </summary>
    public void C2S_UseItems(EquipmentInfo _info, int _num)//使用物品(可以选择使用多个)
    {
        int mylevel = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
        if (mylevel < _info.UseReqLevel)
        {
            GameCenter.messageMng.AddClientMsg("需要玩家" + _info.UseReqLevel + "级使用", true);
            return;
        }

        pt_action_two_int_d012 ptR = new pt_action_two_int_d012();
        ptR.action = 1015;
        ptR.data_One = (ulong)_info.InstanceID;
        ptR.data_Two = (ulong)_num;
        NetMsgMng.SendMsg(ptR);
    }

    /// <summary>
    /// Same as C2S_UseItems with a count of 1, except that it also sets gifttype for the box-reward
    /// display that follows.
    /// </summary>
    public void C2S_UseItem(EquipmentInfo _info)//使用物品(默认使用1个)
    {
        //使用物品时判断等级是否满足
        int mylevel = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
        if (mylevel < _info.UseReqLevel)
        {
            GameCenter.messageMng.AddClientMsg("需要玩家" + _info.UseReqLevel + "级使用", true);
            return;
        }
        // A CurOpenShow of 0 maps to the GiftType with value 0, which S2C_OnGotBoxItem treats as
        // no display. Any other value maps to the GiftType with value 2.
        GameCenter.inventoryMng.gifttype = (GiftType)((int)_info.CurOpenShow == 0 ? 0 : 2);//根据物品配置决定显示特效
        pt_action_two_int_d012 ptR = new pt_action_two_int_d012();
        ptR.action = 1015;
        ptR.data_One = (ulong)_info.InstanceID;
        ptR.data_Two = 1;
        NetMsgMng.SendMsg(ptR);
    }

    public void C2S_CallBoss(int _id)//使用召唤道具召唤出boss
    {
        pt_action_int_d003 ptR = new pt_action_int_d003();
        ptR.action = 1237;
        ptR.data = (ulong)_id;
        NetMsgMng.SendMsg(ptR);
    }

    /// <summary>
    /// Returns true whenever the item is the 1831 card, even when too few cards are held and only a
    /// message is shown. For any other item it returns false and does nothing.
    /// </summary>
    public bool UseBagCardAddBag(EquipmentInfo _info)
    {
        bool ret = false;
        if (_info.EID == 1831)//扩充卡
        {
            ret = true;
            int expandNumber = GetNumberByType(1831);//扩充卡的数量
            // This matches the card count in C2S_ExpandBag, but here the division by 10 applies
            // after the cast. For example, a cost of 125 needs 12 cards.
            int ConstantSheetValue = (int)(Baglv * ConfigMng.Instance.GetParaRef(14).val + ConfigMng.Instance.GetParaRef(13).val) / 10;//获得常量表扩充格子花费的配置1-数值,2-钻石

            if (expandNumber >= ConstantSheetValue)
            {
                // Sends a use request for exactly the needed number of cards, built on a preview
                // EquipmentInfo for item 1831. The player's level is checked against that preview
                // item.
                C2S_UseItems(new EquipmentInfo(1831, 1, EquipmentBelongTo.PREVIEW), ConstantSheetValue);
            }
            else
            {
                //背包已全部满格
                GameCenter.messageMng.AddClientMsg(12, new string[] { _info.ItemName });
            }
        }

        return ret;
    }

    public void C2S_ReplaceItem(EquipmentInfo _info)//替换装备
    {
        pt_action_int_d003 ptR = new pt_action_int_d003();
        ptR.action = 1068;
        ptR.data = (ulong)_info.InstanceID;
        NetMsgMng.SendMsg(ptR);
    }

    /// <summary>
    /// Clearing the field directly skips OnSelectEquip. The next read of CurSelectEquip then falls
    /// back to the best worn item.
    /// </summary>
    public void C2S_TakeOff(int _id)//卸下装备
    {
        curSelectEquip = null;
        pt_action_int_d003 ptR = new pt_action_int_d003();
        ptR.action = 1016;
        ptR.data = (ulong)_id;
        NetMsgMng.SendMsg(ptR);
    }

    public void C2S_Streng(int _id)
    {
        pt_action_int_d003 ptR = new pt_action_int_d003();
        ptR.action = 1019;
        ptR.data = (ulong)_id;
        NetMsgMng.SendMsg(ptR);
    }

    //幻彩
    public void C2S_Break(int _id)
    {
        pt_action_int_d003 ptR = new pt_action_int_d003();
        ptR.action = 1024;
        ptR.data = (ulong)_id;
        NetMsgMng.SendMsg(ptR);
    }

    public void C2S_OnceStreng(int _id)
    {
        pt_action_int_d003 ptR = new pt_action_int_d003();
        ptR.action = 1023;
        ptR.data = (ulong)_id;
        NetMsgMng.SendMsg(ptR);
    }

    public void C2S_UpStar(int _id)
    {
        pt_action_int_d003 ptR = new pt_action_int_d003();
        ptR.action = 1020;
        ptR.data = (ulong)_id;
        NetMsgMng.SendMsg(ptR);
    }

    /// <summary>
    /// Sends every queued entry in one request. The selection is cleared without an event, and
    /// recycleDictionary keeps its contents.
    /// </summary>
    public void C2S_Recycle()
    {
        curSelectEquip = null;
        pt_req_item_recycle_d104 ptR = new pt_req_item_recycle_d104();
        ptR.recycle_list = new List<recycle_list>();
        foreach (EquipmentInfo info in recycleDictionary.Values)
        {
            recycle_list tempInfo = new recycle_list();
            tempInfo.item_id = (uint)info.InstanceID;
            tempInfo.item_num = (uint)info.StackCurCount;
            ptR.recycle_list.Add(tempInfo);
        }
        NetMsgMng.SendMsg(ptR);
    }

    public void C2S_AskRecast(int _id, List<uint> _list)
    {
        pt_item_recoin_d116 ptR = new pt_item_recoin_d116();
        ptR.item_id = _id;
        ptR.item_prop_list = _list;
        NetMsgMng.SendMsg(ptR);
    }

    public void C2S_SureRecast(int _id)
    {
        pt_action_int_d003 ptR = new pt_action_int_d003();
        ptR.action = 1051;
        ptR.data = (ulong)_id;
        NetMsgMng.SendMsg(ptR);
    }

    public void C2S_AskDetail(int _id)
    {
        pt_action_int_d003 ptR = new pt_action_int_d003();
        ptR.action = 1082;
        ptR.data = (ulong)_id;
        NetMsgMng.SendMsg(ptR);
    }

    public void C2S_DoSynthesis(int _id)
    {
        pt_action_int_d003 ptR = new pt_action_int_d003();
        ptR.action = 1098;
        ptR.data = (ulong)_id;
        NetMsgMng.SendMsg(ptR);
    }

    public void C2S_DoSynthesisOnce(int _id)
    {
        pt_action_int_d003 ptR = new pt_action_int_d003();
        ptR.action = 1200;
        ptR.data = (ulong)_id;
        NetMsgMng.SendMsg(ptR);
    }

    /// <summary>
    /// Replaces boxGotItems with preview items built from the ids and counts in the opened box's
    /// result.
    /// </summary>
    protected void S2C_OnGotBoxItem(Pt _info)
    {
        pt_open_box_get_item_d108 ptR = _info as pt_open_box_get_item_d108;
        boxGotItems.Clear();
        foreach (item_list info in ptR.item_list)
        {
            EquipmentInfo tempEquipInfo = new EquipmentInfo((int)info.item_id, (int)info.item_num, EquipmentBelongTo.PREVIEW);
            boxGotItems.Add(tempEquipInfo);
        }

        // The reward display only runs when gifttype is non-zero and the current stage is a
        // PlayGameStage. In either case gifttype is reset to None afterwards, so each flag set in
        // C2S_UseItem covers one result.
        if ((int)gifttype != 0)
        {
            PlayGameStage curStage = GameCenter.curGameStage as PlayGameStage;
            if (curStage != null)
            {
                curStage.RandomBoxReward(boxGotItems);
            }
        }
        gifttype = GiftType.None;
    }

    /// <summary>
    /// Replaces recastList with the property ids the server returned, then raises GetRecast.
    /// </summary>
    protected void S2C_OnGotRecast(Pt _info)
    {
        pt_item_recoin_return_d117 ptR = _info as pt_item_recoin_return_d117;
        recastList.Clear();
        foreach (uint id in ptR.item_prop_list)
        {
            recastList.Add((int)id);
        }

        if (GetRecast != null)
            GetRecast();
    }

    /// <summary>
    /// Detail items are built with the second constructor flag set and passed one by one to
    /// OnUpdateDetailItem. None of them are stored in the dictionaries.
    /// </summary>
    protected void S2C_OnGotEquipDetail(Pt _info)
    {
        pt_item_info_return_d129 ptR = _info as pt_item_info_return_d129;
        if (ptR != null)
        {
            for (int index = 0; index < ptR.item_list.Count; index++)
            {
                EquipmentInfo tempEquipInfo = new EquipmentInfo(ptR.item_list[index], true);
                if (OnUpdateDetailItem != null)
                {
                    OnUpdateDetailItem(tempEquipInfo);
                }
            }
        }
    }

    /// <summary>
    /// Opens the new-item window. When the random-chest window is the one open, it is passed as the
    /// second argument; otherwise NONE is passed. The item id then goes to OnGetItemWithModelEvent.
    /// </summary>
    protected void S2C_GetUsingItem(Pt _pt)
    {
        pt_item_model_d136 ptR = _pt as pt_item_model_d136;
        if (ptR != null)
        {
            if (GameCenter.uIMng.CurOpenType == GUIType.RANDCHEST)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NEWTHINGSGET, GUIType.RANDCHEST);
            }
            else
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NEWTHINGSGET, GUIType.NONE);
            }
            if (OnGetItemWithModelEvent != null)
            {
                OnGetItemWithModelEvent(ptR.item_id);
            }
        }
    }
    /// <summary>
    /// 接收到合成消息之后
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GetSynthesisItem(Pt _pt)
    {
        // Collects only the high-quality results of a synthesis and plays the reward display for
        // them. OnSynthesisSuccess fires whether or not any result qualified.
        pt_ptc_item_compound_succeed_d143 ptR = _pt as pt_ptc_item_compound_succeed_d143;
        if (ptR != null)
        {
            boxGotItems.Clear();
            for (int index = 0; index < ptR.get_success_list.Count; index++)
            {
                // Each success_data value is first turned into a preview item. Its SynthesisItemID
                // then gives the item whose quality is checked and which is shown.
                EquipmentInfo tempInfo = new EquipmentInfo((int)ptR.get_success_list[index].success_data, EquipmentBelongTo.PREVIEW);
                EquipmentInfo tempEquipInfo = new EquipmentInfo(tempInfo.SynthesisItemID, EquipmentBelongTo.PREVIEW);

                // Only results with Quality 4 or above are shown. For example, a synthesis that
                // yields quality 3 and quality 5 items adds only the quality 5 one.
                if (tempEquipInfo.Quality >= 4)
                {
                    boxGotItems.Add(tempEquipInfo);
                }
            }

            if (boxGotItems.Count > 0)
            {
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                PlayGameStage curStage = GameCenter.curGameStage as PlayGameStage;
                if (curStage != null)
                {
                    curStage.RandomBoxReward(boxGotItems);
                }
            }

            if (OnSynthesisSuccess != null)
            {
                OnSynthesisSuccess();
            }
        }
    }
    #endregion

    #region GetAndSetMessage
    /// <summary>
    /// 装备是否在背包中（未穿戴）
    /// </summary>
    public bool IsEquipInBag(EquipmentInfo info)
    {
        // Worn items are also in backPackDictionary, so the position check is what excludes them.
        // It reads the stored entry, not the Postion of the argument.
        if (backPackDictionary.ContainsKey(info.InstanceID) && backPackDictionary[info.InstanceID].Postion < 10000)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取当前榜首装备
    /// </summary>
    /// <returns></returns>
    public EquipmentInfo GetGreatestEquip()
    {
        // Scans only worn items and keeps the first one with the highest BaseGS. Ties keep the
        // earlier entry in dictionary order, and the result is null when nothing is worn.
        EquipmentInfo curTopEquipment = null;
        foreach (EquipmentInfo equipInfo in equipDictionary.Values)
        {
            if (curTopEquipment == null)
            {
                curTopEquipment = equipInfo;
            }
            else if (curTopEquipment.BaseGS < equipInfo.BaseGS)
            {
                curTopEquipment = equipInfo;
            }
        }

        return curTopEquipment;
    }

    //使用次数
    protected void S2C_GetItemUseTimes(Pt _pt)
    {
        // Each reported group overwrites its used count. Groups missing from the message keep
        // their previous value.
        pt_use_item_groupId_d154 ptR = _pt as pt_use_item_groupId_d154;
        if (ptR != null)
        {
            for (int i = 0; i < ptR.use_item_groupId.Count; i++)
            {
                itemGroupUseTimes[(int)ptR.use_item_groupId[i].group_id] = (int)ptR.use_item_groupId[i].group_id_time;
            }
        }
    }

    public void C2S_AskItemGroupUse()
    {
        pt_action_d002 ptR = new pt_action_d002();
        ptR.action = 1223;
        NetMsgMng.SendMsg(ptR);
    }
    #endregion

    /// <summary>
    /// 计算指定道具组的剩余使用次数
    /// </summary>
    public int SurplusUseTime(int group)
    {
        // The total is the configured limit, plus the VIP extra for group 1 only. The remaining
        // count is the total minus the used count, clamped to the range 0 to total. For example,
        // limit 3 plus VIP 2 with 4 used leaves 1, and with 7 used it gives -2, which is clamped
        // to 0.
        int vipLevel = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
        int vipExTime = 0;
        if (group == 1)
        {
            vipExTime = ConfigMng.Instance.GetVipRef(vipLevel).exTaskUseTimes;
        }
        int total = ConfigMng.Instance.GetUseLimitRef(group).limitTimes + vipExTime;
        int curTime = 0;
        if (itemGroupUseTimes.ContainsKey(group))
        {
            curTime = total - itemGroupUseTimes[group];
        }
        else
        {
            curTime = total;
        }
        return Mathf.Clamp(curTime, 0, total);
    }

    /// <summary>
    /// 计算背包中指定ID物品的总数
    /// </summary>
    public int GetNumberByType(int _type)//属于同一类型的物品的总数
    {
        // Adds up the stack counts of every entry with that EID, worn items included. It returns 0
        // when none match.
        int sum = 0;

        foreach (KeyValuePair<int, EquipmentInfo> pair in backPackDictionary)
        {
            if (pair.Value.EID == _type)
            {
                sum += pair.Value.StackCurCount;
            }
        }

        return sum;
    }

    public int GetNumberByID(int ID)
    {
        // An ID of 0, or one with no EquipmentRef, yields 0. Items with a serverResId are counted
        // from the player's resource values; all others are counted by summing backpack stacks.
        if (ID == 0)
        {
            return 0;
        }
        int num = 0;
        EquipmentRef equipRef = ConfigMng.Instance.GetEquipmentRef(ID);
        if (equipRef == null)
            return 0;
        if (equipRef.serverResId != 0)
        {
            num = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)equipRef.serverResId);
        }
        else
        {
            num = GetNumberByType(ID);
        }
        return num;
    }

    /// <summary>
    /// 套装数量
    /// </summary>
    /// <param name="suitList"></param>
    /// <returns></returns>
    public int SuitNumb(List<int> suitList)//身上穿有同一套装的数量
    {
        // Each worn slot counts at most once. The result is how many worn items have an EID in
        // suitList.
        int num = 0;
        foreach (EquipmentInfo info in equipDictionary.Values)//穿着装备中有符合该套装类型就累加
        {
            if (suitList.Contains(info.EID))
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// 推送消息
    /// </summary>
    /// <param name="info"></param>
    private void AddGotEquipTip(EquipmentInfo info)
    {
        // Builds a notice only for gains. A new InstanceID reports its whole stack, and a larger
        // stack reports the difference; decreases and equal counts send nothing.
        string[] mess = new string[2];
        mess[0] = string.Empty;
        mess[1] = string.Empty;
        int num = 0;

        if (!backPackDictionary.ContainsKey(info.InstanceID))
        {
            mess[0] = info.ItemStrColor + info.ItemName;
            mess[1] = info.StackCurCount.ToString();
            num = info.StackCurCount;
        }
        else if (backPackDictionary[info.InstanceID].StackCurCount < info.StackCurCount)
        {
            // For example, a stored count of 3 and an incoming count of 7 report 4.
            mess[0] = info.ItemStrColor + info.ItemName;
            mess[1] = (info.StackCurCount - backPackDictionary[info.InstanceID].StackCurCount).ToString();
            num = info.StackCurCount - backPackDictionary[info.InstanceID].StackCurCount;
        }

        if (mess[0] != string.Empty)
        {
            // The count text is parsed back to an int to build the preview item for the notice
            // message.
            EquipmentInfo tempInfo = new EquipmentInfo(info.EID, int.Parse(mess[1]), EquipmentBelongTo.PREVIEW);
            GameCenter.messageMng.AddClientMsg(tempInfo, 67);

            // The chat notice is skipped when there is no chat manager.
            if (GameCenter.chatMng != null)
            {
                EquipmentInfo texInfo = new EquipmentInfo(info.EID, info.InstanceID, num, EquipmentBelongTo.PREVIEW);
                if (texInfo != null)
                {
                    GameCenter.chatMng.SendEquipmentinfo(texInfo);
                }
            }
        }
    }

    /// <summary>
    /// 检测2个装备是否相同
    /// </summary>
    /// <param name="_info"></param>
    /// <returns></returns>
    public bool DifferentEquip(EquipmentInfo _info)
    {
        // Returns true only when _info is the exact instance worn in its slot, compared by
        // InstanceID.
        if (equipDictionary.ContainsKey(_info.Slot) && equipDictionary[_info.Slot].InstanceID == _info.InstanceID)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断背包是否满足指定的物品列表
    /// </summary>
    /// <param name="_items"></param>
    /// <returns></returns>
    public bool JugeBagIsEnough(List<EquipmentInfo> _itemList)//传进来是副本掉落的物品列表
    {
        // Each item with ServerResID 0 counts as one slot, whatever its stack size. Items with a
        // ServerResID take no slot. When the items do not fit, message 18 is shown.
        int count = 0;
        for (int i = 0; i < _itemList.Count; i++)
        {
            if (_itemList[i].ServerResID != 0)
            {
                continue;
            }

            count++;
        }
        int size = BagItemNum;
        int max = BagSumNum;
        // For example, 48 carried items, a capacity of 50 and 3 slot items give 51 > 50, so the
        // result is false.
        bool judge = size + count <= max;
        if (!judge)
            GameCenter.messageMng.AddClientMsg(18);
        return size + count <= max;
    }

    public bool JugeBagIsEnough(Dictionary<int, EquipmentInfo> _dic)//传进来是副本掉落的物品列表
    {
        // Same count as the list overload, but it shows no message when the items do not fit.
        int count = 0;
        foreach (EquipmentInfo info in _dic.Values)
        {
            if (info.ServerResID != 0)
            {
                continue;
            }

            count++;
        }
        int size = BagItemNum;
        int max = BagSumNum;

        return size + count <= max;
    }

    //传进来是副本掉落的物品列表 而且会提示背包已满
    public bool JugeBagIsEnoughAlongDic(Dictionary<int, EquipmentInfo> _dic)
    {
        // Same as the dictionary overload, with message 18 shown when the items do not fit.
        int count = 0;
        foreach (EquipmentInfo info in _dic.Values)
        {
            if (info.ServerResID != 0)
            {
                continue;
            }

            count++;
        }
        int size = BagItemNum;
        int max = BagSumNum;
        bool judge = size + count <= max;
        if (!judge)
            GameCenter.messageMng.AddClientMsg(18);
        return size + count <= max;
    }

    private void ActorBaseChange(ActorBaseTag _tag, int _value, bool _bool)
    {
        // A coin change refreshes the red points, and a level change looks for a box that has just
        // become usable. All other tags are ignored.
        switch (_tag)
        {
            case ActorBaseTag.Coin:
                CheckRedPoint();
                break;
            case ActorBaseTag.Level:
                LvOpenTreasure();
                break;
        }
    }

    private void LvOpenTreasure()
    {
        // Looks for a box item (OldSort 203) whose required level has been reached.
        foreach (EquipmentInfo _info in backPackDictionary.Values)
        {
            if (_info.OldSort == 203)
            {
                if (_info.UseReqLevel <= GameCenter.curMainPlayer.actorInfo.Level)
                {
                    if (OnLvUseTreasure != null)
                        OnLvUseTreasure(_info);

                    // The loop stops at the first qualifying box, so OnLvUseTreasure fires for at
                    // most one item per call.
                    break;
                }
            }
        }
    }

    //是否有宝箱
    public bool JugeIsHaveRewardBox()
    {
        // Returns true only when a qualifying box exists and OnBackpackHaveRewardBox has a
        // listener. With no listener the loop stops at the first box and returns false.
        foreach (EquipmentInfo _info in backPackDictionary.Values)
        {
            if (_info.OldSort == 203)
            {
                if (_info.UseReqLevel <= GameCenter.curMainPlayer.actorInfo.Level)
                {
                    if (OnBackpackHaveRewardBox != null)
                    {
                        OnBackpackHaveRewardBox(_info);
                        return true;
                    }
                    
                    break;
                }
            }
        }
        return false;
    }

    //有无比当前装备更好的装备
    public EquipmentInfo IsBetterInCurEquip(EquipmentInfo _info)
    {
        // Starts from _info and keeps the item with the highest BaseGS among same-slot items the
        // current profession can use. Worn items and _info itself take part, so _info is returned
        // when nothing in the dictionary is higher.
        EquipmentInfo ret = _info as EquipmentInfo;
        foreach (EquipmentInfo _equip in backPackDictionary.Values)
        {
            // The class check uses the live profession, so changing profession can change the
            // result.
            if (_info.Slot == _equip.Slot && InventoryUtility.CheckClass(_equip, GameCenter.mainPlayerMng.MainPlayerInfo.Prof))
            {
                if (ret == null)
                {
                    ret = _equip;
                }
                else if (ret.BaseGS < _equip.BaseGS)
                {
                    ret = _equip;
                }
            }
        }

        return ret;
    }
    //背包里有比当前装备更好的装备
    public bool IsHaveBeterEquipInBag()
    {
        // Goes through armor-family and family-0 items the profession can use. It stops at the
        // first slot that is empty, or that has a higher-GS candidate than the worn item, and
        // passes that item to OnBackpackHaveBetterEquipment.
        bool ret = false;
        EquipmentInfo _info = null;
        foreach (EquipmentInfo _equip in backPackDictionary.Values)
        {
            if (_equip.Family == EquipmentFamily.ARMOR || (int)_equip.Family == 0)
            {
                if (InventoryUtility.CheckClass(_equip, GameCenter.mainPlayerMng.MainPlayerInfo.Prof))
                {
                    if (EquipDictionary.ContainsKey(_equip.Slot))
                    {
                        // Skips items whose GS equals the worn item's GS, which includes the worn
                        // item itself, since it is also in backPackDictionary.
                        if (EquipDictionary[_equip.Slot].GS == _equip.GS)
                        {
                            continue;
                        }
                        // The candidate is chosen by BaseGS but accepted by GS. For example, if
                        // the best-BaseGS item has a lower GS than the worn one, no better item is
                        // reported for that slot.
                        _info = IsBetterInCurEquip(EquipDictionary[_equip.Slot]);
                        if (_info.GS > EquipDictionary[_equip.Slot].GS)
                        {
                            ret = true;
                            if (OnBackpackHaveBetterEquipment != null)
                                OnBackpackHaveBetterEquipment(_info);

                            break;
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        // An empty slot that a usable item fits counts as an improvement straight
                        // away.
                        ret = true;
                        if (OnBackpackHaveBetterEquipment != null)
                            OnBackpackHaveBetterEquipment(_equip);

                        break;
                    }
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// 快速购买 
    /// </summary>

    #region fastbuy
    //快速购买提醒
    public bool QuickBuyreminder
    {
        get { return quickBuyreminder; }
        set
        {
            quickBuyreminder = value;
        }
    }
    public void SetIsNeedTipWhenQuickBuy(bool _flag)
    {
        isNeedTipWhenQuickBuy = _flag;
    }
    /// <summary>
    /// 接收到服务端发购买成功的消息
    /// </summary>
    /// <param name="_pt">Pt.</param>
    protected void S2C_QuickBuySucces(Pt _pt)
    {
        if (QuickBuySuccesEvent != null)
        {
            QuickBuySuccesEvent();
        }
    }

    public void C2S_AskQuickBuy(List<EquipmentInfo> _infoList)
    {
        // An empty list sends nothing.
        if (_infoList.Count <= 0)
        {
            return;
        }
        int diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
        int bandDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;

        int allCost = 0;
        for (int i = 0; i < _infoList.Count; i++)
        {
            // The cost covers every list entry: unit QuickBuy price times stack count. For
            // example, 2 at 10 plus 3 at 5 costs 35.
            allCost += _infoList[i].QuickBuy * _infoList[i].StackCurCount;
        }
        //判断钻石是否足够支持快速购买
        if (allCost > diamond + bandDiamond)
        {
            // Here, unlike the expansion paths, no return window is set before switching to
            // recharge.
            GameCenter.messageMng.AddClientMsg(137, delegate (object[] _args)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
            }, delegate (object[] _args)
            {

            });
            return;
        }

        // The request carries only the first entry's EID and count, with quick_buy_id 0.
        pt_req_quick_buy_d15d ptQ = new pt_req_quick_buy_d15d();
        ptQ.quick_buy_id = (uint)(0);
        ptQ.quick_buy_item = (uint)(_infoList[0].EID);
        ptQ.quick_buy_num = (uint)(_infoList[0].StackCurCount);
        NetMsgMng.SendMsg(ptQ);
    }
    #endregion

    #region by_money

    /// <summary>
    /// 本日剩余的次数
    /// </summary>
    public int Times
    {
        get
        {
            // Returns the purchases left today: the VIP total minus this.times. The clamp's upper
            // bound equals the value itself, so only the floor at 0 takes effect. For example, a
            // total of 10 with 12 used gives 0.
            int vipLevel = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
            int totalTime = ConfigMng.Instance.GetVipRef(vipLevel).buyGoldTimes;

            int tempTime = totalTime - this.times;

            tempTime = Mathf.Clamp(tempTime, 0, totalTime - this.times);

            return tempTime;
        }
        protected set
        {
            // Stores the server's used count, not a remaining count, and always raises
            // DiamondBuyGoldSuccessEvent.
            this.times = value;
            if (this.DiamondBuyGoldSuccessEvent != null)
            {
                this.DiamondBuyGoldSuccessEvent();
            }
        }
    }

    /// <summary>
    /// 获取当前有效的购买金币的配置表序列号
    /// </summary>
    /// <returns></returns>
    public BuyGoldRef CurBuyGoldRef
    {
        get
        {
            // The next purchase uses config row this.times + 1, and null is returned once the VIP
            // total is used up. For example, 3 used out of 5 gives row 4, and 5 used gives null.
            int vipLevel = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
            int totalTime = ConfigMng.Instance.GetVipRef(vipLevel).buyGoldTimes;
            int curTime = this.times;
            if (curTime + 1 > totalTime)
            {
                return null;
            }
            return ConfigMng.Instance.GetBuyGoldRef(curTime + 1);
        }
    }

    /// <summary>
    /// 钻石直接购买金币
    /// </summary>
    public void C2S_DiamondBuyGold()
    {
        pt_action_d002 ptQ = new pt_action_d002();
        ptQ.action = 1233;
        NetMsgMng.SendMsg(ptQ);
    }

    /// <summary>
    /// 向服务端查询用平台币购买金币的次数
    /// </summary>
    protected void C2S_DiamondBuyGoldCount()
    {
        pt_action_d002 ptQ = new pt_action_d002();
        ptQ.action = 1234;
        NetMsgMng.SendMsg(ptQ);
    }

    protected void S2C_DiamondBuyGoldSuccess(Pt _pt)
    {
        pt_buy_coin_d163 ptR = _pt as pt_buy_coin_d163;
        // Overwrites the used count and raises DiamondBuyGoldSuccessEvent through the Times
        // setter.
        this.Times = (int)ptR.buy_coin_time;
    }

    #endregion

    #region 装备的星级系统
    /// <summary>
    /// 获取身上所有部位装备星级
    /// </summary>
    public int Star
    {
        get { return star; }
        protected set
        {
            // OnStarUpdate fires only when the value actually changes.
            if (star != value)
            {
                star = value;
                if (OnStarUpdate != null)
                {
                    OnStarUpdate();
                }
            }
        }
    }
    protected void C2S_EquipmentStar()
    {
        pt_action_d002 ptR = new pt_action_d002();
        ptR.action = 1235;
        NetMsgMng.SendMsg(ptR);
    }
    protected void S2C_GetEquipmentStar(Pt _pt)
    {
        pt_all_star_d164 ptR = _pt as pt_all_star_d164;
        Star = (int)ptR.star_num;
    }
    #endregion

    #region 藏宝阁
    public void C2S_AskTFBoxInfo()
    {
        pt_action_d002 ptR = new pt_action_d002();
        ptR.action = (int)TFBoxMsgAction.AskTFBoxInfo;
        NetMsgMng.SendMsg(ptR);
    }
    public void C2S_AskTFBoxReward(int _id)
    {
        // Claiming is blocked on the client when the bag is full, and message 18 is shown instead.
        if (IsBagFull)
        {
            GameCenter.messageMng.AddClientMsg(18);
            return;
        }
        pt_action_int_d003 ptR = new pt_action_int_d003();
        ptR.action = (int)TFBoxMsgAction.AskTFBoxReward;
        ptR.data = (ulong)_id;
        NetMsgMng.SendMsg(ptR);
    }
    public void C2S_AskStartOpenBox(int _type, int _id, int _fee)
    {
        // Only type 2 is checked against diamonds plus bound diamonds. _fee is used for that check
        // only; the packet sends the box id and type.
        if (_type == 2)
        {
            int diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
            int bandDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
            if (diamond + bandDiamond < _fee)
            {
                GameCenter.messageMng.AddClientMsg(137, delegate (object[] _args)
                {
                    InventoryUtility.SetNextWndType(GUIType.TFBOX, SubGUIType.NONE);
                    GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
                }, delegate (object[] _args)
                {

                });//钻石不够时跳转到充值界面
                return;
            }
        }
        pt_action_two_int_d012 ptR = new pt_action_two_int_d012();
        ptR.action = (int)TFBoxMsgAction.AskStartOpenBox;
        ptR.data_One = (ulong)_id;
        ptR.data_Two = (ulong)_type;
        NetMsgMng.SendMsg(ptR);
    }
    public SwitchLimit HasSwitchLimit
    {
        get { return this.hasSwitchLimit; }
        set { this.hasSwitchLimit = value; }
    }
    public uint RoyalBoxTimeNum
    {
        get { return this.royalBoxTimeNum; }
        set { this.royalBoxTimeNum = value; }
    }

    protected void S2C_GetTFBoxInfo(Pt _pt)
    {
        // Merges the server list into tfBoxInfoList by id: known boxes are updated in place and
        // new ones appended. Boxes missing from the message are kept, and removal happens only on
        // a successful claim.
        pt_royal_box_info_d168 ptR = _pt as pt_royal_box_info_d168;
        if (ptR == null)
        {
            Debug.LogError("pt_royal_box_info_d168拆包失败");
            return;
        }
        HasSwitchLimit = (SwitchLimit)ptR.royal_box_astrict;
        RoyalBoxTimeNum = ptR.royal_box_time;

        for (int index = 0; index < ptR.royal_box_list.Count; index++)
        {
            TFBoxServerData tempdata = new TFBoxServerData(ptR.royal_box_list[index]);
            TFBoxInfo info = tfBoxInfoList.Find(delegate (TFBoxInfo temp) { return temp.serverData.id == tempdata.id; });
            if (info != null)
            {
                info.UpdateData(tempdata);
            }
            else
            {
                tfBoxInfoList.Add(new TFBoxInfo(tempdata));
            }
        }

        if (GetTFBoxInfoEvent != null)
        {
            GetTFBoxInfoEvent();
        }
    }
    protected void S2C_GetTFBoxSuccess(Pt _pt)
    {
        pt_royal_box_succeed_d169 data = _pt as pt_royal_box_succeed_d169;

        if (data == null)
        {
            Debug.LogError("pt_royal_box_succeed_d169拆包失败");
            return;
        }

        // The box is matched by id. When none matches, no reward is shown, nothing is removed, and
        // GetTFBoxSucces still fires.
        TFBoxInfo info = tfBoxInfoList.Find(delegate (TFBoxInfo temp) { return (long)temp.serverData.id == data.royal_box_id; });
        List<EquipmentInfo> goods = new List<EquipmentInfo>();

        for (int index = 0; index < data.item_list.Count; index++)
        {
            EquipmentInfo tempInfo = new EquipmentInfo((int)data.item_list[index].item_id, (int)data.item_list[index].item_num, EquipmentBelongTo.PREVIEW);
            if (info != null && tempInfo != null)
            {
                goods.Add(tempInfo);
            }
        }
        if (info != null)
        {
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage curStage = GameCenter.curGameStage as PlayGameStage;
            if (curStage != null)
            {
                curStage.RandomBoxReward(goods);
            }
            // The claimed box is removed after its goods are handed to the reward display.
            tfBoxInfoList.Remove(info);
        }
        if (GetTFBoxSucces != null)
        {
            GetTFBoxSucces();
        }
    }
    protected int SortInfo(TFBoxInfo _e1, TFBoxInfo _e2)
    {
        // Orders boxes by ascending getTime and returns 0 on equal times, in the shape List.Sort's
        // Comparison delegate expects.
        if (_e1.serverData.getTime < _e2.serverData.getTime)
        {
            return -1;
        }
        if (_e1.serverData.getTime > _e2.serverData.getTime)
        {
            return 1;
        }
        return 0;
    }
    public void SetState(TFBoxInfo _info, TFBoxInfo.State _state)
    {
        // Matches by serverData.id, not by reference, so a copy of the box info updates the stored
        // entry. Unknown ids are ignored.
        TFBoxInfo tempInfo = null;
        tempInfo = tfBoxInfoList.Find(delegate (TFBoxInfo temp) { return temp.serverData.id == _info.serverData.id; });
        if (tempInfo != null)
        {
            tempInfo.CurState = _state;
        }
    }
    public bool IsHaveOtherProcessingBox()
    {
        bool ret = false;
        // A box in the state whose underlying value is 0 counts as in progress.
        for (int index = 0; index < tfBoxInfoList.Count; index++)
        {
            if ((int)tfBoxInfoList[index].CurState == 0)
            {
                return true;
            }
        }
        return ret;
    }
    public bool IsHaveOtherActionBox()
    {
        bool ret = false;
        for (int index = 0; index < tfBoxInfoList.Count; index++)
        {
            // Counts both the state with value 0 and the Open state.
            if ((int)tfBoxInfoList[index].CurState == 0 || tfBoxInfoList[index].CurState == TFBoxInfo.State.Open)
            {
                return true;
            }
        }
        return ret;
    }
    public TFBoxInfo GetCurProccingBox()
    {
        TFBoxInfo ret = null;
        // Returns the first box in the state with value 0, in list order, or null.
        for (int index = 0; index < tfBoxInfoList.Count; index++)
        {
            if ((int)tfBoxInfoList[index].CurState == 0)
            {
                return tfBoxInfoList[index];
            }
        }
        return ret;
    }
    #endregion

    #region CityExp

    /// <summary>
    /// 崛起奖励
    /// </summary>
    /// <returns></returns>
    public List<EquipmentInfo> CityExpInfoList()
    {
        // Collects backpack entries whose EID is one of the three listed here, with worn items
        // included in the scan.
        List<EquipmentInfo> ret = new List<EquipmentInfo>();
        foreach (EquipmentInfo info in backPackDictionary.Values)
        {

            if (info.EID == 70007 || info.EID == 70008 || info.EID == 70009)
            {
                ret.Add(info);
            }
        }
        return ret;
    }

    public bool IsCityExp
    {
        get { return isCityExp; }
    }
    public void SetIsCityExp(bool _isCityExp)
    {
        // Raises StartCityExpEvent or EndCityExpEvent on every call, even when the value does not
        // change.
        isCityExp = _isCityExp;
        if (isCityExp)
        {
            if (StartCityExpEvent != null)
            {
                StartCityExpEvent();
            }
        }
        else
        {
            if (EndCityExpEvent != null)
            {
                EndCityExpEvent();
            }
        }
    }
    public void C2S_AskStartCityExp(int _itemID)
    {
        pt_action_int_d003 ptQ = new pt_action_int_d003();
        ptQ.action = 1278;
        ptQ.data = (ulong)_itemID;
        NetMsgMng.SendMsg(ptQ);
        // The local flag is set right after sending, without waiting for a server reply.
        S2C_StartCityExp();
    }
    public void C2S_StopCityExp()
    {
        // Only notifies the server; isCityExp is left unchanged, and clearing it takes a
        // SetIsCityExp(false) call.
        Debug.Log("通知服务端中断主城挂机的操作");
        pt_action_d002 ptQ = new pt_action_d002();
        ptQ.action = 1279;
        NetMsgMng.SendMsg(ptQ);
    }

    protected void S2C_StartCityExp()
    {
        SetIsCityExp(true);
    }

    #endregion
    #region PowerPot
    public void C2S_OpenPowerPot(int _id)
    {
        pt_action_int_d003 ptQ = new pt_action_int_d003();
        ptQ.action = 1282;
        ptQ.data = (ulong)_id;
        NetMsgMng.SendMsg(ptQ);
    }
    public void C2S_UpPowerPotLevel(int _id)
    {
        pt_action_int_d003 ptQ = new pt_action_int_d003();
        ptQ.action = 1283;
        ptQ.data = (ulong)_id;
        NetMsgMng.SendMsg(ptQ);
    }
    public void C2S_AskPowerPotServerData()
    {
        pt_action_d002 ptQ = new pt_action_d002();
        ptQ.action = 1281;
        NetMsgMng.SendMsg(ptQ);
    }
    protected void S2C_GetPowerPotList(Pt _pt)
    {
        pt_strength_oven_info_d186 ptR = _pt as pt_strength_oven_info_d186;
        if (ptR != null)
        {
            // Both events fire on every list message, whether it follows an open or a level-up.
            if (CurPowerPotInfo != null)
            {
                CurPowerPotInfo.GetPowerPotListSerData(ptR);
                if (OpenPowerPotEvent != null)
                {
                    OpenPowerPotEvent();
                }
                if (UpPowerPotLevelEvent != null)
                {
                    UpPowerPotLevelEvent();
                }
            }
            else
            {
                Debug.LogError("CurPowerPotInfo == null");
            }
        }
        else
        {
            Debug.LogError("pt_strength_oven_info_d186拆箱失败");
        }
    }
    #endregion

    #region BackPackRedPoint
    private void ItemNumbChange()
    {
        CheckRedPoint();
    }
    private void CheckRedPoint()
    {
        // Only worn items are checked. The three red points are removed first and then added back
        // if any worn item qualifies, so a point disappears once nothing qualifies.
        List<EquipmentInfo> tEquipments = new List<EquipmentInfo>();
        foreach (EquipmentInfo tEquip in equipDictionary.Values)
        {
            tEquipments.Add(tEquip);
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Strenge);
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.StarUp);
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Inlay);

        for (int i = 0; i < tEquipments.Count; i++)
        {
            if (tEquipments[i].IsSatisfyStreng == true)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Strenge);
                break;
            }
        }

        for (int i = 0; i < tEquipments.Count; i++)
        {
            if (tEquipments[i].IsSatisfyStarUp == true)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.StarUp);
                break;
            }
        }

        for (int i = 0; i < tEquipments.Count; i++)
        {
            if (tEquipments[i].IsInlayCanUpdate == true)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Inlay);
                break;
            }
        }
    }

    public void SetFirstLoginJugeGiftCanUse(bool _flag)
    {
        // The treasure check runs before the flag is stored, so OnLvUseTreasure listeners still
        // see the previous value of firstLoginJugeGiftCanUse.
        LvOpenTreasure();
        firstLoginJugeGiftCanUse = _flag;
    }
    #endregion

    /// <summary>
    /// 背包初始数 不知道会不会改变
    /// </summary>
    public int InitBagNum
    {
        // Read from config parameter 2 on every access.
        get { return (int)ConfigMng.Instance.GetParaRef(2).val; }
    }
    /// <summary>
    /// 背包每次升级加的数
    /// </summary>
    public int AddBagNum
    {
        // Read from config parameter 3 on every access.
        get { return (int)ConfigMng.Instance.GetParaRef(3).val; }
    }

    public bool IsArm(EquipSlot _slot, int _instanceID)
    {
        bool _isArm = false;
        // Slot value 0 always gives false. Any other slot gives true when something is worn there.
        if ((int)_slot != 0)
            _isArm = equipDictionary.ContainsKey(_slot);
        return _isArm;
    }

    public bool IsInBag(int _instanceID)
    {
        bool _isInBag = false;
        // Worn items also count, since they stay in backPackDictionary.
        _isInBag = backPackDictionary.ContainsKey(_instanceID);
        return _isInBag;
    }
}
