/*
 * Drives the equipment reforge panel. It lists the selected equipment's nonzero random properties
 * and shows the reforge material count and the lock fee. It then sends a reforge request, shows
 * the power before and after the result, and lets the player keep or discard it. While bound,
 * HandEvent attaches RefreshAll, RefreshRecast and GetRecast to inventoryMng events; Start wires
 * the three buttons and the lock callback. listProp is shared state: RefreshRecast rebuilds it,
 * GetRecast writes the server's ids into it, and FightCompare and containerAfter read it. A
 * reforge click passes through JugeCostIsEnough, then ConfirRecast, which checks the lock fee
 * before C2S_AskRecast.
 */
using UnityEngine;
using System.Collections.Generic;

public class Recast : SubWnd {

    public UILabel recastName;              //重铸名称
    public UILabel recastCost;              //重铸费用
    public UILabel lockCost;                //锁定费用
    public UIButton recastBut;              //重铸按钮

    public UIButton okBut;          //保存按钮
    public UIButton cancelBut;      //取消按钮

    public GameObject getRecastObj;     //重铸成功后的按钮控件

    public GameObject show;           //判断是否可重铸的容器
    public GameObject cantshow;

    public UILabel fightBefore;         //重铸前的战斗力
    public UILabel fightAfter;          //重铸后的战斗力

    public PropUIContainer containerBefore;//重铸前的装备属性
    public PropUIContainer containerAfter;//重铸后的装备属性
   
    private EquipmentInfo curEquipment;//当前装备信息
    /// <summary>
    /// Holds one PropSinger per nonzero property slot, in slot order; GetRecast pairs entry i with
    /// RecastList[i], so this order must match the order the server's list uses.
    /// </summary>
    private List<PropSinger> listProp = new List<PropSinger>();

    #region 
    void Start()
    {
        if (recastBut != null)
        {
            UIEventListener.Get(recastBut.gameObject).onClick = DoRecast;
        }
        if (okBut != null)
        {
            UIEventListener.Get(okBut.gameObject).onClick = SureRecast;
        }
        if (cancelBut != null)
        {
            UIEventListener.Get(cancelBut.gameObject).onClick = CancelRecast; 
        }

        // Locking or unlocking a property changes the lock count, so the fee label is recomputed
        // through this callback.
        if (containerBefore != null)
            containerBefore.OnProtectEvent = RefreshCost;

    }

    /// <summary>
    /// The unbind branch must remove exactly the handlers the bind branch adds, or a later bind
    /// would attach them again and each event would run twice.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
       
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshAll;

            GameCenter.inventoryMng.OnSelectEquip += RefreshRecast;

            GameCenter.inventoryMng.GetRecast += GetRecast;

            // Draws the current selection right away instead of waiting for the first inventory
            // event.
            RefreshAll();
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshAll;

            GameCenter.inventoryMng.OnSelectEquip -= RefreshRecast;
       
