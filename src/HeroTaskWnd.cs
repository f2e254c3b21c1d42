/*
 * Drives the hero dispatch window. It lists the tasks in heroExpeditionMng.HeroTaskDic, and
 * choosing one opens a panel with its rewards, an optional extra hero and up to three hero slots.
 * The player's own heroes and rented heroes are shown as heads sorted by fight value. Clicking a
 * head fills the lowest free slot in curSelectDic, and a one-key button fills the remaining slots
 * automatically. The confirm button sends the chosen heroes with the task ID, and the reset button
 * asks for new tasks if the player has enough diamonds. curTaskInfo and curSelectDic are the
 * shared state that the selection, slot, success-rate and submit methods all read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 英雄派遣任务窗口
/// </summary>
public class HeroTaskWnd : SubWnd
{
    public UIGrid taskfather;
    public GameObject refreshTaskObj;
    public UILabel leftTimesLab;
    public UILabel refreshCostLab;
    public UIButton resetBtn;
    /// <summary>
    /// There are three slot widgets. A task uses only its first NeedHeroNum of them.
    /// </summary>
    public HeroNeedItem[] needHeroItems = new HeroNeedItem[3];
    public GameObject closeCheck;
    public GameObject sureObj;
    public UIGrid headFather;
    public UILabel taskNameLab;
    public GameObject extraHeroObj;
    public GameObject noExtraHeroObj;
    public UISpriteEx extraHeroIcon;
    public UISlider starSlider;
    public UIGrid rewardFather;
    public GameObject extraRewardObj;
    public UIGrid extraFather;
    public UILabel extraExpLab;
    public UIButton onKeySet;
    public UIButton sureBtn;
    public UILabel sucessPercentLab;
    public GameObject sucessPercentObj;
    public UIScrollView scrollView;
    public GameObject noHeroRentObj;

    /// <summary>
    /// Task items are pooled by HeroTaskID and reused on every refresh instead of being rebuilt.
    /// </summary>
    protected Dictionary<int, HeroSingleTask> allTaskItems = new Dictionary<int, HeroSingleTask>();
    /// <summary>
    /// The player's own head items are keyed by hero ID.
    /// </summary>
    protected Dictionary<int, NewEntourageItem> myHeadItems = new Dictionary<int, NewEntourageItem>();
    /// <summary>
    /// Rented head items are keyed by their position in rentHeroList. RefreshHeadState finds that
    /// position again by matching both the hero ID and the owner ID.
    /// </summary>
    protected Dictionary<int, NewEntourageItem> rentHeadItems = new Dictionary<int, NewEntourageItem>();
    protected Dictionary<int, ItemUI> rewardItems = new Dictionary<int, ItemUI>();
    protected ItemUI extraItem;
    protected EquipmentInfo rewardEq;
    protected List<HeroExpeditionSingle> myHeroList = new List<HeroExpeditionSingle>();
    protected List<HeroExpeditionSingle> rentHeroList = new List<HeroExpeditionSingle>();
    protected HeroExpeditionInfo curTaskInfo;
    /// <summary>
    /// Maps slot index 0–2 to the hero placed there. SuccessCont reads it by index 0..Count-1, so
    /// it expects the filled slots to be the lowest ones.
    /// </summary>
    protected Dictionary<int, HeroExpeditionSingle> curSelectDic = new Dictionary<int, HeroExpeditionSingle>();

    protected List<HeroExpeditionSingle> onKeyList = new List<HeroExpeditionSingle>();

    protected List<st.net.NetBase.exped_entourage_list> curList = new List<st.net.NetBase.exped_entourage_list>();

    protected int baseCost;
    protected int growCost;
    protected int curCost;

    void Awake()
    {
        // Asks the server for hero data and tasks when the window is created. The answer arrives
        // later through OnGetHeroTaskEvent, which calls Refresh.
        GameCenter.heroExpeditionMng.C2S_AskHeroInfo();
        GameCenter.heroExpeditionMng.C2S_AskHeroTask(1);

        if (onKeySet != null)
        {
            UIEventListener.Get(onKeySet.gameObject).onClick = OnKeySet;
        }
        if (sureBtn != null)
        {
            UIEventListener.Get(sureBtn.gameObject).onClick = ClickSureBtn;
        }
        if (resetBtn != null)
        {
            UIEventListener.Get(resetBtn.gameObject).onClick = ClickReset;
        }
        if (closeCheck != null)
        {
            UIEventListener.Get(closeCheck).onClick = CloseCheck;
        }

        // Parameter 901 is the base reset cost and 902 is the increase for each earlier reset.
        // Either one stays 0 if its config entry is missing.
        ParaConfigRef tempRef = ConfigMng.Instance.GetParaRef(901);
        if (tempRef != null)
        {
            baseCost = (int)tempRef.val;
        }
        tempRef = ConfigMng.Instance.GetParaRef(902);
        if (tempRef != null)
        {
            growCost = (int)tempRef.val;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.heroExpeditionMng.OnGetHeroTaskEvent += Refresh;
        }
        else
        {
            GameCenter.heroExpeditionMng.OnGetHeroTaskEvent -= Refresh;
        }
    }

    protected void Refresh()
    {
        scrollView.ResetPosition();
        RefreshTaskList();
    }

    protected void RefreshTaskList()
    {
        FDictionary curList = GameCenter.heroExpeditionMng.HeroTaskDic;
        if (curList == null)
        {
            UnityEngine.Debug.LogError("英雄远征任务列表为空，小明") ;
            return;
        }

        // Any open selection panel is closed and its picks are dropped, because the task it
        // belonged to may be gone.
        sureObj.SetActive(false);
        curSelectDic.Clear();

        if (curList.Count == 0)//任务列表为0
        {
            if (refreshTaskObj != null)
            {
                refreshTaskObj.SetActive(true);
            }
            if (taskfather != null)
            {
                taskfather.gameObject.SetActive(false);
            }
            
        }
        else//任务列表大于0
        {
            if (refreshTaskObj != null)
            {
                refreshTaskObj.SetActive(false);
            }
            if (taskfather != null)
            {
                taskfather.gameObject.SetActive(true);
                // Every pooled item is hidden first, then only the tasks still in the dictionary
                // are shown again, so removed tasks disappear without being destroyed.
                foreach (int key in allTaskItems.Keys)
                {
                    allTaskItems[key].gameObject.SetActive(false);
                }
                foreach (HeroExpeditionInfo info in curList.Values)
                {
                    if (!allTaskItems.ContainsKey(info.HeroTaskID))
                    {
                        HeroSingleTask temp = HeroSingleTask.CreateNew(taskfather.transform);
                        temp.SetData(info, false, SelectSingleTask);
                        allTaskItems[info.HeroTaskID] = temp;
                    }
                    else
                    {
                        allTaskItems[info.HeroTaskID].SetData(info, false, SelectSingleTask);
                    }
                    allTaskItems[info.HeroTaskID].gameObject.SetActive(true);
                }

                taskfather.Reposition();
            }
        }

        if (leftTimesLab != null)
        {
            leftTimesLab.text = "[b]" + GameCenter.heroExpeditionMng.LeftTaskCount + "/10";
        }
        if (refreshCostLab != null)
        {
            // For example, with a base of 10, an increase of 5 and two earlier resets, the cost
            // shown is 10 + 2 × 5 = 20.
            curCost = baseCost+ GameCenter.heroExpeditionMng.RefreshTimes * growCost;
            refreshCostLab.text="[b]"+curCost;
        }
    }

    protected void SelectSingleTask(HeroExpeditionInfo _taskInfo)
    {
        // The head list is rebuilt first so that every head is selectable again before a new
        // task's slots are set up.
        ShowHeadList();
        curTaskInfo = _taskInfo;

        if (taskNameLab != null)
        {
            taskNameLab.text = "[b]" + _taskInfo.TaskName + "  LV." + _taskInfo.TaskLevel;
        }
        if (starSlider != null)
        {
            // The slider treats 6 stars as full, so a 3-star task fills it halfway.
            starSlider.value = (_taskInfo.TaskStar) / 6.0f;
        }

        if (rewardFather != null)
        {
            // Reward items are keyed 0..n-1 in the order they were created, so indexing by i up to
            // Count reaches each of them.
            for (int i = 0; i < rewardItems.Count; i++)
            {
                if (rewardItems[i] != null)
                {
                    rewardItems[i].gameObject.SetActive(false);
                }
            }

            for (int i = 0; i < _taskInfo.RewardList.Count; i++)
            {
                int itemID = _taskInfo.RewardList[i].itemId;
                int itemAmount = _taskInfo.RewardList[i].itemNum;
                rewardEq = new EquipmentInfo(itemID, itemAmount, EquipmentBelongTo.PREVIEW);

                if (!rewardItems.ContainsKey(i))
                {
                    ItemUI temp = ItemUI.CreatNew(rewardFather.transform, Vector3.zero, Vector3.one, true);
                    temp.FillInfo(rewardEq);
                    rewardItems[i] = temp;
                }
                else
                {
                    rewardItems[i].FillInfo(rewardEq);
                }

                rewardItems[i].gameObject.SetActive(true);

                rewardFather.Reposition();
            }
        }

        if (extraRewardObj != null)
        {
            extraRewardObj.SetActive(false);
        }

        if (extraHeroObj != null)
        {
            // An empty head icon means the task has no extra hero. The icon stays grayed until
            // that hero is put into a slot, which calls RefreshExtra(true).
            if (_taskInfo.ExHeroHeadIcon == string.Empty)
            {
                extraHeroObj.SetActive(false);
                noExtraHeroObj.SetActive(true);
            }
            else
            {
                extraHeroObj.SetActive(true);
                noExtraHeroObj.SetActive(false);

                if (extraHeroIcon != null)
                {
                    extraHeroIcon.spriteName = _taskInfo.ExHeroHeadIcon;
                    extraHeroIcon.IsGray = UISpriteEx.ColorGray.Gray;
                }
                //额外奖励
                if (extraFather != null)
                {
                    rewardEq = new EquipmentInfo(_taskInfo.extraRewardID, EquipmentBelongTo.PREVIEW);
                    if (extraItem == null)
                    {
                        extraItem = ItemUI.CreatNew(extraFather.transform, Vector3.zero, Vector3.one, true);
                    }
                    extraItem.FillInfo(rewardEq);
                }
            }
        }

        if (extraExpLab != null)
        {
            extraExpLab.text = "[b]0%";
        }

        // All three slots are hidden, then the first NeedHeroNum are shown empty. For a 2-hero
        // task, slots 0 and 1 are shown and slot 2 stays hidden.
        for (int i = 0; i < needHeroItems.Length; i++)
        {
            if (needHeroItems[i] != null)
            {
                needHeroItems[i].gameObject.SetActive(false);
            }

            if (i < curTaskInfo.NeedHeroNum)
            {
                if (needHeroItems[i] != null)
                {
                    needHeroItems[i].gameObject.SetActive(true);
                    needHeroItems[i].SetData(null, RefreshNeedHero);
                }
            }
        }

        if (onKeySet != null)
        {
            onKeySet.isEnabled = true;
        }
        if (sureBtn != null)
        {
            sureBtn.isEnabled = false;
        }

        if (sucessPercentObj != null)
        {
            sucessPercentObj.gameObject.SetActive(false);
        }

        sureObj.SetActive(true);
    }

    /// <summary>
    /// Called by a slot when its hero is removed. It makes the head selectable again, frees the
    /// slot, and re-checks the bonus label, the extra reward, the buttons and the success rate for
    /// the smaller selection.
    /// </summary>
    protected void RefreshNeedHero(HeroExpeditionSingle _data, int _position)
    {
        bool hasOther = false;

        if (_data != null)
        {
            RefreshHeadState(_data, true);
            if (curSelectDic.ContainsKey(_position))
            {
                curSelectDic.Remove(_position);
            }

            // The 50% bonus label stays only while at least one remaining hero belongs to another
            // player. Otherwise it goes back to 0%.
            foreach(KeyValuePair<int,HeroExpeditionSingle> curPair in curSelectDic)
            {
                if (curPair.Value.ownerID != GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
                {
                    hasOther = true;
                }
            }

            if (!hasOther && extraExpLab != null)
            {
                extraExpLab.text = "[b]0%";
            }

            needHeroItems[_position].SetData(null, RefreshNeedHero);
            
            if (_data.heroID == curTaskInfo.ExHeroID)
            {
                RefreshExtra(false);
            }

            if (onKeySet != null)
            {
                onKeySet.isEnabled = true;
            }
            if (sureBtn != null)
            {
                // Removing a hero always leaves the selection short, so this disables confirm
                // whenever the selection was full before.
                sureBtn.isEnabled = curSelectDic.Count >= curTaskInfo.NeedHeroNum;
            }

            if (sucessPercentObj != null)
            {
                sucessPercentObj.gameObject.SetActive(false);
            }
        }
    }

    protected void ShowHeadList()
    {
        myHeroList.Clear();
        rentHeroList.Clear();
        
        List<st.net.NetBase.rent_entourage_list> tempList = GameCenter.heroExpeditionMng.RenHeroList;
        ulong tempUid = 0;
        if (GameCenter.mainPlayerMng.MainPlayerInfo != null)
        {
            tempUid = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
        }

        for (int i = 0; i < tempList.Count; i++)
        {
            st.net.NetBase.rent_entourage_list curEn = tempList[i];
            // Rented entries come from the network list. Those whose owner_uid matches the main
            // player go to myHeroList, all others go to rentHeroList. If there is no main player
            // info, the ID used is 0.
            HeroExpeditionSingle tempHe = new HeroExpeditionSingle((int)curEn.entype, (int)curEn.lev, curEn.owner_uid, (int)curEn.fighting,(int)curEn.star);
            if (tempList[i].owner_uid == tempUid)
            {
                myHeroList.Add(tempHe);
            }
            else
            {
                rentHeroList.Add(tempHe);
            }
        }
        if (myHeroList.Count == 0 && rentHeroList.Count == 0)
        {
            noHeroRentObj.SetActive(true);
        }
        else
        {
            noHeroRentObj.SetActive(false);
            // Both lists are sorted by fight value, highest first. OnKeySet depends on this order
            // to choose the strongest heroes.
            myHeroList.Sort(HeroFightComparer.Instance);
            rentHeroList.Sort(HeroFightComparer.Instance);
        }

        foreach (int key in myHeadItems.Keys)
        {
            myHeadItems[key].gameObject.SetActive(false);
        }

        foreach (int key in rentHeadItems.Keys)
        {
            rentHeadItems[key].gameObject.SetActive(false);
        }

        // Hidden pooled heads then take up no space in the grid.
        headFather.hideInactive = true;

        for (int i = 0; i < myHeroList.Count; i++)
        {
            if (!myHeadItems.ContainsKey(myHeroList[i].heroID))
            {
                NewEntourageItem tempItem = NewEntourageItem.CreateNew(headFather.transform);
                tempItem.SetHeroExData(myHeroList[i], true, ClickHead);

                myHeadItems[myHeroList[i].heroID] = tempItem;
            }
            else
            {
                myHeadItems[myHeroList[i].heroID].SetHeroExData(myHeroList[i], true, ClickHead);
            }
            myHeadItems[myHeroList[i].heroID].gameObject.SetActive(true);
        }

        for (int i = 0; i < rentHeroList.Count; i++)
        {
            if (!rentHeadItems.ContainsKey(i))
            {
                NewEntourageItem tempItem = NewEntourageItem.CreateNew(headFather.transform);
                tempItem.SetHeroExData(rentHeroList[i], true, ClickHead);

                rentHeadItems[i] = tempItem;
            }
            else
            {
                rentHeadItems[i].SetHeroExData(rentHeroList[i], true, ClickHead);
            }
            rentHeadItems[i].gameObject.SetActive(true);
        }

        // The grid is laid out 0.1 seconds later through Invoke instead of right away.
        Invoke("RePositionHead", 0.1f);
    }

    protected void RePositionHead()
    {
        headFather.Reposition();
    }

    //点击头像
    protected void ClickHead(HeroExpeditionSingle _data)
    {
        //判断英雄的数量
        if (curSelectDic == null || curSelectDic.Count < curTaskInfo.NeedHeroNum)
        {
            bool hasExtra = false;
            
            if (_data.heroID == curTaskInfo.ExHeroID)
            {
                RefreshExtra(true);
            }
            if (_data.ownerID != GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
            {
                // Picking any hero owned by another player sets the bonus label to 50%.
                extraExpLab.text = "[b]50%";
            }

            // The hero goes into the lowest free slot, so after slot 1 is freed the next pick
            // fills slot 1 before slot 2.
            for (int i = 0; i < 3; i++)
            {
                if (!curSelectDic.ContainsKey(i))
                {
                    curSelectDic.Add(i, _data);
                    break;
                }
            }

            RefreshHeadState(_data, false);
            if (sureBtn != null)
            {
                sureBtn.isEnabled = curSelectDic.Count >= curTaskInfo.NeedHeroNum;
            }

            // All filled slots are rebound, and the loop checks whether the task's extra hero is
            // among them.
            foreach (int i in curSelectDic.Keys)
            {
                needHeroItems[i].SetData(curSelectDic[i], RefreshNeedHero);
                if (curSelectDic[i].heroID == curTaskInfo.ExHeroID)
                {
                    hasExtra = true;
                }
            }

            // The success rate is only computed and shown once every needed slot is filled and the
            // extra hero is one of them. In every other case it stays hidden.
            if (curSelectDic.Count == curTaskInfo.NeedHeroNum)
            {
                if (onKeySet != null)
                {
                    onKeySet.isEnabled = false;
                }

                if (hasExtra)
                {
                    SuccessCont();
                }
            }
            else
            {
                if (onKeySet != null)
                {
                    onKeySet.isEnabled = true;
                }

                if (sucessPercentObj != null)
                {
                    sucessPercentObj.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(409);
        }
    }

    //刷头像状态
    protected void RefreshHeadState(HeroExpeditionSingle _data,bool _state)
    {
        if (_data.ownerID == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
        {
            // Own heroes are found by hero ID. Rented ones are found by position, matching both
            // the hero ID and the owner ID.
            myHeadItems[_data.heroID].SetHeroExData(_data, _state, ClickHead);
        }
        else
        {
            rentHeadItems[rentHeroList.FindIndex((item) => { return item.heroID == _data.heroID && item.ownerID == _data.ownerID; })].SetHeroExData(_data, _state, ClickHead);
        }
    }

    //计算当前任务成功率
    protected void SuccessCont()
    {
        int totalStarStandard = 0;
        int avgLevelStandard = 0;
        float curPercent = 0;

        // This sums stars and levels over slots 0..Count-1.
        for (int i = 0; i < curSelectDic.Count; i++)
        {
            totalStarStandard += curSelectDic[i].starNum;
            avgLevelStandard += curSelectDic[i].heroLevel;
        }

        // The rate is the base percent, plus the star percent scaled by total stars against
        // TaskStar × NeedHeroNum, plus the level percent scaled by the average hero level against
        // TaskLevel. For example, NumPercent 0.2, StarPercent 0.4, LevelPercent 0.4, a 3-star
        // level-10 task needing 2 heroes, and heroes with 3+3 stars and levels 10+10 give 0.2 +
        // 0.4·6/6 + 0.4·10/10 = 1.0, which shows as 100%.
        curPercent = curTaskInfo.NumPercent + curTaskInfo.StarPercent * totalStarStandard / (curTaskInfo.TaskStar * curTaskInfo.NeedHeroNum) +
            curTaskInfo.LevelPercent * (avgLevelStandard / curTaskInfo.NeedHeroNum) / curTaskInfo.TaskLevel;

        if (sucessPercentLab != null)
        {
            // Values above 100% are shown as 100.
            int temp=((int)(curPercent * 100)) > 100 ? 100 : (int)(curPercent * 100);
            sucessPercentLab.text = "[b]" + temp + "%";
        }
        if (sucessPercentObj != null)
        {
            sucessPercentObj.gameObject.SetActive(true);
        }
    }

    //刷新额外奖励
    protected void RefreshExtra(bool _state)
    {
        // True lights up the extra hero icon and shows its reward. False grays the icon and hides
        // the reward.
        if (_state)
        {
            extraHeroIcon.IsGray = UISpriteEx.ColorGray.normal;
            extraRewardObj.SetActive(true);
        }
        else
        {
            extraHeroIcon.IsGray = UISpriteEx.ColorGray.Gray;
            extraRewardObj.SetActive(false);
        }
    }

    //点击开始任务按钮
    protected void ClickSureBtn(GameObject go)
    {
        curList.Clear();
        
        st.net.NetBase.exped_entourage_list temp=null;
        // The request lists the heroes in slot order, each with its hero ID and owner ID.
        for (int i = 0; i < 3; i++)
        {
            if (curSelectDic.ContainsKey(i))
            {
                temp = new st.net.NetBase.exped_entourage_list();
                temp.entype = (uint)curSelectDic[i].heroID;
                temp.owner_uid = (curSelectDic[i].ownerID);
                curList.Add(temp);
            }
        }
        if (curList != null)
        {
            // Nothing is sent when no tasks remain for the player. Client message 382 is shown
            // instead.
            if (GameCenter.heroExpeditionMng.LeftTaskCount > 0)
            {
                GameCenter.heroExpeditionMng.C2S_AskExpedition(curList, curTaskInfo.HeroTaskID);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(382);
            }
        }
    }

    //一键设置
    protected void OnKeySet(GameObject go)
    {
        if (curSelectDic.Count < curTaskInfo.NeedHeroNum)
        {
            onKeyList.Clear();
            int tempCount = 0;
            // The pool is the player's own heroes followed by rented ones, each list already
            // sorted by fight value. Heroes already in slots are removed from it.
            onKeyList.AddRange(myHeroList);
            onKeyList.AddRange(rentHeroList);

            for (int i = 0; i < 3; i++)
            {
                if (curSelectDic.ContainsKey(i))
                {
                    onKeyList.Remove(curSelectDic[i]);
                }
            }
            

            int tempMaxCount = onKeyList.Count;
            for (int i = 0; i < 3; i++)
            {
                // The loop stops at NeedHeroNum slots or at the pool size, whichever is smaller.
                if (i >= curTaskInfo.NeedHeroNum || i >= tempMaxCount)
                {
                    break;
                }
                if (!curSelectDic.ContainsKey(i))
                {
                    // The task's extra hero is placed first if it is in the pool. It is then
                    // removed, so later free slots take pool entries in order through tempCount.
                    // ClickHead does the actual slot filling and button updates.
                    HeroExpeditionSingle tempHE = onKeyList.Find((item) => { return item.heroID == curTaskInfo.ExHeroID; });
                    if (tempHE != null)
                    {
                        ClickHead(tempHE);
                        onKeyList.Remove(tempHE);
                    }
                    else
                    {
                        ClickHead(onKeyList[tempCount]);
                        tempCount++;
                    }
                }
            }
        }
    }

    //重置
    protected void ClickReset(GameObject go)
    {
        // The reset cost may be paid from normal and bound diamonds together. If it cannot be
        // paid, client message 12 is shown instead of sending the request.
        if (curCost > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount)
        {
            GameCenter.messageMng.AddClientMsg(12, 5, true);
        }
        else
        {
            GameCenter.heroExpeditionMng.C2S_AskReset();
        }
    }

    //关闭检查
    protected void CloseCheck(GameObject go)
    {
        if (sureObj != null)
        {
            // Only the selection is dropped here. Head and slot states are rebuilt the next time a
            // task is selected.
            curSelectDic.Clear();
            sureObj.SetActive(false);
        }
    }

    //通过战斗力排序
    public class HeroFightComparer : IComparer<HeroExpeditionSingle>
    {
        /// <summary>
        /// One shared instance, created on first use.
        /// </summary>
        private static HeroFightComparer instance;

        private HeroFightComparer() { }
        public static HeroFightComparer Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new HeroFightComparer();
                }
                return instance;
            }
        }

        public int Compare(HeroExpeditionSingle _x, HeroExpeditionSingle _y)
        {
            if (_x == null || _y == null)
            {
                Debug.LogError("排序失败");
                return 0;
            }
            if (_x != null && _y != null)
            {
                // Comparing y to x sorts by fight value from highest to lowest. A null entry is
                // logged and treated as equal.
                int result = ((_y).fightValue).CompareTo((_x).fightValue);
                if (result != 0)
                {
                    return result;
                }
                else
                {
                    return result;
                }
            }
            return 0;
        }
    }
}
/// <summary>
/// 通用英雄派遣单元(1我的英雄派遣信息，2传给服务端的对象)
/// </summary>
public class HeroExpeditionSingle
{
    /// <summary>
    /// Hero config ID. It is sent as entype in the expedition request and compared with the task's
    /// ExHeroID.
    /// </summary>
    public int heroID;
    public int heroLevel;
    public int fightValue;
    public int starNum;
    /// <summary>
    /// Server instance ID of the owner. It is compared with the main player's ID to split own
    /// heroes from rented ones.
    /// </summary>
    public ulong ownerID;
    public EntourageInfo enInfo;

    public HeroExpeditionSingle() { }

    /// <summary>
    /// Builds an entry from rented-hero network data. enInfo stays null here.
    /// </summary>
    public HeroExpeditionSingle(int _id, int _level, ulong _ownerID,int _fightValue,int _starNum)
    {
        heroID = _id;
        heroLevel = _level;
        ownerID = _ownerID;
        fightValue = _fightValue;
        starNum = _starNum;
    }

    /// <summary>
    /// Builds an entry from a local EntourageInfo and keeps a reference to it in enInfo.
    /// </summary>
    public HeroExpeditionSingle(EntourageInfo _info)
    {
        enInfo = _info;
        heroID = _info.ConfigID;
        heroLevel = _info.CurLevel;
        ownerID = _info.OwnerInstanceID;
        fightValue = _info.FightValue;
        starNum = _info.CurStarNum;
    }
}
