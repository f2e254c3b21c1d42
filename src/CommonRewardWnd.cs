/*
 * Runs the tab bar shared by the reward windows. Each tab is a UIToggle, and choosing one does
 * three things: it stores the new RewardSystemType in the common reward manager, releases the GUI
 * for the type this instance was opened with, and switches the UI manager to the chosen reward
 * GUI. Awake reads the stored type back and checks its tab, so the choice carries over into the
 * newly built window. Each open starts countdowns that hide the hero, equip, Gs, exchange and
 * festival tabs once their time runs out. It also refreshes red-dot tips from two managers and
 * shows the CDK tab only when the little-map manager's facebook flag equals 1.
 */
using UnityEngine;

public class CommonRewardWnd : GUIBase
{
    public GameObject closeBtn;
    public UIGrid gridToggle;
    public UIToggle toggleSeven;
    public UIToggle toggleLevel;
    public UIToggle toggleOnline;
    public UIToggle toggleCDK;
    public UIToggle toggleSign;
    public UIToggle toggleHero;
    public GameObject heroTip;
    public UIToggle toggleEquip;
    public GameObject equipTip;
    public UIToggle toggleGs;
    public GameObject gsTip;
    public UIToggle toggleShare;
    public UIToggle toggleExchange;
    public UIToggle toggleFestival;
    public GameObject festivalTip;
    public UIToggle togglePasswordRed;
    public UIToggle toggleBindPhone;
    /// <summary>
    /// timeLab counts down the time shared by the hero, equip and Gs activities. exchangeTimeLab
    /// and festivalTimeLab count down to the HasEnd of their activity info.
    /// </summary>
    public UITimer timeLab;
    public UITimer exchangeTimeLab;
    public UITimer festivalTimeLab;
    /// <summary>
    /// Snapshots of the recharge reward manager's exchange and festival info, taken once in Awake
    /// and read by RefTimes on every open. RefTimes dereferences them without a check, so the
    /// manager must hold non-null values when Awake runs.
    /// </summary>
    protected ExchangeInfo curExchangeInfo;
    protected FestivalInfo curFestivalInfo;

