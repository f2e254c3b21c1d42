/*
 * Shows recommended players in a grid of reusable rows. Awake wires the close, refresh and add-all
 * buttons once. HandEvent subscribes RefreshRecommendFriend to the recommend and friend update
 * events of GameCenter.newMyFriendMng. Requests go out through GameCenter.myFriendMng, while the
 * rows are drawn from newMyFriendMng.RecommendFriendsDic, copied into its recommendList on each
 * refresh. An empty result shows the noFriend object instead of rows.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RecommendWnd : GUIBase
{
    protected GameObject go;

    #region  I/O define
    public GameObject closeRecomnendBtn;
    public UIButton refreshBtn;
    public UIButton addAllBtn;
    public GameObject noFriend;

    public UIGrid recomFriendgrid;
    #endregion

    /// <summary>
    /// Row pool keyed by index: items are created once per index and reused, and a refresh only
    /// hides them.
    /// </summary>
    private Dictionary<int, MyFriendSingle> recommendAllItems = new Dictionary<int, MyFriendSingle>();



    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.WINDOW_UI;
        if (closeRecomnendBtn != null)
            UIEventListener.Get(closeRecomnendBtn.gameObject).onClick = CloseRecommendWnd;
        if (refreshBtn != null)
            UIEventListener.Get(refreshBtn.gameObject).onClick = RefreshRecommend;
        if (addAllBtn != null)
            UIEventListener.Get(addAllBtn.gameObject).onClick = AddAllRecommend;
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
        if (_bind)
        {
                GameCenter.newMyFriendMng.OnRecommendFriendsUpdate += RefreshRecommendFriend;
                GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate += RefreshRecommendFriend;
        }
        else
        {
                GameCenter.newMyFriendMng.OnRecommendFriendsUpdate -= RefreshRecommendFriend;
                GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate -= RefreshRecommendFriend;
        }
    }

    private void CloseRecommendWnd(GameObject _go)
    {
        // Clearing the dictionary forgets the current rows without destroying them, so the next
        // refresh creates new items for every index.
        recommendAllItems.Clear();
        GameCenter.uIMng.ReleaseGUI(GUIType.RECOMMENDFRIENDS);
    }

    private void RefreshRecommend(GameObject _go)
    {
        GameCenter.myFriendMng.C2S_RequestFriends(MyFriendActionType.AskForRecommend);
    }

    /// <summary>
    /// Allowed while the friend list has fewer than 50 entries, e.g. 49 sends the request and 50
    /// shows message 80. After sending, the recommendation dictionary and list on myFriendMng are
    /// emptied right away.
    /// </summary>
    private void AddAllRecommend(GameObject _go)
    {
        if (GameCenter.myFriendMng.myFriendsList.Count < 50)
        {
            GameCenter.myFriendMng.C2S_RequestFriends(MyFriendActionType.AskForAddAll);
            GameCenter.myFriendMng.recommendFriendsDic.Clear();
            GameCenter.myFriendMng.recommendFriendsList.Clear();

        }
        else
        {
            GameCenter.messageMng.AddClientMsg(80);
        }
    }

    #region  刷新推荐界面
    /// <summary>
    /// Rebuilds recommendList from the dictionary's keys in enumeration order on every call. The
    /// "as" cast turns any value that is not RecommendData into a null entry.
    /// </summary>
    public void RefreshRecommendFriend()
    {
        HideAllDate();

        FDictionary recomDic = GameCenter.newMyFriendMng.RecommendFriendsDic;
        GameCenter.newMyFriendMng.recommendList.Clear();

        foreach (var val in recomDic.Keys)
        {
            GameCenter.newMyFriendMng.recommendList.Add(recomDic[val] as RecommendData);
        }
        if (GameCenter.newMyFriendMng.recommendList.Count != 0)
        {
            if (noFriend != null)
            {
                noFriend.SetActive(false);
            }
            // Rows are filled or reused by index, and the grid is laid out only when there is at
            // least one entry.
            for (int i = 0; i < GameCenter.newMyFriendMng.recommendList.Count; i++)
            {
                if (!recommendAllItems.ContainsKey(i))
                {
                    MyFriendSingle myRecommend = MyFriendSingle.CreateNewReconmend(GameCenter.newMyFriendMng.recommendList[i], recomFriendgrid.transform);
                    recommendAllItems.Add(i, myRecommend);
                }
                else
                {
                    recommendAllItems[i].ReconmendSetData(GameCenter.newMyFriendMng.recommendList[i]);
                    recommendAllItems[i].gameObject.SetActive(true);
                }
            }
            if (recomFriendgrid != null)
            {
                recomFriendgrid.Reposition();
            }
        }
        else
        {
            // With no recommendations every row stays hidden and only the noFriend object is
            // shown.
            if (noFriend != null)
            {
                noFriend.SetActive(true);
            }
        }
    }
    private void HideAllDate()
    {
        foreach (MyFriendSingle myRecom in recommendAllItems.Values)
        {
            myRecom.gameObject.SetActive(false);
        }
    }
    #endregion
}
