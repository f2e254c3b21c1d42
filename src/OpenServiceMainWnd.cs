/*
 * Main window of the opening-service event, with one toggle per ranking tab. On open it asks the
 * server for both countdowns and the four ranking infos. It then draws the red dots, the
 * whole-event countdown and the tab countdown from the values openServiceMng already holds, and
 * the bound events redraw each of these on update. When the whole-event time is 0 or less, or its
 * countdown ends, the window releases itself. When the ranking time is 0 or less, or ends, the
 * four ranking toggles are hidden and the guild tab is forced.
 */
using UnityEngine;
using Games.GlobeDefine;

public class OpenServiceMainWnd : GUIBase
{
    public UIGrid grid;
    public UIToggle levelToggle;
    public GameObject levelTip;
    public UIToggle warfareToggle;
    public GameObject warfareTip;
    public UIToggle heroToggle;
    public GameObject heroTip;
    public UIToggle gsToggle;
    public GameObject gsTip;
    public UIToggle guildToggle;
    public UITimer timerLab;
    public UITimer wholeTimerLab;
    void Awake()
    {
        // Every toggle click goes through SetCheckChange, which reads each toggle's value rather
        // than the clicked object.
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        if (levelToggle != null)
        {
            UIEventListener.Get(levelToggle.gameObject).onClick = OnCheckChange;
        }
        if (warfareToggle != null)
        {
            UIEventListener.Get(warfareToggle.gameObject).onClick = OnCheckChange;
        }
        if (heroToggle != null)
        {
            UIEventListener.Get(heroToggle.gameObject).onClick = OnCheckChange;
        }
        if (gsToggle != null)
        {
            UIEventListener.Get(gsToggle.gameObject).onClick = OnCheckChange;
        }
        if (guildToggle != null)
        {
            UIEventListener.Get(guildToggle.gameObject).onClick = OnCheckChange;
        }
    }