            GameCenter.inventoryMng.GetRecast -= GetRecast;
        }
      
    }
    #endregion

    #region 第一页   
    /// <summary>
    /// 刷新全部
    /// </summary>
    void RefreshAll()
    {
        RefreshRecast(GameCenter.inventoryMng.CurSelectEquip);
        RefreshCost();
    }
    /// <summary>
    /// 刷新重铸的花费
    /// </summary>
    void RefreshCost()
    {
        if (lockCost != null)
        {
            int cost = 0;
            if (containerBefore != null)
            {
                // The lock fee depends only on how many properties are locked: 1, 2 and 3 read
                // config parameters 150, 151 and 152, and any other count, including 0, leaves
                // cost at 0. For example, two locks show parameter 151's val truncated to an int.
                switch (containerBefore.GetHadLockProp().Count)
                {                  
                    case 1: cost = ConfigMng.Instance.GetParaRef(150) != null ? (int)ConfigMng.Instance.GetParaRef(150).val : 0;break;
                    case 2: cost = ConfigMng.Instance.GetParaRef(151) != null ? (int)ConfigMng.Instance.GetParaRef(151).val : 0;break;
                    case 3: cost = ConfigMng.Instance.GetParaRef(152) != null ? (int)ConfigMng.Instance.GetParaRef(152).val : 0;break;
                }
              
            }
            // A zero fee hides the label instead of showing "0"; a missing config parameter also
            // gives 0 and hides it.
            if (cost == 0)
            {
                if (lockCost != null)
                {
                    lockCost.gameObject.SetActive(false);
                }
            }
            else
            {
                if (lockCost != null)
                {
                    lockCost.text = cost.ToString();
                    lockCost.gameObject.SetActive(true);
                }
            }
        }

        //基础花费 
        if (recastCost != null)
        {
            // baseCost is how many of item 7 one reforge needs (parameter 149), and weight is how
            // many the player holds, so holding 3 of 5 yields the red text "[FF0000]3[-]/5", while
            // holding 5 or more shows the held count in green.
            int baseCost = ConfigMng.Instance.GetParaRef(149) != null ? (int)ConfigMng.Instance.GetParaRef(149).val : 0;
            //玩家物品
            int weight = GameCenter.inventoryMng.GetNumberByType(7);
            string coststr;
            string recastNameStr = ConfigMng.Instance.GetEquipmentRef(7) != null ? ConfigMng.Instance.GetEquipmentRef(7).name : string.Empty;

            if (weight >= baseCost)
            {
                coststr = "[00FF00]";
            }
            else
            {
                coststr = "[FF0000]";
            }
            System.Text.StringBuilder multText = new System.Text.StringBuilder();
            if (recastName != null)
            {
                recastName.text = recastNameStr;
            }
            if (recastCost != null)
            {
                recastCost.text = coststr + weight + "[-]/" + baseCost;
            }
        }
       
    }

    /// <summary>
    /// 刷新重铸的界面
    /// </summary>
    /// <param name="curInfo"></param>
    /// 
    public void RefreshRecast(EquipmentInfo curInfo)
    {
        // The field is overwritten before the null check, so a null selection also leaves
        // curEquipment null for SureRecast and ConfirRecast.
        curEquipment = curInfo;
        if (curEquipment == null)
        {
            Debug.LogError("curEquipment = null");
            return;
        }
        listProp.Clear();
        // The star level's propRate, or 0 when the star has no config, is given to every
        // PropSinger built below.
        float starConst = ConfigMng.Instance.GetStarLevelRef( curEquipment.Star) != null?ConfigMng.Instance.GetStarLevelRef(curEquipment.Star).propRate : 0;

        // An id of 0 means an empty slot and is skipped, so listProp holds 0 to 4 entries whose
        // indices can differ from slot numbers; with only EquOne and EquThree set, they land at
        // indices 0 and 1.
        if (curEquipment.EquOne != 0)
        {
            PropSinger propSiger = new PropSinger( curEquipment.EquOne, starConst, 1, 0);
            listProp.Add(propSiger);

        }
        if (curEquipment.EquTwo != 0)
        {
            PropSinger propSiger = new PropSinger(curEquipment.EquTwo, starConst, 1, 0);
            listProp.Add(propSiger);
        }
        if (curEquipment.EquThree != 0)
        {
            PropSinger propSiger = new PropSinger(curEquipment.EquThree, starConst, 1, 0);
            listProp.Add(propSiger);
        }
        if (curEquipment.EquFour != 0)
        {
            PropSinger propSiger = new PropSinger(curEquipment.EquFour, starConst, 1, 0);
            listProp.Add(propSiger);
        }
       
        if (show != null)
        {
            // show and cantshow are kept opposite, so equipment with no random properties displays
            // the cantshow container.
            show.SetActive(listProp.Count > 0);
        }

        if (cantshow != null)
        {
            cantshow.SetActive(listProp.Count <= 0);

        }
        
        // Returns to the first page, which hides the keep/discard controls, so a new selection
        // drops any result still on screen.
        if (getRecastObj != null)
            getRecastObj.SetActive(false);

        if (recastBut != null)
            recastBut.gameObject.SetActive(true);

        if (containerBefore != null)
        {
            containerBefore.AddProperty(listProp);
        }


    }
    /// <summary>
    /// 点击重铸操作
    /// </summary>
    /// <param name="obj"></param>
    /// 
    void DoRecast(GameObject obj)
    {
        // Converts each locked entry from int to uint, the element type C2S_AskRecast takes.
        List<uint> list = new List<uint>();
        List<int> hadList = containerBefore.GetHadLockProp();
        for (int i = 0; i < hadList.Count; i++)
        {
            uint cur = (uint)hadList[i];
            list.Add(cur);
        }
        JugeCostIsEnough(list);
    }

    #endregion

    #region 第二页 对比战斗力
    /// <summary>
    /// 重铸协议成功后的回调操作
    /// </summary>
    void GetRecast()
    {
        // Runs when the server answers a reforge request; it swaps the reforge button for the
        // keep/discard controls.
        if (getRecastObj != null)
            getRecastObj.SetActive(true);

        if (recastBut != null)
            recastBut.gameObject.SetActive(false);

        // New ids are copied by position; if RecastList is shorter than listProp, the trailing
        // entries keep their previous ReID, and extra ids are ignored.
        for (int i = 0; i < listProp.Count; i++)
        {
            if (listProp[i] != null && i < GameCenter.inventoryMng.RecastList.Count)
            {
                listProp[i].ReID = GameCenter.inventoryMng.RecastList[i];
            }
        }

        // FightCompare and containerAfter both read the ReIDs set just above, so this call must
        // come after the copy loop.
        FightCompare(listProp);

        if (containerAfter != null)
        {
            containerAfter.AddProperty(listProp);//修改后
        }

    }

    /// <summary>
    /// 战斗力对比
    /// </summary>
    /// 
    void FightCompare(List<PropSinger> propList)
    {
        // fightSure is the equipment's current GS. fightWill adds, for each property, its config
        // gs times (1 + rate), truncated per entry, plus EquipGs; a gs of 100 with rate 0.2
        // contributes 120.
        int fightSure = 0;
        int fightWill = 0;

        if (curEquipment == null)
        {
            Debug.LogError("curEquipment=null");
            return;
        }

        fightSure = curEquipment.GS;

        for (int i = 0; i < propList.Count; i++)
        {
            RandPropRef curRef = ConfigMng.Instance.GetRandPropRef(propList[i].ReID);
            if (curRef != null)
            {
                fightWill += (int)(curRef.gs * propList[i].rate + curRef.gs);

            }
        }
        fightWill += curEquipment.EquipGs;
        string changeColor = string.Empty;
        // The new value gets one color tag when it is lower than the current GS and the other when
        // it is equal or higher; only the after label is tagged.
        if (fightWill < fightSure)
        {
            changeColor = "[C11C3BFF]";
        }
        else
        {
            changeColor = "[13FF00FF]";
        }

        if (fightBefore != null)           
        {
            fightBefore.text = fightSure.ToString();
        }
        if (fightAfter != null)
        {
            fightAfter.text = changeColor + fightWill.ToString();
        }
    }


    #endregion

    #region 重铸确认与取消
    /// <summary>
    /// 重铸确认与取消
    /// </summary>
    void SureRecast(GameObject obj)
    {
        // Keeping the result returns to the first page and sends the confirmation for the current
        // instance id.
        if (getRecastObj != null)
            getRecastObj.SetActive(false);

        if (recastBut != null)
            recastBut.gameObject.SetActive(true);
        GameCenter.inventoryMng.C2S_SureRecast(curEquipment.InstanceID);

    }

    void CancelRecast(GameObject obj)
    {
        if (getRecastObj != null)
            getRecastObj.SetActive(false);

        if (recastBut != null)
            recastBut.gameObject.SetActive(true);
        
        // Discarding sends nothing to the server; it rebuilds listProp from curEquipment, which
        // drops the ReIDs GetRecast wrote.
        RefreshRecast(curEquipment);
    }
    #endregion

    #region 判断金钱是否足够
    /// <summary>
    /// When the player holds fewer of item 7 than parameter 149 requires, it opens quick-buy for
    /// the difference, posts message 12 with the item name, and returns false. The purchase
    /// callback continues with the same lock list, so holding 3 of 5 offers 2. Otherwise it
    /// proceeds at once and returns true; DoRecast ignores the result.
    /// </summary>
    protected bool JugeCostIsEnough(List<uint> _list)
    {
        bool res = true;
        int baseCost = ConfigMng.Instance.GetParaRef(149) != null ? (int)ConfigMng.Instance.GetParaRef(149).val : 0;
        //玩家物品
        int weight = GameCenter.inventoryMng.GetNumberByType(7);
        if (weight < baseCost)
        {
            GameCenter.messageMng.OpenQuickBuyUI(new EquipmentInfo(7, (baseCost - weight), EquipmentBelongTo.PREVIEW), () =>
            {
                ConfirRecast(_list);
            });
            EquipmentRef equipRef = ConfigMng.Instance.GetEquipmentRef(7);
            if (equipRef != null)
            {
                GameCenter.messageMng.AddClientMsg(12, new string[] { equipRef.name });
            }
            res = false;
        }
        else
        {
            ConfirRecast(_list);
        }
        return res;
    }
    /// <summary>
    /// Uses the same count-to-parameter mapping as RefreshCost, so the shown fee and the checked
    /// fee stay equal only if both are changed together.
    /// </summary>
    protected int LockFee()
    {
        int lockFee = 0;
        switch (containerBefore.GetHadLockProp().Count)
        {
            case 1: lockFee = ConfigMng.Instance.GetParaRef(150) != null ? (int)ConfigMng.Instance.GetParaRef(150).val : 0; break;
            case 2: lockFee = ConfigMng.Instance.GetParaRef(151) != null ? (int)ConfigMng.Instance.GetParaRef(151).val : 0; break;
            case 3: lockFee = ConfigMng.Instance.GetParaRef(152) != null ? (int)ConfigMng.Instance.GetParaRef(152).val : 0; break;
        }
        return lockFee;
    }
    /// <summary>
    /// Compares the sum of the two diamond counts with the lock fee, so with no locks the fee is 0
    /// and the request is sent.
    /// </summary>
    protected void ConfirRecast(List<uint> _list)
    {
        int bindDiamond = (int)GameCenter.curMainPlayer.actorInfo.DiamondCount;
        int myDiamond = (int)GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
        int coinFee = LockFee();
        if (bindDiamond + myDiamond >= coinFee)
        {
          
            GameCenter.inventoryMng.C2S_AskRecast(curEquipment.InstanceID, _list);
        }
        else
        {
            // When diamonds are short, message 137's confirm callback sets the next window type
            // and switches to the recharge UI; its cancel callback does nothing.
            GameCenter.messageMng.AddClientMsg(137, (data) =>
            {
                //弹出充值界面
                InventoryUtility.SetNextWndType(GUIType.STRENG, SubGUIType.NONE);
                //切换充值界面
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
                return;

            }, (data) => { return; });
        }
    }
    #endregion
}
