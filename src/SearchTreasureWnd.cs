/*
 * Shows the player's current treasure-hunt adventure: it copies the manager's adventure info into
 * labels, reward slots and button visibility, and passes button presses to the manager as
 * requests. Refresh runs each time the window is enabled, and again whenever the manager raises
 * its update event, which HandEvent binds together with the multiplier effect. Every read goes
 * through curInfo, so the manager's latest object is always used. Each action that costs diamonds
 * first checks the sum of normal and bound diamonds. If that is too low, it shows message 137,
 * whose confirm callback records SEARCHTREASURE as the next window and switches to the recharge
 * window.
 */
using UnityEngine;
using System;


public class SearchTreasureWnd : GUIBase
{
    //今日次数
    public UILabel adventureNum;
    //打到的区域
    public UILabel mapPoint;



    //战利品
    public ItemUIContainer container;
    //闯关npc
    public UILabel enemyName;
    public int maxCoin = 0;
    public GameObject haveObj;
    public GameObject noneObj;
    public GameObject gotoObj;
    public GameObject hireTeamObj;
    public GameObject refreshObj;
    //刷新次数
    public UILabel timesLabel;
    public UILabel refreshCost;
    /// <summary>
    /// Diamond price of a daily refresh, copied from the current player exp reference during
    /// Refresh. When that reference is null, it keeps its previous value (0 before the first copy),
    /// and RefreshSearchTreasure checks against that.
    /// </summary>
    protected int cost;

    public UILabel multiple;    
    public UILabel nextMultiple;
    public UILabel refreshmultipleTimes;
    public UILabel multipleSuccessRate;
    public UILabel multipleFee;
    public TweenPosition multipleShow;
    public UILabel multipleShowLabel;
    public GameObject multipleObj;
    public GameObject refreshmultipleTimesObj;
    public GameObject multipleSuccessRateObj;
    public UILabel curMultipTip;
    public UILabel nextMultipTip;
    public GameObject arrowObj;

    public ItemUI[] itemList;

    /// <summary>
    /// Read from the manager on every access rather than cached, so it can be null until the
    /// manager holds an adventure.
    /// </summary>
    protected SearchTreasureInfo curInfo
    {
        get { return GameCenter.searchTreasureMng.curAdventureInfo; }
    }

    void Awake()
    {
        // Window settings consumed by GUIBase; Unity runs Awake before the first OnEnable, so they
        // are in place before the first Refresh.
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        if (gotoObj != null)
        {
            UIEventListener.Get(gotoObj).onClick = GoToPoint;
        }
    }

    void OnEnable()
    {
        // Redraws from the manager's current info each time the window becomes active.
        Refresh();
    }

    void OnDisable()
    {

    }