    /// <summary>
    /// 分类型请求开服服务数据
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        // The Ref calls below read the values the manager holds at this moment; HandEvent binds
        // the update events that call them again.
        GameCenter.openServiceMng.C2S_ReqOpenServiceWholeTimer();
        GameCenter.openServiceMng.C2S_ReqOpenServiceTimer();
        GameCenter.openServiceMng.C2S_ReqOpenServiceInfo(OpenServiceType.Level);
        GameCenter.openServiceMng.C2S_ReqOpenServiceInfo(OpenServiceType.Warfare);
        GameCenter.openServiceMng.C2S_ReqOpenServiceInfo(OpenServiceType.Hero);
        GameCenter.openServiceMng.C2S_ReqOpenServiceInfo(OpenServiceType.Gs);
        RefRedPoint();
        RefTimes();
        RefToggle();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            // Each handler is removed again on unbind, so a closed window stops reacting to
            // manager updates.
            GameCenter.openServiceMng.OnOpenServiceRedPointUpdate += RefRedPoint;
            GameCenter.openServiceMng.OnOpenServiceWholeTimerEvent += RefTimes;
            GameCenter.openServiceMng.OnOpenServiceTimerEvent += RefToggle;
        }
        else
        {
            GameCenter.openServiceMng.OnOpenServiceRedPointUpdate -= RefRedPoint;
            GameCenter.openServiceMng.OnOpenServiceWholeTimerEvent -= RefTimes;
            GameCenter.openServiceMng.OnOpenServiceTimerEvent -= RefToggle;
        }
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();

        // Turns on the toggle that matches the sub-window this window was opened with, then lets
        // SetCheckChange switch to it.
        switch (curSubGUIType)
        {
            case SubGUIType.OPENLEVELRANK:
                if (levelToggle.gameObject != null)
                {
                    levelToggle.value = true;
                }
                break;
            case SubGUIType.OPENWARFARE:
                if (warfareToggle.gameObject != null)
                {
                    warfareToggle.value = true;
                }
                break;
            case SubGUIType.OPENHERORANK:
                if (heroToggle.gameObject != null)
                {
                    heroToggle.value = true;
                }
                break;
            case SubGUIType.OPENGSRANK:
                if (gsToggle.gameObject != null)
                {
                    gsToggle.value = true;
                }
                break;
            case SubGUIType.OPENGUILDRANK:
                if (guildToggle.gameObject != null)
                {
                    guildToggle.value = true;
                }
                break;
        }

        SetCheckChange();
    }

    private void OnCheckChange(GameObject _go)
    {
        SetCheckChange();
    }

    /// <summary>
    /// Checks the toggles in the order level, warfare, hero, Gs, guild and calls SwitchToSubWnd for
    /// each one that is on; when more than one is on, the last one in this order is switched to
    /// last.
    /// </summary>
    private void SetCheckChange()
    {
        if (levelToggle.value)
        {
            SwitchToSubWnd(SubGUIType.OPENLEVELRANK);
        }
        if (warfareToggle.value)
        {
            SwitchToSubWnd(SubGUIType.OPENWARFARE);
        }
        if (heroToggle.value)
        {
            SwitchToSubWnd(SubGUIType.OPENHERORANK);
        }
        if (gsToggle.value)
        {
            SwitchToSubWnd(SubGUIType.OPENGSRANK);
        }
        if (guildToggle.value)
        {
            SwitchToSubWnd(SubGUIType.OPENGUILDRANK);
        }

    }

    /// <summary>
    /// Each tab's dot mirrors the matching manager flag; a tab without a dot object is skipped.
    /// </summary>
    private void RefRedPoint()
    {
        if (levelTip != null)
        {
            if (GameCenter.openServiceMng.LevelOpenServiceRed)
            {
                levelTip.SetActive(true);
            }
            else
            {
                levelTip.SetActive(false);
            }
        }
        if (warfareTip != null)
        {
            if (GameCenter.openServiceMng.WarfareOpenServiceRed)
            {
                warfareTip.SetActive(true);
            }
            else
            {
                warfareTip.SetActive(false);
            }
        }
        if (heroTip != null)
        {
            if (GameCenter.openServiceMng.HeroOpenServiceRed)
            {
                heroTip.SetActive(true);
            }
            else
            {
                heroTip.SetActive(false);
            }
        }
        if (gsTip != null)
        {
            if (GameCenter.openServiceMng.GsOpenServiceRed)
            {
                gsTip.SetActive(true);
            }
            else
            {
                gsTip.SetActive(false);
            }
        }
    }

    /// <summary>
    /// With OpenServiceWholeTimes of 0 or less, the whole window is released at once; otherwise
    /// wholeTimerLab counts down and releases it on timeout. Nothing happens when wholeTimerLab is
    /// unassigned.
    /// </summary>
    private void RefTimes()
    {
        if (wholeTimerLab != null)
        {
            wholeTimerLab.gameObject.SetActive(true);
            if (GameCenter.openServiceMng.OpenServiceWholeTimes > 0)
            {
                wholeTimerLab.StartIntervalTimer((int)GameCenter.openServiceMng.OpenServiceWholeTimes);
                // onTimeOut is assigned rather than added to, so reopening the window replaces the
                // earlier handler instead of stacking them.
                wholeTimerLab.onTimeOut = delegate (GameObject x)
                {
                    GameCenter.uIMng.ReleaseGUI(GUIType.OPENSERVICEACT);
                };
            }
            else
            {
                GameCenter.uIMng.ReleaseGUI(GUIType.OPENSERVICEACT);
            }
        }
    }

    /// <summary>
    /// Ranking tabs last only while OpenServiceTimes is above 0. At 0 or less, or when the
    /// countdown ends, the level, warfare, hero and Gs toggles are hidden and switched off. The
    /// grid is then relaid without them, and guildToggle is set so only the guild sub-window
    /// remains.
    /// </summary>
    private void RefToggle()
    {
        if (timerLab != null)
        {
            timerLab.gameObject.SetActive(true);
            if (GameCenter.openServiceMng.OpenServiceTimes > 0)
            {
                timerLab.StartIntervalTimer((int)GameCenter.openServiceMng.OpenServiceTimes);
                timerLab.onTimeOut = delegate (GameObject x)
                {
                    if (levelToggle != null)
                    {
                        levelToggle.gameObject.SetActive(false);
                        // Set(false) clears the toggle as well as hiding it, so SetCheckChange
                        // won't switch back to this tab.
                        levelToggle.Set(false);
                    }
                    if (warfareToggle != null)
                    {
                        warfareToggle.gameObject.SetActive(false);
                        warfareToggle.Set(false);
                    }
                    if (heroToggle != null)
                    {
                        heroToggle.gameObject.SetActive(false);
                        heroToggle.Set(false);
                    }
                    if (gsToggle != null)
                    {
                        gsToggle.gameObject.SetActive(false);
                        gsToggle.Set(false);
                    }
                    if (grid != null)
                    {
                        grid.Reposition();
                    }
                    // The guild tab is selected and switched to directly here, rather than through
                    // SetCheckChange.
                    guildToggle.value = true;
                    SwitchToSubWnd(SubGUIType.OPENGUILDRANK);
                };
            }
            else
            {
                // Same teardown as the timeout handler, run at once when no ranking time is left.
                if (levelToggle != null)
                {
                    levelToggle.gameObject.SetActive(false);
                    levelToggle.Set(false);
                }
                if (warfareToggle != null)
                {
                    warfareToggle.gameObject.SetActive(false);
                    warfareToggle.Set(false);
                }
                if (heroToggle != null)
                {
                    heroToggle.gameObject.SetActive(false);
                    heroToggle.Set(false);
                }
                if (gsToggle != null)
                {
                    gsToggle.gameObject.SetActive(false);
                    gsToggle.Set(false);
                }

                if (grid != null)
                {
                    grid.Reposition();
                }
                guildToggle.value = true;
                SwitchToSubWnd(SubGUIType.OPENGUILDRANK);
            }
        }
    }
}
