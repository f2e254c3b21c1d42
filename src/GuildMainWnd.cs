/*
 * Hosts the guild sub-windows behind four toggles and keeps a red-dot marker in step with the
 * manager's new-applicant flag. When a toggle changes, OpenWndByType takes the index of the first
 * checked toggle as a GuildWndType and switches to the matching sub-window. InitSubWndState goes
 * the other way, checking the toggle that matches the requested sub-window. The marker is
 * refreshed when the window opens and whenever the manager raises its tip-change event. Awake also
 * asks the server for delate info and, for players already in a guild, for red-box times.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 公会主窗口
/// </summary>
public class GuildMainWnd : GUIBase
{

    //子模块窗口
    public GuildBaseWnd baseWnd;
    public GuildBuildingWnd buildingWnd;
    public GuildDungeonWnd dungeonWnd;

    //各类红点提示
    public GameObject baseTip;

    /// <summary>
    /// The order must match GuildWndType values 0 to 3, because OpenWndByType casts the toggle
    /// index straight to that enum; MALL (4) has no toggle.
    /// </summary>
    public UIToggle[] toggles = new UIToggle[4];

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;

        GameCenter.guildMng.C2S_AskDelateInfo();

        //查询红包次数
        if (GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild)
            GameCenter.guildMng.C2S_RequestRedBoxTimes();
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // The flag may have changed while the window was closed, so the marker is set again on
        // every open.
        ShowTip();
    }

    protected override void OnClose()
    {
        base.OnClose();

        //公会子界面关闭刷新任务界面
        if (GameCenter.taskMng.OnRefreshTaskWndGird != null) GameCenter.taskMng.OnRefreshTaskWndGird();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        GameCenter.guildMng.OnTipChangeEvent += ShowTip;

        if (_bind)
        {
            for (int i = 0; i < toggles.Length; i++)
            {
                EventDelegate.Add(toggles[i].onChange, OpenWndByType);
            }
        }
        else
        {
            GameCenter.guildMng.OnTipChangeEvent -= ShowTip;

            for (int i = 0; i < toggles.Length; i++)
            {
                EventDelegate.Remove(toggles[i].onChange, OpenWndByType);
            }

        }
    }

    void OnDisable()
    {
        GameCenter.guildMng.OnTipChangeEvent -= ShowTip;

        CloseAllSubWnd();

    }


    /// <summary>
    /// 设置初始打开子窗口
    /// </summary>
    protected override void InitSubWndState()
    {
        base.InitSubWndState();

        switch (curSubGUIType)
        {
            case SubGUIType.GUILDINFO:

                // In NGUI, setting value raises onChange, so once the toggles are bound this also
                // runs OpenWndByType and opens the sub-window.
                if (toggles[0].gameObject != null)
                {
                    toggles[0].value = true;
                }


                break;

            case SubGUIType.GUILDBUILDING:

                if (toggles[1].gameObject != null)
                {
                    toggles[1].value = true;
                }

                break;

            case SubGUIType.GUILDDUNGEON:

                if (toggles[2].gameObject != null)
                {
                    toggles[2].value = true;
                }

                break;

            case SubGUIType.GUILDEDAILY:
                if (toggles[3].gameObject != null)
                {
                    toggles[3].value = true;
                }
                break;
        }
    }

    /// <summary>
    /// onChange fires for the toggle that turns off as well as the one that turns on, so the method
    /// scans for the checked toggle instead of trusting the sender. For example, states [off, off,
    /// on, off] give i = 2, DUNGEON, GUILDDUNGEON. If no toggle is on, the type stays BASE.
    /// </summary>
    void OpenWndByType()
    {
        GuildWndType type = GuildWndType.BASE;
        for (int i = 0; i < toggles.Length; ++i)
        {
            if (toggles[i].value)
            {
                type = (GuildWndType)i;
                break;
            }
        }

        switch (type)
        {
            case GuildWndType.BASE:

                SwitchToSubWnd(SubGUIType.GUILDINFO);

                break;

            case GuildWndType.BUILDING:



                SwitchToSubWnd(SubGUIType.GUILDBUILDING);
                break;

            case GuildWndType.DUNGEON:



                SwitchToSubWnd(SubGUIType.GUILDDUNGEON);
                break;

            case GuildWndType.Task:
                SwitchToSubWnd(SubGUIType.GUILDEDAILY);
                break;
            // No sub-window is opened for this value.
            case GuildWndType.MALL:
                break;
            default:
                break;
        }



    }

    void CloseAllSubWnd()
    {
        baseWnd.CloseUI();
        buildingWnd.CloseUI();
        dungeonWnd.CloseUI();
    }

    void ShowTip()
    {
        // The marker shows exactly when the manager reports a new applicant.
        baseTip.SetActive(GameCenter.guildMng.NewMemberTip);
    }

    public enum GuildWndType
    {
        BASE = 0,//公会
        BUILDING = 1,//建设
        DUNGEON = 2, //副本
        Task = 3,//冲锋令
        MALL = 4,//商会
    }



}
