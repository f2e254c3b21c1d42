/*
 * Hosts a column of recharge-activity tabs and sends each tab click to a separate child window
 * shown through GameCenter.uIMng. Awake binds every tab to one click handler, asks
 * rechargeRewardMng for fresh data and checks the tab named by the manager's stored
 * ChargeRewardWndType. OnOpen then decides which tabs stay visible, starting a UITimer countdown
 * for each timed activity and hiding tabs whose activity has no end time. Every hide also unchecks
 * the tab and repositions gridToggle. Manager events bound in HandEvent re-run the refreshes, and
 * the all-server ranking is fetched over HTTP in a coroutine into gmActivityMng.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// Derives from GUIBase; OnOpen, OnClose and HandEvent are overrides that call the base version
/// first and then do their own work.
/// </summary>
public class RechargeRewardMainWnd : GUIBase
{

    /// <summary>
    /// The close button releases only the child window of the stored tab, through
    /// CloseChargeRewardWnd.
    /// </summary>
    public GameObject closeBtn;
    /// <summary>
    /// Container for all tabs; every path that hides a tab calls Reposition on it afterward so the
    /// grid layout is recomputed.
    /// </summary>
    public UIGrid gridToggle;
    /// <summary>
    /// Awake checks this and the other toggles for null before binding, but SetCheckChange and the
    /// hide methods dereference them directly, so each toggle must be assigned.
    /// </summary>
    public UIToggle firstChargeToggle;
    /// <summary>
    /// firstTip, firstLab, againLab, firstCheck and againCheck are switched as a set by
    /// RefreshToggle, from the first-charge counters on rechargeRewardMng.
    /// </summary>
    public GameObject firstTip;
    public GameObject firstLab;
    public GameObject againLab;
    public GameObject firstCheck;
    public GameObject againCheck;
    public UIToggle weekToggle;
    /// <summary>
    /// weekTip and the other activity tips are red points, active while the matching red-point list
    /// or lists on rechargeRewardMng have entries.
    /// </summary>
    public GameObject weekTip;
    public UIToggle loginRedToggle;
    public GameObject logonRedTip;
    public UIToggle growToggle;
    public GameObject growTip;
    public UIToggle continueToggle;
    public GameObject continueTip;
    public UIToggle repeatToggle;
    public GameObject repeatTip;
    public UIToggle singleToggle;
    public GameObject singleTip;
    public UIToggle giftToggle;
    public GameObject giftTip;
    public UIToggle continueRechargeToggle;
    public GameObject continueRechargeTip;
    public UIToggle rechargeRankToggle;
    public UIToggle consumeRankToggle;
    public UIToggle fullChargeToggle;
    public UIToggle timeLimitBagToggle;
    /// <summary>
    /// Each UITimer counts down the remaining time of one tab; the onTimeOut callback set beside it
    /// hides and unchecks that tab.
    /// </summary>
    public UITimer timeLab;// 每日充值界面倒计时
    public UITimer singleTime; // 单笔充值倒计时
    public UITimer repeatTime; // 循环充值倒计时
    public UITimer giftTime; // 累计充值倒计时
    public UITimer continueRechargeTime;// 连续充值倒计时
    public UITimer rechargeRankTime; // 充值排行倒计时
    public UITimer consumeRankTime; // 消费排行倒计时
    public UITimer timeLimitBagTime; // 限时礼状活动倒计时
    public UITimer allChargeRankTime; // 全服充值倒计时

    /// <summary>
    /// Snapshots taken in Awake; HideSingleRecharge reads HasEnd from them as the activity's end
    /// timestamp.
    /// </summary>
    protected SingleRechargeInfo curSingleRechargeInfo; // 当前单笔充值活动数据
    protected RepeatRechargeInfo curRepeatRechargeInfo; // 当前循环充值活动数据
    protected GiftRechargeInfo curGiftRechargeInfo; // 当前累计充值数据

    /// <summary>
    /// Set only in Awake from the manager; it names the tab whose child window is open, and
    /// CloseChargeRewardWnd picks the window to release by it.
    /// </summary>
    protected RechargeRewardWndType curSelectToggle; 

    /// <summary>
    /// One-time setup: window layering, initial red points, server data requests, click bindings,
    /// the initial tab check and the info snapshots.
    /// </summary>
    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        this.mutualExclusion = true;
        // Draws red points from whatever lists the manager holds now; updated lists reach
        // RefreshRedPoint later through ChargeRewardRedPiontEvent.
        RefreshRedPoint();

        // Four requests go out through the manager; nothing here waits for their replies.
        GameCenter.rechargeRewardMng.C2S_AskGetRewardInfo();

        GameCenter.rechargeRewardMng.C2S_RequestSingleRecharge();
        GameCenter.rechargeRewardMng.C2S_RequestRepeatRecharge();
        GameCenter.rechargeRewardMng.C2S_RequestGiftRecharge();

        // All tabs share OnCheckChange, which reads every toggle's value rather than which object
        // was clicked.
        if (firstChargeToggle != null)
        {
            UIEventListener.Get(firstChargeToggle.gameObject).onClick = OnCheckChange;
        }

        if (weekToggle != null)
        {
            UIEventListener.Get(weekToggle.gameObject).onClick = OnCheckChange;
        }

        if (loginRedToggle != null)
        {
            UIEventListener.Get(loginRedToggle.gameObject).onClick = OnCheckChange;
        }

        if (growToggle != null)
        {
            UIEventListener.Get(growToggle.gameObject).onClick = OnCheckChange;
        }

        if (continueToggle != null)
        {
            UIEventListener.Get(continueToggle.gameObject).onClick = OnCheckChange;
        }

        if (repeatToggle != null)
        {
            UIEventListener.Get(repeatToggle.gameObject).onClick = OnCheckChange;
        }

        if (singleToggle != null)
        {
            UIEventListener.Get(singleToggle.gameObject).onClick = OnCheckChange;
        }

        if (giftToggle != null)
        {
            UIEventListener.Get(giftToggle.gameObject).onClick = OnCheckChange;
        }

        if (continueRechargeToggle != null)
        {
            UIEventListener.Get(continueRechargeToggle.gameObject).onClick = OnCheckChange;
        }

        if (rechargeRankToggle != null) 
        {
            UIEventListener.Get(rechargeRankToggle.gameObject).onClick = OnCheckChange;
        }
        
        if (consumeRankToggle != null)
        {
            UIEventListener.Get(consumeRankToggle.gameObject).onClick = OnCheckChange;
        }

        if(fullChargeToggle != null)
        {
            UIEventListener.Get(fullChargeToggle.gameObject).onClick = OnCheckChange;
        }

        if(timeLimitBagToggle != null)
        {
            UIEventListener.Get(timeLimitBagToggle.gameObject).onClick = OnCheckChange;
        }


        // The stored type picks which tab starts checked, for example GROW sets growToggle.value
        // to true; the default case leaves every tab as the prefab set it. These lines have no
        // null check, unlike the bindings above.
        curSelectToggle = GameCenter.rechargeRewardMng.ChargeRewardWndType;
        switch (curSelectToggle)
        {
            case RechargeRewardWndType.FRIST:
                firstChargeToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.WEEK:
                weekToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.LOGINRED:
                loginRedToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.GROW:
                growToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.DAYCHARGE:
                continueToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.REPEAT:
                repeatToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.SINGLE:
                singleToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.CHARGEGIFT:
                giftToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.RECHARGERANK:
                rechargeRankToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.CONSUMERANK:
                consumeRankToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.CONTINUERECHARGE:
                continueRechargeToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.FULLCHARGE:
                fullChargeToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.TIMELIMITBAG:
                timeLimitBagToggle.GetComponent<UIToggle>().value = true;
                break;
            default:
                break;
        }

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = OncloseWnd;
        }

        // Read once here; HideSingleRecharge uses these fields instead of asking the manager
        // again.
        curSingleRechargeInfo = GameCenter.rechargeRewardMng.CurSingleRechargeInfo;
        curRepeatRechargeInfo = GameCenter.rechargeRewardMng.CurRepeatRechargeInfo;
        curGiftRechargeInfo = GameCenter.rechargeRewardMng.CurGiftRechargeInfo;
    }

    /// <summary>
    /// Visibility pass over every tab. When no AllRechargeRankWnd GUI is present the ranking is
    /// fetched first and FullChargeToggle runs only after the response; when it is present, the
    /// values already in gmActivityMng are used at once.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        if (GameCenter.uIMng.GetGui<AllRechargeRankWnd>() == null)
        {
            AllServerRank();
        }
        else
        {
            FullChargeToggle();
        }

        // Order: first-charge labels, red points, single/repeat/gift red points, the daily
        // countdown, then each timed tab. HideFullChargeToggle runs last and hides the full-charge
        // tab whenever AllRechargeActId is 0 at that moment.
        RefreshToggle();
        RefreshRedPoint();
        RefSingleRepeatGift();
        RefTimes();
        HideSingleRecharge();
        HideGmChargeRankToggle();
        HideGmConsumeRankToggle();
        RefreshRechargeActivity();
        HideTimeLimitBag();
        HideFullChargeToggle();
    } 

    /// <summary>
    /// Clears the manager's FirstInto flag on every close.
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.rechargeRewardMng.FirstInto = false;
    }

    /// <summary>
    /// _bind true subscribes the refresh methods, false removes them. For the rechargeRewardMng
    /// events each handler is removed before it is added, so binding twice in a row still leaves
    /// one subscription per handler. ChargeRewardRedPiontEvent drives both RefreshToggle and
    /// RefreshRedPoint.
    /// </summary>
    protected  override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.rechargeRewardMng.OnFirstChargeEvent -= RefreshToggle;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate -= RefreshToggle;
            GameCenter.rechargeRewardMng.ChargeRewardRedPiontEvent -= RefreshToggle;
            GameCenter.rechargeRewardMng.ChargeRewardRedPiontEvent -= RefreshRedPoint;
            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent -= RefSingleRepeatGift;
            GameCenter.rechargeRewardMng.UpdateOpenActivity -= RefreshRechargeActivity;

            GameCenter.rechargeRewardMng.OnFirstChargeEvent += RefreshToggle;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate += RefreshToggle;
            GameCenter.rechargeRewardMng.ChargeRewardRedPiontEvent += RefreshToggle;
            GameCenter.rechargeRewardMng.ChargeRewardRedPiontEvent += RefreshRedPoint;
            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent += RefSingleRepeatGift;

            // gmActivityMng events re-run the matching timed-tab method, which restarts that tab's
            // countdown from the new end time or hides the tab.
            GameCenter.gmActivityMng.OnRechargeActivityTimeEvent += HideGmChargeRankToggle;
            GameCenter.gmActivityMng.OnConsumeActivityTimeEvent += HideGmConsumeRankToggle;
            GameCenter.rechargeRewardMng.UpdateOpenActivity += RefreshRechargeActivity;

            GameCenter.gmActivityMng.OnLimitBagEndTimeEvent += HideTimeLimitBag;
            GameCenter.gmActivityMng.OnAllChargeRankTimeEvent += HideFullChargeToggle;
        }
        else
        {
            GameCenter.rechargeRewardMng.OnFirstChargeEvent -= RefreshToggle;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate -= RefreshToggle;
            GameCenter.rechargeRewardMng.ChargeRewardRedPiontEvent -= RefreshToggle;
            GameCenter.rechargeRewardMng.ChargeRewardRedPiontEvent -= RefreshRedPoint;
            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent -= RefSingleRepeatGift;

            GameCenter.gmActivityMng.OnRechargeActivityTimeEvent -= HideGmChargeRankToggle;
            GameCenter.gmActivityMng.OnConsumeActivityTimeEvent -= HideGmConsumeRankToggle;
            GameCenter.rechargeRewardMng.UpdateOpenActivity -= RefreshRechargeActivity;

            GameCenter.gmActivityMng.OnLimitBagEndTimeEvent -= HideTimeLimitBag;
            GameCenter.gmActivityMng.OnAllChargeRankTimeEvent -= HideFullChargeToggle;
        }
    }

    #region Control Method

    /// <summary>
    /// The clicked object is ignored; the decision comes from the toggle values alone.
    /// </summary>
    private void OnCheckChange(GameObject _go)
    {
        SetCheckChange();
    }

    /// <summary>
    /// Scans the tabs in a fixed order and acts on checked ones. A checked tab equal to
    /// curSelectToggle returns at once and ends the scan. Otherwise the new type is stored on the
    /// manager, the current child window is released and the new one opened. Example: with
    /// curSelectToggle WEEK and growToggle checked, ChargeRewardWndType becomes GROW, WEEKRECHARGE
    /// is released and the UI switches to GROWRECHARGE.
    /// </summary>
    private void SetCheckChange()
    {
      
        if (firstChargeToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.FRIST) return;
            // Storing the type on the manager means a later Awake of this window checks this tab.
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.FRIST;
            // The release uses curSelectToggle, which this method leaves unchanged, so the window
            // released is the one for the tab shown before the click.
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEREWARD);
        }

        if (weekToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.WEEK) return;
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.WEEK;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.WEEKRECHARGE);
        }

        if (loginRedToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.LOGINRED) return;
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.LOGINRED;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.LOGINREDRECHARGE);
        }

        if (growToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.GROW) return;
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.GROW;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.GROWRECHARGE);
        }

        if (continueToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.DAYCHARGE) return;
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.DAYCHARGE;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.DAYCHARGEWND);
        }

        if (repeatToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.REPEAT) return;
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.REPEAT;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.REPEATRECHARGE);
        }

        if (singleToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.SINGLE) return;
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.SINGLE;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.SINGLERECHARGE);
        }

        if (giftToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.CHARGEGIFT) return;
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.CHARGEGIFT;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEGIFTWND);
        }

        if (continueRechargeToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.CONTINUERECHARGE) return;
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.CONTINUERECHARGE;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.CONTINUERECHARGE);
        }

        if (rechargeRankToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.RECHARGERANK) return;
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.RECHARGERANK;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGERANKWND);
        }

        if (consumeRankToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.CONSUMERANK) return;
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.CONSUMERANK;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.CONSUMERANKWND);
        }

        if(fullChargeToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.FULLCHARGE) return;
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.FULLCHARGE;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.FULLSERVICECHARE);
        }

        if(timeLimitBagToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.TIMELIMITBAG) return;
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.TIMELIMITBAG;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.TIMELIMITBAG);
        }
    }

    private void OncloseWnd(GameObject _obj)
    {
        CloseChargeRewardWnd();
    }


    /// <summary>
    /// Maps curSelectToggle to the GUIType of its child window and releases it, using the same
    /// pairs as SetCheckChange. Called by the close button, by SetCheckChange before switching and
    /// by most countdown timeouts; an unmatched type releases nothing.
    /// </summary>
    private void CloseChargeRewardWnd()
    {
        switch (curSelectToggle)
        {
            case RechargeRewardWndType.FRIST:
                GameCenter.uIMng.ReleaseGUI(GUIType.CHARGEREWARD);
                break;
            case RechargeRewardWndType.WEEK:
                GameCenter.uIMng.ReleaseGUI(GUIType.WEEKRECHARGE);
                break;
            case RechargeRewardWndType.LOGINRED:
                GameCenter.uIMng.ReleaseGUI(GUIType.LOGINREDRECHARGE);
                break;
            case RechargeRewardWndType.GROW:
                GameCenter.uIMng.ReleaseGUI(GUIType.GROWRECHARGE);
                break;
            case RechargeRewardWndType.DAYCHARGE:
                GameCenter.uIMng.ReleaseGUI(GUIType.DAYCHARGEWND);
                break;
            case RechargeRewardWndType.REPEAT:
                GameCenter.uIMng.ReleaseGUI(GUIType.REPEATRECHARGE);
                break;
            case RechargeRewardWndType.SINGLE:
                GameCenter.uIMng.ReleaseGUI(GUIType.SINGLERECHARGE);
                break;
            case RechargeRewardWndType.CHARGEGIFT:
                GameCenter.uIMng.ReleaseGUI(GUIType.CHARGEGIFTWND);
                break;
            case RechargeRewardWndType.CONTINUERECHARGE:
                GameCenter.uIMng.ReleaseGUI(GUIType.CONTINUERECHARGE);
                break;
            case RechargeRewardWndType.RECHARGERANK:
                GameCenter.uIMng.ReleaseGUI(GUIType.CHARGERANKWND);
                break;
            case RechargeRewardWndType.CONSUMERANK:
                GameCenter.uIMng.ReleaseGUI(GUIType.CONSUMERANKWND);
                break;
            case RechargeRewardWndType.FULLCHARGE:
                GameCenter.uIMng.ReleaseGUI(GUIType.FULLSERVICECHARE);
                break;
            case RechargeRewardWndType.TIMELIMITBAG:
                GameCenter.uIMng.ReleaseGUI(GUIType.TIMELIMITBAG);
                break;
            default:
                break;
        }
    }

    #endregion

    #region Set Data

    /// <summary>
    /// Chooses one of five first-charge displays. ChargeTimes below 1 shows the first label and
    /// check without a tip. Otherwise ChargeFirstID and FirstRewardState decide: 1/1 shows the
    /// first label with tip, 1/2 the again label without tip, 2/1 the again label with tip, and 2/2
    /// hides and unchecks the whole tab. Any other pair changes nothing. Example: ChargeTimes 3,
    /// ChargeFirstID 2, FirstRewardState 1 leaves againLab, againCheck and firstTip active.
    /// </summary>
    private void RefreshToggle()
    {
        // ChargeTimes is tested first, so the ID and state pairs only matter once at least one
        // charge is counted.
        if (GameCenter.rechargeRewardMng.ChargeTimes < 1)
        {
            if (firstLab != null)
            {
                firstLab.SetActive(true);
            }

            if (firstCheck != null)
            {
                firstCheck.SetActive(true);
            }

            if (againLab != null)
            {
                againLab.SetActive(false);
            }

            if (againCheck != null)
            {
                againCheck.SetActive(false);
            }

            if (firstTip != null)
            {
                firstTip.SetActive(false);
            }
        }
        else if (GameCenter.rechargeRewardMng.ChargeFirstID == 1 &&
            GameCenter.rechargeRewardMng.FirstRewardState == 1)
        {

            if (firstLab != null)
            {
                firstLab.SetActive(true);
            }

            if (firstCheck != null)
            {
                firstCheck.SetActive(true);
            }

            if (againLab != null)
            {
                againLab.SetActive(false);
            }

            if (againCheck != null)
            {
                againCheck.SetActive(false);
            }

            if (firstTip != null)
            {
                firstTip.SetActive(true);
            }
        }
        else if (GameCenter.rechargeRewardMng.ChargeFirstID == 1 &&
            GameCenter.rechargeRewardMng.FirstRewardState == 2)
        {
            if (firstLab != null)
            {
                firstLab.SetActive(false);
            }

            if (firstCheck != null)
            {
                firstCheck.SetActive(false);
            }

            if (againLab != null)
            {
                againLab.SetActive(true);
            }

            if (againCheck != null)
            {
                againCheck.SetActive(true);
            }

            if(firstTip != null)
            {
                firstTip.SetActive(false);
            }
          
        }
        else if (GameCenter.rechargeRewardMng.ChargeFirstID == 2 &&
            GameCenter.rechargeRewardMng.FirstRewardState == 1)
        {
            if (firstLab != null)
            {
                firstLab.SetActive(false);
            }

            if (firstCheck != null)
            {
                firstCheck.SetActive(false);
            }

            if (againLab != null)
            {
                againLab.SetActive(true);
            }

            if (againCheck != null)
            {
                againCheck.SetActive(true);
            }

            if (firstTip != null)
            {
                firstTip.SetActive(true);
            }
        }
        else if (GameCenter.rechargeRewardMng.ChargeFirstID == 2 &&
            GameCenter.rechargeRewardMng.FirstRewardState == 2)
        {
            // Only this branch hides the first-charge tab, and nothing in this class makes it
            // active again.
            firstChargeToggle.gameObject.SetActive(false);
            firstChargeToggle.Set(false);
            gridToggle.Reposition();
        }

    }

    /// <summary>
    /// Sets each red point from list counts on rechargeRewardMng. weekTip covers both WeekRedPoint
    /// and MonthRedPoint; continueTip covers both ContinueRedPoint and DayRedPoint.
    /// </summary>
    private void RefreshRedPoint()
    {
        if (GameCenter.rechargeRewardMng.WeekRedPoint.Count != 0 || GameCenter.rechargeRewardMng.MonthRedPoint.Count != 0)
        {
            if (weekTip != null)
            {
                weekTip.SetActive(true);
            }
        }
        else
        {
            if (weekTip != null)
            {
                weekTip.SetActive(false);
            }
        }

        if (GameCenter.rechargeRewardMng.LoginRedPoint.Count == 0)
        {
            if (logonRedTip != null)
            {
                logonRedTip.SetActive(false);
            }
        }
        else
        {
            if (logonRedTip != null)
            {
                logonRedTip.SetActive(true);
            }
        }

        if (GameCenter.rechargeRewardMng.GrowRedPoint.Count == 0)
        {
            if (growTip != null)
            {
                growTip.SetActive(false);
            }
        }
        else
        {
            if (growTip != null)
            {
                growTip.SetActive(true);
            }
        }

        // Both lists must be empty to clear the tip; one list with entries turns it on.
        if (GameCenter.rechargeRewardMng.ContinueRedPoint.Count == 0 && GameCenter.rechargeRewardMng.DayRedPoint.Count == 0)
        {
            if(continueTip != null)
            {
                continueTip.SetActive(false);
            }
        }
        else
        {
            if(continueTip != null)
            {
                continueTip.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Same pattern for the repeat, single and gift tips, re-run by GMchargeRedPiontEvent. giftTip
    /// is on when any of the four daily or cumulative charge and spend lists has entries.
    /// </summary>
    private void RefSingleRepeatGift()
    {
        if (GameCenter.rechargeRewardMng.RepeatRedPoint.Count != 0)
        {
            if(repeatTip != null)
            {
                repeatTip.SetActive(true);
            }
        }
        else
        {
            if (repeatTip != null)
            {
                repeatTip.SetActive(false);
            }
        }

        if (GameCenter.rechargeRewardMng.SingleRedPoint.Count != 0)
        {
            if (singleTip != null)
            {
                singleTip.SetActive(true);
            }
        }
        else
        {
            if (singleTip != null)
            {
                singleTip.SetActive(false);
            }
        }

        if (GameCenter.rechargeRewardMng.DayChargeRedPoint.Count != 0 || GameCenter.rechargeRewardMng.DaySpendRedPoint.Count != 0 || GameCenter.rechargeRewardMng.AllChargeRedPoint.Count != 0 || GameCenter.rechargeRewardMng.AllSpendRedPoint.Count != 0)
        {
            if(giftTip != null)
            {
                giftTip.SetActive(true);
            }
        }
        else
        {
            if(giftTip != null)
            {
                giftTip.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Countdown for the daily recharge tab, which is continueToggle. ActivitiesTimes from
    /// commonHeroEquipMng is passed as the interval directly, not subtracted from a current time. A
    /// value of 0 or less hides the tab at once; on timeout the tab hides but, unlike most timed
    /// tabs, no child window is released.
    /// </summary>
    private void RefTimes()
    {
        if (timeLab != null)
        {
            timeLab.gameObject.SetActive(true);
            if (GameCenter.commonHeroEquipMng.ActivitiesTimes > 0)
            {
                timeLab.StartIntervalTimer(GameCenter.commonHeroEquipMng.ActivitiesTimes);
                timeLab.onTimeOut = delegate (GameObject x)
                {
                    timeLab.gameObject.SetActive(false);
                    continueToggle.gameObject.SetActive(false);
                    continueToggle.Set(false);
                    gridToggle.Reposition();
                };
            }
            else
            {
                timeLab.gameObject.SetActive(false);
                continueToggle.gameObject.SetActive(false);
                continueToggle.Set(false);
                gridToggle.Reposition();
            }
        }  
    }

    /// <summary>
    /// Sets up the single, repeat and gift tabs in the same way. Each HasEnd is an end timestamp,
    /// so the remaining time is HasEnd minus TimeStamp.TimeNowToInt(); for example HasEnd 1000 with
    /// now at 940 starts a countdown of 60. HasEnd of 0 or less hides the tab without a timer.
    /// </summary>
    private void HideSingleRecharge()
    {
        if(singleTime != null)
        {
            singleTime.gameObject.SetActive(true);
            if (curSingleRechargeInfo.HasEnd > 0)
            {
                singleTime.StartIntervalTimer(curSingleRechargeInfo.HasEnd - TimeStamp.TimeNowToInt());
                gridToggle.Reposition();
                // On timeout the tab is hidden and unchecked, then CloseChargeRewardWnd releases
                // the child window of curSelectToggle, which may belong to a different tab.
                singleTime.onTimeOut = delegate(GameObject x)
                {
                    singleTime.gameObject.SetActive(false);
                    singleToggle.gameObject.SetActive(false);
                    singleToggle.Set(false);
                    gridToggle.Reposition();
                    CloseChargeRewardWnd();
                };
            }
            else
            {
                singleToggle.gameObject.SetActive(false);
                singleToggle.Set(false);
                gridToggle.Reposition();
            }
        }

        if (repeatTime != null)
        {
            repeatTime.gameObject.SetActive(true);
            if (curRepeatRechargeInfo.HasEnd > 0)
            {
                repeatTime.StartIntervalTimer(curRepeatRechargeInfo.HasEnd - TimeStamp.TimeNowToInt());
                gridToggle.Reposition();
                repeatTime.onTimeOut = delegate (GameObject x)
                {
                    repeatTime.gameObject.SetActive(false);
                    repeatToggle.gameObject.SetActive(false);
                    repeatToggle.Set(false);
                    gridToggle.Reposition();
                    CloseChargeRewardWnd();
                };
            }
            else
            {
                repeatToggle.gameObject.SetActive(false);
                repeatToggle.Set(false);
                gridToggle.Reposition();
            }
        }    

        if (giftTime != null)
        {
            giftTime.gameObject.SetActive(true);
            if (curGiftRechargeInfo.HasEnd > 0)
            {
                giftTime.StartIntervalTimer(curGiftRechargeInfo.HasEnd - TimeStamp.TimeNowToInt());
                gridToggle.Reposition();
                giftTime.onTimeOut = delegate (GameObject x)
                {
                    giftTime.gameObject.SetActive(false);
                    giftToggle.gameObject.SetActive(false);
                    giftToggle.Set(false);
                    gridToggle.Reposition();
                    CloseChargeRewardWnd();
                };
            }
            else
            {
                giftToggle.gameObject.SetActive(false);
                giftToggle.Set(false);
                gridToggle.Reposition();
            }
        }
    }

    /// <summary>
    /// Recharge-rank tab countdown. The remaining time is RechargeEndTime minus
    /// mainPlayerMng.CurTime rather than TimeStamp; for example RechargeEndTime 5000 with CurTime
    /// 4700 gives 300. OnRechargeActivityTimeEvent re-runs it, so a new end time restarts the
    /// timer.
    /// </summary>
    private void HideGmChargeRankToggle()
    {
        if(rechargeRankTime != null)
        {
            rechargeRankTime.gameObject.SetActive(true);
            if (GameCenter.gmActivityMng.RechargeEndTime > 0)
            {
                rechargeRankTime.StartIntervalTimer(GameCenter.gmActivityMng.RechargeEndTime - GameCenter.mainPlayerMng.CurTime);
                gridToggle.Reposition();
                rechargeRankTime.onTimeOut = delegate (GameObject x)
                {
                    rechargeRankTime.gameObject.SetActive(false);
                    rechargeRankToggle.gameObject.SetActive(false);
                    rechargeRankToggle.Set(false);
                    gridToggle.Reposition();
                    CloseChargeRewardWnd();
                };
            }
            else
            {
                rechargeRankToggle.gameObject.SetActive(false);
                rechargeRankToggle.Set(false);
                gridToggle.Reposition();
            }
        }
       
    }

    /// <summary>
    /// Consume-rank tab, with the same steps using ConsumeEndTime; OnConsumeActivityTimeEvent
    /// re-runs it.
    /// </summary>
    private void HideGmConsumeRankToggle()
    {
        if(consumeRankTime != null)
        {
            consumeRankTime.gameObject.SetActive(true);
            if (GameCenter.gmActivityMng.ConsumeEndTime > 0)
            {
                consumeRankTime.StartIntervalTimer(GameCenter.gmActivityMng.ConsumeEndTime - GameCenter.mainPlayerMng.CurTime);
                gridToggle.Reposition();
                consumeRankTime.onTimeOut = delegate (GameObject x)
                {
                    consumeRankTime.gameObject.SetActive(false);
                    consumeRankToggle.gameObject.SetActive(false);
                    consumeRankToggle.Set(false);
                    gridToggle.Reposition();
                    CloseChargeRewardWnd();
                };
            }
            else
            {
                consumeRankToggle.gameObject.SetActive(false);
                consumeRankToggle.Set(false);
                gridToggle.Reposition();
            }
        }
        
    }

    /// <summary>
    /// Continuous-recharge tab. Unlike the other timed tabs it needs endTime to be both positive
    /// and later than CurTime, so the interval passed to the timer is positive. On timeout only the
    /// tab is hidden; continueRechargeTime stays active and no child window is released.
    /// UpdateOpenActivity re-runs it.
    /// </summary>
    private void RefreshRechargeActivity()
    {
        if(continueRechargeToggle != null)
        {
            continueRechargeTime.gameObject.SetActive(true);
            if (GameCenter.rechargeRewardMng.endTime > 0 && GameCenter.rechargeRewardMng.endTime > GameCenter.mainPlayerMng.CurTime)
            {
                continueRechargeTime.StartIntervalTimer(GameCenter.rechargeRewardMng.endTime - GameCenter.mainPlayerMng.CurTime);
                gridToggle.Reposition();
                continueRechargeTime.onTimeOut = delegate (GameObject x) 
                {
                    continueRechargeToggle.gameObject.SetActive(false);
                    continueRechargeToggle.Set(false);
                    gridToggle.Reposition();
                };
            }
            else
            {
                continueRechargeToggle.gameObject.SetActive(false);
                continueRechargeToggle.Set(false);
                gridToggle.Reposition();

            }
        }
    }

    /// <summary>
    /// Time-limited bag tab, with the same steps using LimitBagEndTime; OnLimitBagEndTimeEvent
    /// re-runs it.
    /// </summary>
    private void HideTimeLimitBag()
    {
        if(timeLimitBagTime != null)
        {
            timeLimitBagTime.gameObject.SetActive(true);
            if (GameCenter.gmActivityMng.LimitBagEndTime > 0)
            {
                timeLimitBagTime.StartIntervalTimer(GameCenter.gmActivityMng.LimitBagEndTime - GameCenter.mainPlayerMng.CurTime);
                gridToggle.Reposition();
                timeLimitBagTime.onTimeOut = delegate (GameObject x)
                {
                    timeLimitBagTime.gameObject.SetActive(false);
                    timeLimitBagToggle.gameObject.SetActive(false);
                    timeLimitBagToggle.Set(false);
                    gridToggle.Reposition();
                    CloseChargeRewardWnd();
                };
            }
            else
            {
                timeLimitBagToggle.gameObject.SetActive(false);
                timeLimitBagToggle.Set(false);
                gridToggle.Reposition();
            }
        }
    }

    /// <summary>
    /// Only hides: the full-charge tab is hidden and unchecked when AllRechargeActId is 0 and left
    /// as it is otherwise. OnAllChargeRankTimeEvent re-runs it.
    /// </summary>
    private void HideFullChargeToggle()
    {
        if (fullChargeToggle != null && GameCenter.gmActivityMng.AllRechargeActId == 0)
        {
            
                fullChargeToggle.gameObject.SetActive(false);
                fullChargeToggle.Set(false);
                gridToggle.Reposition();
        }
    }

    /// <summary>
    /// Full-server ranking tab countdown from AllRechargeEndTime. Called from OnOpen when
    /// AllRechargeRankWnd exists and after a successful ranking fetch, in which case the end time
    /// it reads is the value just parsed.
    /// </summary>
    private void FullChargeToggle()
    {
        if (allChargeRankTime != null)
        {
            allChargeRankTime.gameObject.SetActive(true);
            if (GameCenter.gmActivityMng.AllRechargeEndTime > 0)
            {
                allChargeRankTime.StartIntervalTimer(GameCenter.gmActivityMng.AllRechargeEndTime - GameCenter.mainPlayerMng.CurTime);
                gridToggle.Reposition();
                allChargeRankTime.onTimeOut = delegate (GameObject x)
                {
                    allChargeRankTime.gameObject.SetActive(false);
                    fullChargeToggle.gameObject.SetActive(false);
                    fullChargeToggle.Set(false);
                    gridToggle.Reposition();
                    CloseChargeRewardWnd();
                };
            }
            else
            {
                fullChargeToggle.gameObject.SetActive(false);
                fullChargeToggle.Set(false);
                gridToggle.Reposition();
            }
        }

    }
    /// <summary>
    /// The fetch runs as a coroutine on this component, so Unity stops it if the GameObject is
    /// deactivated or destroyed before the response arrives.
    /// </summary>
    private  void AllServerRank()
    {
        StartCoroutine(GetAllRechargeRankData());
    }

    /// <summary>
    /// Fetches the all-server recharge ranking. The host depends on
    /// GameCenter.instance.isInsideTest, and both requests pass the current AllRechargeActId as
    /// ActId. On success the activity fields and rank entries are written to gmActivityMng and the
    /// tab countdown starts; a non-zero error code or null Data zeroes AllState and
    /// AllRechargeEndTime; a transport error changes nothing.
    /// </summary>
    private IEnumerator GetAllRechargeRankData()
    {
        string wwwText = string.Empty;
        if (GameCenter.instance.isInsideTest)
        {
            wwwText = string.Format("http://192.168.1.89:9000/aut/getRechargeTop?ActId={0}", GameCenter.gmActivityMng.AllRechargeActId);
        }
        else
        {
            wwwText = string.Format("http://rank-service.example/aut/getRechargeTop?ActId={0}", GameCenter.gmActivityMng.AllRechargeActId);
        }
      
        WWW www = new WWW(wwwText);
        // Yielding the WWW resumes the coroutine once the request has finished.
        yield return www;

        // A transport error skips everything below, with no log and no state change.
        if (www.isDone && string.IsNullOrEmpty(www.error))
        {
            JsonData allRechargeRankDataJson = JsonMapper.ToObject(www.text);
            // ErrorCode is read as a JSON int; 0 is the success code.
            if ((int)allRechargeRankDataJson["ErrorCode"] == 0)
            {
               
                if(allRechargeRankDataJson["Data"] != null)
                {
                    // These fields arrive as JSON strings and are parsed with int.Parse; a
                    // non-numeric value throws and ends the coroutine with the fields before it
                    // already written. AllRechargeActId is replaced by the server's act_id.
                    GameCenter.gmActivityMng.AllRechargeActId = int.Parse((string)allRechargeRankDataJson["Data"]["act_id"]);
                    GameCenter.gmActivityMng.AllState = int.Parse((string)allRechargeRankDataJson["Data"]["state"]);
                    GameCenter.gmActivityMng.AllRechargeStartTime = int.Parse((string)allRechargeRankDataJson["Data"]["starttime"]);
                    GameCenter.gmActivityMng.AllRechargeEndTime = int.Parse((string)allRechargeRankDataJson["Data"]["endtime"]);
                    GameCenter.gmActivityMng.AllRechargeDes = (string)allRechargeRankDataJson["Data"]["description"];
                    GameCenter.gmActivityMng.AllRechargeName = (string)allRechargeRankDataJson["Data"]["name"];
                    GameCenter.gmActivityMng.AwardTime = (string)allRechargeRankDataJson["Data"]["award_time"];
                    // One AllRechargeRankData per entry of Data.data; indexId and money are read
                    // as JSON ints, and ranking is a string that becomes the dictionary key.
                    for (int j = 0; j < allRechargeRankDataJson["Data"]["data"].Count; j++)
                    {
                        AllRechargeRankData allRechargeRankData = new AllRechargeRankData();
                        allRechargeRankData.indexId = (int)allRechargeRankDataJson["Data"]["data"][j]["indexId"];
                        allRechargeRankData.rank = (string)allRechargeRankDataJson["Data"]["data"][j]["ranking"];
                        allRechargeRankData.money = (int)allRechargeRankDataJson["Data"]["data"][j]["money"];
                        allRechargeRankData.roleName = (string)allRechargeRankDataJson["Data"]["data"][j]["rolename"];
                        // Both lists are filled below from id/num pairs; a null items or itemsAll
                        // value leaves that list empty.
                        allRechargeRankData.items.Clear();
                        allRechargeRankData.itemsAll.Clear();
                        if (allRechargeRankDataJson["Data"]["data"][j]["items"] != null)
                        {
                            for (int i = 0; i < allRechargeRankDataJson["Data"]["data"][j]["items"].Count; i++)
                            {
                                ItemValue items = new ItemValue();
                                items.eid = (int)allRechargeRankDataJson["Data"]["data"][j]["items"][i]["id"];
                                items.count = (int)allRechargeRankDataJson["Data"]["data"][j]["items"][i]["num"];
                                allRechargeRankData.items.Add(items);
                            }
                        }
                        if (allRechargeRankDataJson["Data"]["data"][j]["itemsAll"] != null)
                        {
                            for (int i = 0; i < allRechargeRankDataJson["Data"]["data"][j]["itemsAll"].Count; i++)
                            {
                                ItemValue itemsAll = new ItemValue();
                                itemsAll.eid = (int)allRechargeRankDataJson["Data"]["data"][j]["itemsAll"][i]["id"];
                                itemsAll.count = (int)allRechargeRankDataJson["Data"]["data"][j]["itemsAll"][i]["num"];
                                allRechargeRankData.itemsAll.Add(itemsAll);
                            }
                        }

                        // Entries are keyed by the ranking string, so an existing rank is
                        // overwritten and a rank repeated within one response keeps its last
                        // entry. Nothing here removes entries, so ranks from an earlier fetch that
                        // are absent now stay in the dictionary.
                        if (!GameCenter.gmActivityMng.allRechargeRankDic.ContainsKey(allRechargeRankData.rank))
                        {
                            GameCenter.gmActivityMng.allRechargeRankDic.Add(allRechargeRankData.rank, allRechargeRankData);
                        }
                        else
                        {
                            GameCenter.gmActivityMng.allRechargeRankDic[allRechargeRankData.rank] = allRechargeRankData;
                        }
                    }

                    // Started only after every field is stored, so the countdown reads the new
                    // AllRechargeEndTime.
                    FullChargeToggle();
                }
                else
                {
                    // With null Data the state and end time are zeroed, and FullChargeToggle is
                    // not called on this path.
                    Debug.LogError("全服充值排行数据为null");
                    GameCenter.gmActivityMng.AllState = 0;
                    GameCenter.gmActivityMng.AllRechargeEndTime = 0;
                }

            }
            else
            {
                // A non-zero ErrorCode logs the server's ErrorMsg and zeroes the same two fields.
                Debug.LogError("其他错误: " + (string)allRechargeRankDataJson["ErrorMsg"]);
                GameCenter.gmActivityMng.AllState = 0;
                GameCenter.gmActivityMng.AllRechargeEndTime = 0;
            }
        }
    }

    #endregion
}
