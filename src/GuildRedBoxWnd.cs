/*
 * Guild red box window. On Awake it requests the red box times and info, and it redraws on the
 * guild manager's timer and info update events. Refresh fills inspector-assigned entries from the
 * red box config table. While RedBoxTimes is positive, Refresh also runs a countdown that asks the
 * server for the times again when it ends. RefreshInfo shows either an empty state or the current
 * red box: the sender's head icon, name, diamonds, and remaining count over total. Entries are
 * kept by config id in allItems, so later refreshes reuse them.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildRedBoxWnd : GUIBase
{
    public GameObject clostBtn;
    public UITimer timers;
    public GameObject timerObj;

    public GameObject noneObj;
    public GameObject hasObj;
    public UILabel nowNum;
    public GameObject lastObj;
    public UISprite icon;
    public UILabel playerName;
    public UILabel diamond;

    /// <summary>
    /// Maps config id to the entry filled from the matching prefab slot; each id is added at most
    /// once.
    /// </summary>
    Dictionary<int, GuildRedBoxUI> allItems = new Dictionary<int, GuildRedBoxUI>();

    /// <summary>
    /// Config ids 1 to 3 map to slots 0 to 2, so the array length caps how many ids can appear.
    /// </summary>
    public GuildRedBoxUI[] prefab = new GuildRedBoxUI[3];

    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (clostBtn != null)
        {
            UIEventListener.Get(clostBtn.gameObject).onClick = ClickClose;
        }
        // Both requests are sent once, when the component wakes; their replies are handled by the
        // update events bound in HandEvent.
        GameCenter.guildMng.C2S_RequestRedBoxTimes();
        GameCenter.guildMng.C2S_RequestRedBoxInfo();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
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
            GameCenter.guildMng.OnGuildRedBoxTimerUpdate += Refresh;
            GameCenter.guildMng.OnGuildRedBoxInfoUpdate += RefreshInfo;
        }
        else
        {
            GameCenter.guildMng.OnGuildRedBoxTimerUpdate -= Refresh;
            GameCenter.guildMng.OnGuildRedBoxInfoUpdate -= RefreshInfo;
        }
    }

    private void ClickClose(GameObject _obj)
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.GUILDREDBOX);
    }

    private void Refresh()
    {
        FDictionary fDic = ConfigMng.Instance.GetGuildRedBoxRefTable();

        foreach (GuildRedBoxRef temp in fDic.Values)
        {
            if (allItems.ContainsKey(temp.id) == false)
            {
                // An id above the array length, or one whose slot was left empty, gets no entry;
                // e.g. with three slots, id 4 is skipped.
                if (temp.id <= prefab.Length && null != prefab[temp.id - 1])
                {
                    prefab[temp.id - 1].SetData(fDic[temp.id] as GuildRedBoxRef);
                    allItems.Add(temp.id, prefab[temp.id - 1]);
                }
            }
            else
            {
                // Ids already known are refilled and reactivated, so their send buttons follow the
                // latest RedBoxTimes.
                allItems[temp.id].SetData(fDic[temp.id] as GuildRedBoxRef);
                allItems[temp.id].gameObject.SetActive(true);
            }
        }

        if (0 < GameCenter.guildMng.RedBoxTimes)
        {
            if (null != timerObj)
            {
                timerObj.SetActive(true);
            }
            if (null != timers)
            {
                timers.gameObject.SetActive(true);
                timers.timeShowMode = UITimer.TimeShowMode.ChineseForHour;
                // RedBoxTimes is added to the seconds since startup to give the timer its end
                // point; e.g. 600 at 1200 seconds since startup gives 1800.
                timers.StartTimer(GameCenter.guildMng.RedBoxTimes + (int)UnityEngine.Time.realtimeSinceStartup);
                // When the countdown ends, the timer and its container are hidden and the server
                // is asked for RedBoxTimes again.
                timers.onTimeOut = (x) =>
                    {
                        timers.gameObject.SetActive(false);
                        if (null != timerObj)
                        {
                            timerObj.SetActive(false);
                        }
                        GameCenter.guildMng.C2S_RequestRedBoxTimes();
                    };
            }
        }
        else
        {
            if (null != timerObj)
            {
                timerObj.SetActive(false);
            }
            if (null != timers)
            {
                timers.gameObject.SetActive(false);
            }
        }
    }

    private void RefreshInfo()
    {
        // A HasUID of 0 shows the empty state and skips every sender detail.
        if (0 == GameCenter.guildMng.HasUID)
        {
            if (null != noneObj)
            {
                noneObj.SetActive(true);
            }
            if (null != hasObj)
            {
                hasObj.SetActive(false);
            }
        }
        else
        {
            if (null != noneObj)
            {
                noneObj.SetActive(false);
            }
            if (null != hasObj)
            {
                hasObj.SetActive(true);
            }
            // A remaining count of 0 shows lastObj in place of the count label.
            if (0 == GameCenter.guildMng.HasRestRedCount)
            {
                if (null != nowNum)
                {
                    nowNum.gameObject.SetActive(false);
                }
                if (null != lastObj)
                {
                    lastObj.SetActive(true);
                }
            }
            else
            {
                if (null != lastObj)
                {
                    lastObj.SetActive(false);
                }
                if (null != nowNum)
                {
                    nowNum.gameObject.SetActive(true);
                    // The total comes from the config whose diamond amount matches SendDiamond.
                    // Without a match the label keeps its earlier text. E.g. 5 remaining of a box
                    // that gives 20 is shown as 5/20.
                    GuildRedBoxRef data = ConfigMng.Instance.GetGuildRedBoxDiamondRef(GameCenter.guildMng.SendDiamond);
                    if (data != null)
                    {
                        nowNum.text = GameCenter.guildMng.HasRestRedCount + "/" + data.giveNumVal;
                    }
                }
            }
            if (null != icon)
            {
                // The head icon is chosen by the sender's Prof. Without a matching player config,
                // the sprite stays as it was.
                PlayerConfig pConfig = ConfigMng.Instance.GetPlayerConfig(GameCenter.guildMng.Prof);
                if (pConfig != null)
                {
                    icon.spriteName = pConfig.res_head_Icon;
                }
            }
            if (null != playerName)
            {
                playerName.text = GameCenter.guildMng.Name;
            }
            if (null != diamond)
            {
                diamond.text = GameCenter.guildMng.SendDiamond.ToString();
            }
        }
    }
}