    /// <summary>
    /// The reward type this window instance stands for. Awake overwrites the default with the
    /// manager's remembered type, and both SetCheckChange and CloseRewardWnd compare against it.
    /// </summary>
    protected RewardSystemType curSelectToggle = RewardSystemType.SevenDaysReward;
    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        // The data requests go out before the info fields are read further down; those reads take
        // whatever the manager holds at that moment.
        GameCenter.rechargeRewardMng.C2S_RequestExchangeData();
        GameCenter.rechargeRewardMng.C2S_RequestFestivalData();
        // Only logged here, but later code repositions the grid after hiding tabs.
        if (gridToggle == null)
        {
            Debug.LogError("福利系统gridToggle预制引用丢失");
        }
        // Every tab gets the same handler, which looks at all toggle values rather than at the
        // clicked object. An unassigned toggle simply gets no handler.
        if (toggleSeven != null)
        {
            UIEventListener.Get(toggleSeven.gameObject).onClick = OnCheckChange;
        }
        if (toggleLevel != null)
        {
            UIEventListener.Get(toggleLevel.gameObject).onClick = OnCheckChange;
        }
        if (toggleOnline != null)
        {
            UIEventListener.Get(toggleOnline.gameObject).onClick = OnCheckChange;
        }
        if (toggleCDK != null)
        {
            UIEventListener.Get(toggleCDK.gameObject).onClick = OnCheckChange;
        }
        if (toggleSign != null)
        {
            UIEventListener.Get(toggleSign.gameObject).onClick = OnCheckChange;
        }
        if (toggleHero != null)
        {
            UIEventListener.Get(toggleHero.gameObject).onClick = OnCheckChange;
        }
        if (toggleEquip != null)
        {
            UIEventListener.Get(toggleEquip.gameObject).onClick = OnCheckChange;
        }
        if (toggleGs != null)
        {
            UIEventListener.Get(toggleGs.gameObject).onClick = OnCheckChange;
        }
        if (toggleShare != null)
        {
            UIEventListener.Get(toggleShare.gameObject).onClick = OnCheckChange;
        }
        if (toggleExchange != null)
        {
            UIEventListener.Get(toggleExchange.gameObject).onClick = OnCheckChange;
        }
        if (toggleFestival != null)
        {
            UIEventListener.Get(toggleFestival.gameObject).onClick = OnCheckChange;
        }
        if (togglePasswordRed != null)
        {
            UIEventListener.Get(togglePasswordRed.gameObject).onClick = OnCheckChange;
        }
        if (toggleBindPhone != null)
        {
            UIEventListener.Get(toggleBindPhone.gameObject).onClick = OnCheckChange;
        }
        curExchangeInfo = GameCenter.rechargeRewardMng.CurExchangeInfo;
        curFestivalInfo = GameCenter.rechargeRewardMng.CurFestivalInfo;
        // Restores the tab chosen last time. For example, after Exchange was picked the manager
        // holds Exchange, so the rebuilt window checks toggleExchange. The toggle for the stored
        // type is used without a null check, so it must be assigned.
        curSelectToggle = GameCenter.commonRewardMng.RewardSystemTypeToggle;
        switch (curSelectToggle)
        {
            case RewardSystemType.SevenDaysReward:
                toggleSeven.GetComponent<UIToggle>().value = true;
                break;
            case RewardSystemType.PlayerLevelReward:
                toggleLevel.GetComponent<UIToggle>().value = true;
                break;
            case RewardSystemType.OnlineReward:
                toggleOnline.GetComponent<UIToggle>().value = true;
                break;
            case RewardSystemType.SDKReward:
                toggleCDK.GetComponent<UIToggle>().value = true;
                break;
            case RewardSystemType.Sign:
                toggleSign.GetComponent<UIToggle>().value = true;
                break;
            case RewardSystemType.HeroAwake:
                toggleHero.GetComponent<UIToggle>().value = true;
                break;
            case RewardSystemType.EquipImp:
                toggleEquip.GetComponent<UIToggle>().value = true;
                break;
            case RewardSystemType.Gs:
                toggleGs.GetComponent<UIToggle>().value = true;
                break;
            case RewardSystemType.ShareGame:
                toggleShare.GetComponent<UIToggle>().value = true;
                break;
            case RewardSystemType.Exchange:
                toggleExchange.GetComponent<UIToggle>().value = true;
                break;
            case RewardSystemType.Festival:
                toggleFestival.GetComponent<UIToggle>().value = true;
                break;
            case RewardSystemType.PassWordRed:
                togglePasswordRed.GetComponent<UIToggle>().value = true;
                break;
            case RewardSystemType.BindPhone:
                toggleBindPhone.GetComponent<UIToggle>().value = true;
                break;
            default:
                break;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = OncloseWnd;
        }
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    /// <summary>
    /// Recomputes timers, red dots and CDK visibility on every open, so the window shows current
    /// manager data rather than the state from an earlier open.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        RefTimes();
        RefreshRedPoint();
        RefFestivalRedPoint();
        CdkIsShow();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// For the two red-point events, removing the handler before adding it keeps repeated binds
    /// from registering it twice. Unbinding removes all three handlers.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.commonHeroEquipMng.HeroEquipGsRedPiontEvent -= RefreshRedPoint;
            GameCenter.commonHeroEquipMng.HeroEquipGsRedPiontEvent += RefreshRedPoint;
            GameCenter.rechargeRewardMng.GMfestivalRedPiontEvent -= RefFestivalRedPoint;
            GameCenter.rechargeRewardMng.GMfestivalRedPiontEvent += RefFestivalRedPoint;
            GameCenter.littleMapMng.OnFacebookUpdate += CdkIsShow;
        }
        else
        {
            GameCenter.commonHeroEquipMng.HeroEquipGsRedPiontEvent -= RefreshRedPoint;
            GameCenter.rechargeRewardMng.GMfestivalRedPiontEvent -= RefFestivalRedPoint;
            GameCenter.littleMapMng.OnFacebookUpdate -= CdkIsShow;
        }
    }

    /// <summary>
    /// The clicked object is ignored; the current toggle values decide where to go.
    /// </summary>
    private void OnCheckChange(GameObject _go)
    {
        SetCheckChange();
    }

    /// <summary>
    /// Walks the tabs in a fixed order. If a checked tab is this instance's own type, it returns at
    /// once without looking further. Otherwise it records the new type, releases this instance's
    /// GUI and switches to the target. Example: opened as Sign, the player checks the level tab.
    /// toggleSeven is false; toggleLevel is true and differs from Sign, so PlayerLevelReward is
    /// stored, COMMONDREWARD is released and PLAYERLEVELREWARD is shown.
    /// </summary>
    private void SetCheckChange()
    {
        // Every toggle field is read here without a null check, so all of them must be assigned
        // for clicks to be handled.
        if (toggleSeven.value)
        {
            if (curSelectToggle == RewardSystemType.SevenDaysReward)
            {
                return;
            }
            // Stored before switching, so the window built for the new type restores this tab in
            // its own Awake.
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.SevenDaysReward;
            // Runs before the switch and keys off curSelectToggle, so it closes this instance's
            // GUI, not the target's.
            CloseRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.SEVENDAYSREWARD);
        }
        if (toggleLevel.value)
        {
            if (curSelectToggle == RewardSystemType.PlayerLevelReward)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.PlayerLevelReward;
            CloseRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.PLAYERLEVELREWARD);
        }
        if (toggleOnline.value)
        {
            if (curSelectToggle == RewardSystemType.OnlineReward)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.OnlineReward;
            CloseRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.ONLINEREWARD);
        }
        // The CDK tab maps to RewardSystemType.SDKReward and GUIType.SDKREWARD.
        if (toggleCDK.value)
        {
            if (curSelectToggle == RewardSystemType.SDKReward)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.SDKReward;
            CloseRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.SDKREWARD);
        }

        // The sign tab opens GUIType.COMMONDREWARD, and CloseRewardWnd uses the same pairing.
        if (toggleSign.value)
        {
            if (curSelectToggle == RewardSystemType.Sign)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.Sign;
            CloseRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.COMMONDREWARD);
        }
        if (toggleHero.value)
        {
            if (curSelectToggle == RewardSystemType.HeroAwake)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.HeroAwake;
            CloseRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.HEROAWAKE);
        }
        if (toggleEquip.value)
        {
            if (curSelectToggle == RewardSystemType.EquipImp)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.EquipImp;
            CloseRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.EQUIPIMP);
        }
        if (toggleGs.value)
        {
            if (curSelectToggle == RewardSystemType.Gs)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.Gs;
            CloseRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.Gs);
        }
        if (toggleShare.value)
        {
            if (curSelectToggle == RewardSystemType.ShareGame)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.ShareGame;
            CloseRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.SHAREGAME);
        }
        if (toggleExchange.value)
        {
            if (curSelectToggle == RewardSystemType.Exchange)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.Exchange;
            CloseRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.EXCHANGE);
        }
        if (toggleFestival.value)
        {
            if (curSelectToggle == RewardSystemType.Festival)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.Festival;
            CloseRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.FESTIVAL);
        }
        if (togglePasswordRed.value)
        {
            if (curSelectToggle == RewardSystemType.PassWordRed)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.PassWordRed;
            CloseRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.PASSWORDRED);
        }
        if (toggleBindPhone.value)
        {
            if(curSelectToggle == RewardSystemType.BindPhone)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.BindPhone;
            CloseRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.BINDPHONEWND);
        }
    }

    private void OpenWndAlongToggle()
    {
    }

    public void ChangeSubWnd(RewardSystemType _type)
    {
    }

    /// <summary>
    /// The close button releases only the GUI that belongs to this instance's type.
    /// </summary>
    void OncloseWnd(GameObject _obj)
    {
        CloseRewardWnd();
    }

    /// <summary>
    /// Maps curSelectToggle to its GUIType and releases that GUI. The mapping must stay in step
    /// with the one in SetCheckChange; for example, Sign releases COMMONDREWARD. A type without a
    /// case releases nothing.
    /// </summary>
    private void CloseRewardWnd()
    {
        switch (curSelectToggle)
        {
            case RewardSystemType.SevenDaysReward:
                GameCenter.uIMng.ReleaseGUI(GUIType.SEVENDAYSREWARD);
                break;
            case RewardSystemType.PlayerLevelReward:
                GameCenter.uIMng.ReleaseGUI(GUIType.PLAYERLEVELREWARD);
                break;
            case RewardSystemType.OnlineReward:
                GameCenter.uIMng.ReleaseGUI(GUIType.ONLINEREWARD);
                break;
            case RewardSystemType.SDKReward:
                GameCenter.uIMng.ReleaseGUI(GUIType.SDKREWARD);
                break;
            case RewardSystemType.Sign:
                GameCenter.uIMng.ReleaseGUI(GUIType.COMMONDREWARD);
                break;
            case RewardSystemType.HeroAwake:
                GameCenter.uIMng.ReleaseGUI(GUIType.HEROAWAKE);
                break;
            case RewardSystemType.EquipImp:
                GameCenter.uIMng.ReleaseGUI(GUIType.EQUIPIMP);
                break;
            case RewardSystemType.Gs:
                GameCenter.uIMng.ReleaseGUI(GUIType.Gs);
                break;
            case RewardSystemType.ShareGame:
                GameCenter.uIMng.ReleaseGUI(GUIType.SHAREGAME);
                break;
            case RewardSystemType.Exchange:
                GameCenter.uIMng.ReleaseGUI(GUIType.EXCHANGE);
                break;
            case RewardSystemType.Festival:
                GameCenter.uIMng.ReleaseGUI(GUIType.FESTIVAL);
                break;
            case RewardSystemType.PassWordRed:
                GameCenter.uIMng.ReleaseGUI(GUIType.PASSWORDRED);
                break;
            case RewardSystemType.BindPhone:
                GameCenter.uIMng.ReleaseGUI(GUIType.BINDPHONEWND);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Each tip is shown exactly when its manager collection is non-empty. For example, one
    /// hero-awake entry shows heroTip, and zero hides it. A missing tip object is skipped, but its
    /// count is still read. Also runs on the hero-equip red-point event.
    /// </summary>
    private void RefreshRedPoint()
    {
        if (GameCenter.commonHeroEquipMng.HeroAwakeRedPoint.Count == 0)
        {
            if (heroTip != null)
            {
                heroTip.SetActive(false);
            }
        }
        else
        {
            if (heroTip != null)
            {
                heroTip.SetActive(true);
            }
        }
        if (GameCenter.commonHeroEquipMng.EquipImpRedPoint.Count == 0)
        {
            if (equipTip != null)
            {
                equipTip.SetActive(false);
            }
        }
        else
        {
            if (equipTip != null)
            {
                equipTip.SetActive(true);
            }
        }
        if (GameCenter.commonHeroEquipMng.GsImpRedPoint.Count == 0)
        {
            if (gsTip != null)
            {
                gsTip.SetActive(false);
            }
        }
        else
        {
            if (gsTip != null)
            {
                gsTip.SetActive(true);
            }
        }

    }

    /// <summary>
    /// Same rule for the festival tip: shown while the festival red-point collection has any entry.
    /// Also runs on the festival red-point event.
    /// </summary>
    private void RefFestivalRedPoint()
    {
        if (GameCenter.rechargeRewardMng.FestivalRedPoint.Count == 0)
        {
            if (festivalTip != null)
            {
                festivalTip.SetActive(false);
            }
        }
        else
        {
            if (festivalTip != null)
            {
                festivalTip.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Public and subscribed to OnFacebookUpdate, so the tab follows the flag while the window is
    /// bound. Only the value 1 shows it; 0 or any other value hides it.
    /// </summary>
    public void CdkIsShow()
    {
        if (toggleCDK != null)
        {
            toggleCDK.gameObject.SetActive(GameCenter.littleMapMng.facebookIsOpen == 1);
        }
    }

    /// <summary>
    /// Starts the three countdowns. A value of 0 or below hides the related tabs at once, and a
    /// positive one hides them when its timer runs out. Timeout handlers are assigned with =, so
    /// reopening the window replaces them rather than stacking them.
    /// </summary>
    private void RefTimes()
    {
        if (timeLab != null)
        {
            timeLab.gameObject.SetActive(true);
            // ActivitiesTimes goes to the timer as it is. The exchange and festival branches
            // instead turn an end stamp into the time remaining.
            if (GameCenter.commonHeroEquipMng.ActivitiesTimes > 0)
            {
                timeLab.StartIntervalTimer(GameCenter.commonHeroEquipMng.ActivitiesTimes);
                // On expiry the three activity GUIs are released regardless of which tab is open,
                // and then their tabs are hidden.
                timeLab.onTimeOut = delegate(GameObject x)
                {
                    timeLab.gameObject.SetActive(false);
                    GameCenter.uIMng.ReleaseGUI(GUIType.HEROAWAKE);
                    GameCenter.uIMng.ReleaseGUI(GUIType.EQUIPIMP);
                    GameCenter.uIMng.ReleaseGUI(GUIType.Gs);
                    HideToggle();
                };
            }
            else
            {
                HideToggle();
            }

        }

        if (exchangeTimeLab != null)
        {
            exchangeTimeLab.gameObject.SetActive(true);
            // HasEnd is treated as an end stamp in the units of TimeStamp.TimeNowToInt. For
            // example, HasEnd 1000 with now at 940 starts a 60-unit countdown. A HasEnd of 0 hides
            // the exchange tab immediately.
            if (curExchangeInfo.HasEnd > 0)
            {
                exchangeTimeLab.StartIntervalTimer((int)(curExchangeInfo.HasEnd - TimeStamp.TimeNowToInt()));
                exchangeTimeLab.onTimeOut = delegate(GameObject x)
                {
                    exchangeTimeLab.gameObject.SetActive(false);
                    GameCenter.uIMng.ReleaseGUI(GUIType.EXCHANGE);
                    toggleExchange.gameObject.SetActive(false);
                    // Unchecking after hiding keeps SetCheckChange, which reads values and not
                    // visibility, from acting on the hidden tab.
                    toggleExchange.Set(false);
                    // Re-lays out the grid so the tab positions account for the hidden toggle.
                    gridToggle.Reposition();
                };
            }
            else
            {
                toggleExchange.gameObject.SetActive(false);
                toggleExchange.Set(false);
                gridToggle.Reposition();
            }

        }
        if (festivalTimeLab != null)
        {
            festivalTimeLab.gameObject.SetActive(true);
            // Same rule as for exchange, applied to the festival end stamp and tab.
            if (curFestivalInfo.HasEnd > 0)
            {
                festivalTimeLab.StartIntervalTimer((int)(curFestivalInfo.HasEnd - TimeStamp.TimeNowToInt()));
                festivalTimeLab.onTimeOut = delegate(GameObject x)
                {
                    festivalTimeLab.gameObject.SetActive(false);
                    GameCenter.uIMng.ReleaseGUI(GUIType.FESTIVAL);
                    toggleFestival.gameObject.SetActive(false);
                    toggleFestival.Set(false);
                    gridToggle.Reposition();
                };
            }
            else
            {
                toggleFestival.gameObject.SetActive(false);
                toggleFestival.Set(false);
                gridToggle.Reposition();
            }

        }
    }

    /// <summary>
    /// Hides the shared timer label and the hero, equip and Gs tabs, unchecks those tabs, then
    /// re-lays out the grid. Unchecking matters because SetCheckChange acts on any toggle whose
    /// value is true, visible or not.
    /// </summary>
    private void HideToggle()
    {
        if (timeLab != null)
        {
            timeLab.gameObject.SetActive(false);
        }
        if (toggleHero != null)
        {
            toggleHero.gameObject.SetActive(false);
        }
        if (toggleEquip != null)
        {
            toggleEquip.gameObject.SetActive(false);
        }
        if (toggleGs != null)
        {
            toggleGs.gameObject.SetActive(false);
        }
        if (toggleHero != null)
        {
            toggleHero.Set(false);
        }
        if (toggleEquip != null)
        {
            toggleEquip.Set(false);
        }
        if (toggleGs != null)
        {
            toggleGs.Set(false);
        }
        if (gridToggle != null)
        {
            gridToggle.Reposition();
        }
    }

    private void HideWeiXinToggle()
    {
        if (toggleShare != null)
        {
            toggleShare.gameObject.SetActive(false);
            toggleShare.Set(false);
        }
        if (gridToggle != null)
        {
            gridToggle.Reposition();
        }
    }
}
