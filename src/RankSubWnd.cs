/*
 * A ranking tab: on opening, and again whenever a ranking list arrives, it lists its ranking
 * entries (myInfoList, chosen by the subclass in Refresh) as rows under itemParent, one row a rank.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankSubWnd : SubWnd
{
    /// <summary>
    /// 排行条目的父节点
    /// </summary>
    public Transform itemParent;

    protected List<RankingInfo> myInfoList = new List<RankingInfo>();

    protected List<RankingSingle> rankingItems = new List<RankingSingle>();

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.rankingMng.OnRankListUpdate += Refresh;
        }
        else
        {
            GameCenter.rankingMng.OnRankListUpdate -= Refresh;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected virtual void Refresh()
    {
        for (int i = 0; i < rankingItems.Count; i++)
        {
            if (rankingItems[i] != null) DestroyImmediate(rankingItems[i].gameObject);
        }
        rankingItems.Clear();
        for (int i = 0; i < myInfoList.Count; i++)
        {
            rankingItems.Add(CreateRankingSingle(myInfoList[i], i, itemParent));
        }
    }

    protected virtual RankingSingle CreateRankingSingle(RankingInfo _info, int _index, Transform _parent)
    {
        return RankingSingle.CreateNewUnion(_info, _index, _parent);
    }
}
