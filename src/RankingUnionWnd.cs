/*
 * A ranking window that shows one ranking list. Refresh points myInfoList at the first non-empty
 * list held by GameCenter.rankingMng, checked in a fixed order, then hands over to the base
 * refresh; rows are built with RankingSingle.CreateNewUnion.
 */
using UnityEngine;

/// <summary>
/// 公会排行榜
/// </summary>
public class RankingUnionWnd : RankSubWnd
{

    #region mono function
    /// <summary>
    /// Adds nothing to the base event binding; _bind is passed through unchanged.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }
    #endregion


    #region protected function

    protected override void Refresh()
    {
        // Lists are checked in order from worldFightList to boxList and the first with entries
        // wins, so when worldFightList and levList both hold data, levList is not chosen. If every
        // list is empty, myInfoList is not assigned here and keeps its previous value.
        if (GameCenter.rankingMng.worldFightList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.worldFightList;
        }
        else if(GameCenter.rankingMng.campFightList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.campFightList;
        }
        else if(GameCenter.rankingMng.campFightThreeList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.campFightThreeList;
        }
        else if (GameCenter.rankingMng.levList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.levList;
        }
        else if (GameCenter.rankingMng.entourageFightList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.entourageFightList;
        }
        else if (GameCenter.rankingMng.wealthList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.wealthList;
        }
        else if (GameCenter.rankingMng.achievementList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.achievementList;
        }
        else if (GameCenter.rankingMng.campHonorList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.campHonorList;
        }
        else if (GameCenter.rankingMng.campHonorThreeList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.campHonorThreeList;
        }
        else if (GameCenter.rankingMng.militaryHonorList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.militaryHonorList;
        }
        else if (GameCenter.rankingMng.militaryHonorThreeList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.militaryHonorThreeList;
        }
        else if(GameCenter.rankingMng.warriorList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.warriorList;
        }
        else if (GameCenter.rankingMng.knightList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.knightList;
        }
        else if (GameCenter.rankingMng.mageList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.mageList;
        }
        else if (GameCenter.rankingMng.arenaList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.arenaList;
        }
        else if (GameCenter.rankingMng.admiredList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.admiredList;
        }
        else if (GameCenter.rankingMng.boxList.Count != 0)
        {
            myInfoList = GameCenter.rankingMng.boxList;
        }

        // Runs after myInfoList is chosen, so the base refresh sees the newly picked list.
        base.Refresh();
    }

    /// <summary>
    /// Row factory for this window: each row comes from the union prefab, 76 units apart per index.
    /// </summary>
    protected override RankingSingle CreateRankingSingle(RankingInfo _info, int _index, Transform _parent)
    {
        return RankingSingle.CreateNewUnion(_info, _index, _parent);
    }

    #endregion

}
