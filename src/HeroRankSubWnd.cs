/*
 * Shows the hero ranking tab. Refresh reads the player's own rank and the ranked list from
 * openServiceMng and fills a fixed set of scene-placed OpenServiceItemUI slots, matched to list
 * entries by index. RefTimes runs the ranking countdown. Refresh runs on open and again whenever
 * either hero update event fires while HandEvent has them bound.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.GlobeDefine;

public class HeroRankSubWnd : SubWnd
{
    public UIGrid grid;
    public UITimer timerLab;
    public UILabel rankLab;
    public GameObject norankObj;

    /// <summary>
    /// Slots already handed a list entry, keyed by their list index; a key is added only for an
    /// index that has a non-null prefab slot.
    /// </summary>
    private Dictionary<int, OpenServiceItemUI> allItems = new Dictionary<int, OpenServiceItemUI>();
    /// <summary>
    /// Scene-placed rows, one per rank position; list entries at or beyond its length get no row.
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
            GameCenter.openServiceMng.OnOpenHeroUpdate += Refresh;
            GameCenter.openServiceMng.OnReceiveOpenHeroUpdate += Refresh;
        }
        else
        {
            GameCenter.openServiceMng.OnOpenHeroUpdate -= Refresh;
            GameCenter.openServiceMng.OnReceiveOpenHeroUpdate -= Refresh;
        }
    }

    private void RefTimes()
    {
        if (timerLab != null)
        {
            timerLab.gameObject.SetActive(true);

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
        // A rank of 0 stands for no rank and shows norankObj in place of the number.
        if (GameCenter.openServiceMng.HeroMyRank != 0)
        {
            if (rankLab != null)
            {
                rankLab.gameObject.SetActive(true);
                rankLab.text = GameCenter.openServiceMng.HeroMyRank.ToString();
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

        List<OpenServiceHeroInfo> list = GameCenter.openServiceMng.openHeroInfoList;
        for (int i = 0; i < list.Count; i++)
        {
            // On first use a slot is only filled and registered, and its active state is left as
            // in the scene; later refreshes refill it and turn it on.
            if (allItems.ContainsKey(i) == false)
            {
                if (i < prefab.Length && prefab[i] != null)
                {
                    prefab[i].HeroSetData(list[i]);
                    allItems.Add(i, prefab[i]);
                }
            }
            else
            {
                allItems[i].HeroSetData(list[i]);
                allItems[i].gameObject.SetActive(true);
            }
        }

        // Hides slots whose index lies beyond the current list; a list that shrinks from 6 to 4
        // entries hides the slots under keys 4 and 5.
        foreach (KeyValuePair<int, OpenServiceItemUI> item in allItems)
        {
            if (item.Key >= list.Count && item.Value != null)
            {
                item.Value.gameObject.SetActive(false);
            }
        }

        if (grid != null)
        {
            grid.Reposition();
        }
    }
}