    private void Refresh()
    {
        // With no info, nothing is redrawn and every label keeps its previous text.
        if (curInfo == null)
        {
            Debug.LogError("curinfo=null");
            return;
        }
        if (adventureNum != null)
        {
            adventureNum.text = "[b]" + curInfo.CurAdventureNum;
        }
        if (mapPoint != null)
        {
            mapPoint.text = "[b]" + curInfo.MapPointDes;
        }
        // Each slot is hidden first, then shown only if a non-null reward exists at that index.
        // With 5 slots and 3 rewards, slots 3 and 4 stay hidden. Rewards beyond the slot count are
        // not shown.
        for (int i = 0; i < itemList.Length; i++)
        {
            if (itemList[i] != null)
            {
                itemList[i].gameObject.SetActive(false);
            }
            if ((i < curInfo.RewardList.Count) && (itemList[i] != null) && curInfo.RewardList[i]!=null)
            {
                itemList[i].gameObject.SetActive(true);
                itemList[i].FillInfo(curInfo.RewardList[i]);
                itemList[i].ShowName();
                // The count label is forced visible and shows the reward's stack count.
                if (itemList[i].itemCount != null)
                {
                    itemList[i].itemCount.gameObject.SetActive(true);
                    itemList[i].itemCount.text = curInfo.RewardList[i].StackCurCount.ToString();
                }
            }
        }
        if (timesLabel != null)
        {
            timesLabel.text = "[b]" + GameCenter.searchTreasureMng.RefreshTimes;
        }
        if (enemyName != null)
        {
            enemyName.text = "[b]" + curInfo.EnemyName;
        }
      
        // The refresh price comes from the task manager's current player exp reference, not from
        // the adventure info.
        PlayerExpRef curExpRef = GameCenter.taskMng.curPlayerExpRef;
        if (curExpRef != null)
        {
            cost = curExpRef.resetDailyCost;
        }
            
        if (refreshCost != null && curExpRef != null)
        {
            refreshCost.text ="[b]"+curExpRef.resetDailyCost.ToString();
        }
       
        // The order matters: HideSetMultipleDes runs after SetMultipleDes, so its visibility rules
        // win over the labels just filled (for example, nextMultiple gets text, then may be
        // hidden).
        SetVisuial();

        SetMultipleBtn();

        SetMultipleDes();

        HideSetMultipleDes();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }


    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Delegates run in subscription order, so on each update Refresh redraws the labels before
        // MultipleEffecrShow plays the effect. Both read the same curInfo.
        if (_bind)
        {
            GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent += Refresh;
            GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent += MultipleEffecrShow;
           
        }
        else
        {
            GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= Refresh;
            GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= MultipleEffecrShow;
        }
    }

    /// <summary>
    /// 前往寻宝点
    /// </summary>
    /// <param name="obj"></param>
    public void GoToPoint(GameObject obj)
    {

        // Clears the focused task, NPC and boss before handing pathing to the manager's GoToPoint.
        GameCenter.taskMng.CurfocusTask = null;
        PathFindUtility.CurfocusNpc = 0;
        PathFindUtility.CurfocusBoss = 0;
        GameCenter.searchTreasureMng.GoToPoint();
    }
    /// <summary>
    /// 雇佣冒险队
    /// </summary>
    public void HireAdventureTeam()
    {
        GameCenter.searchTreasureMng.C2S_HireSearchTreasureTeam();
    }
    /// <summary>
    /// 重新闯关
    /// </summary>
    public void ReloadAdventure()
    {
        // Reload checks a fixed price of 10 diamonds rather than cost. For example, 4 diamonds
        // plus 6 bound diamonds passes.
        if (CoinIsEnough(10))
        {
            GameCenter.searchTreasureMng.C2S_ReloadSearchTreasure();
        }
        else
        {
            // Message 137 gets a confirm callback that goes to recharge and an empty cancel
            // callback.
            GameCenter.messageMng.AddClientMsg(137, (paramNull) =>
            {
                InventoryUtility.SetNextWndType(GUIType.SEARCHTREASURE, SubGUIType.NONE);
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);
               
            }
             , (paramNull) =>
             {
             });
        }
        // Runs whether or not the request was sent, so every press locks the refresh button for
        // one second.
        ForbidContinueClick();
    }
    /// <summary>
    /// 禁止连续点击刷新按键
    /// </summary>
    void ForbidContinueClick()
    {
        // Disables the refresh button's collider and schedules delay by name one second later to
        // re-enable it. Renaming delay would silently stop the re-enable.
        BoxCollider boxCollider = refreshObj.GetComponent<BoxCollider>();
        if (boxCollider != null)
        {
            boxCollider.enabled = false;
            Invoke("delay", 1);
        }
    }
    void delay()
    {
        BoxCollider boxCollider = refreshObj.GetComponent<BoxCollider>();
        if (boxCollider != null)
        {
            boxCollider.enabled = true;
        }
    }

    /// <summary>
    /// 刷新闯关
    /// </summary>
    public void RefreshSearchTreasure()
    {
        // Uses the price stored by the last Refresh.
        if (CoinIsEnough(cost))
        {
            GameCenter.searchTreasureMng.C2S_RefreshSearchTreasure();
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(137, (paramNull) =>
            {
                InventoryUtility.SetNextWndType(GUIType.SEARCHTREASURE, SubGUIType.NONE);
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);

            }
             , (paramNull) =>
             {
             });
        }
    }
    /// <summary>
    /// 请求闯关奖励倍数
    /// </summary>
    /// <param name="_obj"></param>
    public void AskRewardMultiple(GameObject _obj)
    {
        // The multiplier refresh price is read from the current adventure info at click time.
        if (CoinIsEnough(curInfo.RefreshMultipleFee))
        {
            GameCenter.searchTreasureMng.C2S_AskRewardMultiple();
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(137, (paramNull) =>
            {
                InventoryUtility.SetNextWndType(GUIType.SEARCHTREASURE, SubGUIType.NONE);
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);

            }
             , (paramNull) =>
             {
             });
        }
    }

    /// <summary>
    /// 钻石是否足够
    /// </summary>
    protected bool CoinIsEnough(int _maxCoin)
    {
        // The two balances are added, so bound diamonds count fully. For example, 3 + 8 = 11
        // satisfies a price of 10 but not 12.
        int DiamondCount = GameCenter.curMainPlayer.actorInfo.DiamondCount;
        int BindDiamondCount = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
        int TotalDiamondCount = DiamondCount + BindDiamondCount;

        return TotalDiamondCount >= _maxCoin;
    }

    protected void SetVisuial()
    {
        if (curInfo == null)
        {
            Debug.LogError("curinfo =null");
            return;
        }
        if (haveObj != null)
        {
            // haveObj and noneObj are always opposite, driven by isEnd. The refresh button needs
            // both an ended adventure and the manager's check that refresh times remain.
            haveObj.SetActive(!curInfo.isEnd);
        }
        if (noneObj != null)
        {
            noneObj.SetActive(curInfo.isEnd);
        }
        if (refreshObj != null)
        {
            refreshObj.SetActive(curInfo.isEnd && GameCenter.searchTreasureMng.CanRefreshTimeIsEnough);
        }
    }

    /// <summary>
    /// 打开闯关主界面
    /// </summary>
    protected void OpenAdventureWnd()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.ADVENTURE);
    }

    /// <summary>
    /// 按钮状态
    /// </summary>
    protected void SetMultipleBtn()
    {
        if (curInfo != null)
        {
            // Once the multiplier button has been clicked, the hire button and the next-multiplier
            // tip show. Before that, the go-to button and the current-multiplier tip show.
            bool _isBool = curInfo.IsAlreadyClickMultipleBtn;
            if (hireTeamObj != null)
            {
                hireTeamObj.SetActive(_isBool);
            }
            if (gotoObj != null)
            {
                gotoObj.SetActive(!_isBool);
            }

            if (curMultipTip != null)
            {
                curMultipTip.gameObject.SetActive(!_isBool);
            }
            if (nextMultipTip != null)
            {
                nextMultipTip.gameObject.SetActive(_isBool);
            }



        }
    }
    /// <summary>
    /// 刷新闯关倍数界面的描述
    /// </summary>
    protected void SetMultipleDes()
    {
        if (curInfo != null)
        {
            if (multiple != null)
            {
                multiple.text = curInfo.RewardMutiple.ToString();
            }
            if (nextMultiple != null)
            {
                nextMultiple.text = curInfo.NextRewardMutiple.ToString();
            }
            if (refreshmultipleTimes != null)
            {
                refreshmultipleTimes.text = curInfo.CurRefreshTimesText;
            }
            if (multipleSuccessRate != null)
            {
                multipleSuccessRate.text = curInfo.RefreshSuccessRate;
            }
            if (multipleFee != null)
            {
                multipleFee.text = curInfo.RefreshMultipleFee.ToString();
            }

        }
    }


    /// <summary>
    /// Rewinds the tween and hides it, so the next PlayForward in MultipleEffecrShow starts from
    /// the beginning.
    /// </summary>
    public void SetMultipleEffecrShow()
    {
        multipleShow.ResetToBeginning();
        multipleShow.gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示从什么倍数提升到什么倍数特效
    /// </summary>
    protected void MultipleEffecrShow()
    {
        if (multipleShow != null && multipleShowLabel != null && curInfo != null)
        {
            // The effect plays only after a successful refresh that left a nonzero multiplier. Its
            // label shows the new multiplier.
            if (curInfo.RewardMutiple != 0 && curInfo.RefreshMultipleSuceesss)
            {
                multipleShow.gameObject.SetActive(true);
                multipleShow.PlayForward();
                multipleShowLabel.text = curInfo.RewardMutiple.ToString();
            }

            // Failure message 378 is shown only if at least one refresh has happened, so the first
            // display with zero refreshes reports nothing.
            if (!curInfo.RefreshMultipleSuceesss && curInfo.curRefreshTimes > 0)
            {
                GameCenter.messageMng.AddClientMsg(378);
            }
            
        }

    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    protected void HideSetMultipleDes()
    {
        // IsStopMultipleRefresh hides or shows the five multiplier widgets together.
        if(curInfo!=null)
        {
            if (refreshmultipleTimesObj != null)
            {
                refreshmultipleTimesObj.gameObject.SetActive(!curInfo.IsStopMultipleRefresh);
            }
            if(multipleSuccessRateObj!=null)
            {
                 multipleSuccessRateObj.gameObject.SetActive(!curInfo.IsStopMultipleRefresh);
            }
            if (multipleObj != null)
            {
                multipleObj.gameObject.SetActive(!curInfo.IsStopMultipleRefresh);
            }
            if (arrowObj != null)
            {
                arrowObj.gameObject.SetActive(!curInfo.IsStopMultipleRefresh);
            }
            if (nextMultiple != null)
            {
                nextMultiple.gameObject.SetActive(!curInfo.IsStopMultipleRefresh);
            }
        }
    }
}
