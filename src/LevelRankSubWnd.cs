/*
 * Shows the level ranking tab. Refresh fills scene-placed OpenServiceItemUI slots by index from
 * openLevelInfoList and shows either the player's own rank or the no-rank marker. RefTimes starts
 * the ranking countdown. Refresh runs on open and again whenever either level update event fires
 * while HandEvent has them bound.
 */
using UnityEngine;
using Games.GlobeDefine;
using System.Collections.Generic;

public class LevelRankSubWnd : SubWnd
{
    public UIGrid grid;
    public UITimer timerLab;
    public UILabel rankLab;
    public GameObject norankObj;

    private Dictionary<int, OpenServiceItemUI> allItems = new Dictionary<int, OpenServiceItemUI>();
    /// <summary>
    /// Fixed rows by rank position; entries at or beyond prefab.Length, or with a null slot, are
    /// skipped.
    /// </summary>
    public OpenServiceItemUI[] prefab = new OpenServiceItemUI[7];

    void Awake()
    {
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
        RefTimes();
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
            GameCenter.openServiceMng.OnOpenLevelUpdate += Refresh;
            GameCenter.openServiceMng.OnReceiveOpenLevelUpdate += Refresh;
        }
        else
        {
            GameCenter.openServiceMng.OnOpenLevelUpdate -= Refresh;
            GameCenter.openServiceMng.OnReceiveOpenLevelUpdate -= Refresh;
        }
    }

    private void RefTimes()
    {
        if (timerLab != null)
        {
            timerLab.gameObject.SetActive(true);
            // OpenServiceTimes of 0 or less hides the countdown without starting it; otherwise the
            // label hides itself when the timer runs out.
            if (GameCenter.openServiceMng.OpenServiceTimes > 0)
            {
                timerLab.StartIntervalTimer((int)GameCenter.openServiceMng.OpenServiceTimes);
                timerLab.onTimeOut = delegate (GameObject x)
                {
                    timerLab.gameObject.SetActive(false);
                };
            }
            else
            {
                timerLab.gameObject.SetActive(false);
            }
        }
    }

    private void Refresh()
    {
        #region 按最新的数据刷新界面
        // LevelMyRank of 0 means the player is unranked, so norankObj replaces the rank number.
        if (GameCenter.openServiceMng.LevelMyRank != 0)
        {
            if (rankLab != null)
            {
                rankLab.gameObject.SetActive(true);
                rankLab.text = GameCenter.openServiceMng.LevelMyRank.ToString();
            }
            if (norankObj != null)
            {
                norankObj.SetActive(false);
            }
        }
        else
        {
            if (rankLab != null)
            {
                rankLab.gameObject.SetActive(false);
            }
            if (norankObj != null)
            {
                norankObj.SetActive(true);
            }
        }
        List<OpenServiceInfo> list = GameCenter.openServiceMng.openLevelInfoList;
        for (int i = 0; i < list.Count; i++)
        {
            // New indices register their prefab slot after filling it, while known indices are
            // refilled and switched on; slots whose index is past the current list count are left
            // as they were.
            if (allItems.ContainsKey(i) == false)
            {
                if (i < prefab.Length && prefab[i] != null)
                {
                    prefab[i].LevelSetData(list[i]);
                    allItems.Add(i, prefab[i]);
                }
            }
            else
            {
                allItems[i].LevelSetData(list[i]);
                allItems[i].gameObject.SetActive(true);
            }
        }

        if (grid != null)
        {
            grid.Reposition();
        }
        #endregion
    }
}
