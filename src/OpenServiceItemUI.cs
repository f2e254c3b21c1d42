/*
 * One ranking row that can show any of four ranking types. The owning tab calls the SetData method
 * for its type, which stores the info, creates reward icons under grid, fills the labels and
 * switches between canNotObj, canObj and hasObj. Clicking canObj sends the claim request chosen by
 * the type field, using the info stored by the matching SetData call. Each type keeps its own icon
 * dictionary keyed by reward index, so an icon is created once per index and not refilled.
 */
using UnityEngine;
using Games.GlobeDefine;
using System.Collections.Generic;
using Games.LogicObj;

public class OpenServiceItemUI : MonoBehaviour
{
    public UIGrid grid;
    public GameObject canNotObj;
    public GameObject canObj;
    public GameObject hasObj;

    public UILabel playerName;
    public UILabel dateLab;
    public UILabel heroName;

    /// <summary>
    /// Chooses which claim request OnClickGetReward sends; it must match the SetData method that
    /// feeds the row, since the other stored infos stay null.
    /// </summary>
    public OpenServiceType type;

    /// <summary>
    /// The last info passed to each SetData method, kept so that a click can send it back with the
    /// claim request.
    /// </summary>
    protected OpenServiceInfo openServiceInfo;
    protected OpenServiceWarfareInfo openServiceWarfareInfo;
    protected OpenServiceHeroInfo openServiceHeroInfo;
    protected OpenServiceGsInfo openServiceGsInfo;

    /// <summary>
    /// Reward icons per ranking type, keyed by position in RewardList; nothing in this class
    /// removes an entry.
    /// </summary>
    private Dictionary<int, ItemUI> levelItems = new Dictionary<int, ItemUI>();
    private Dictionary<int, ItemUI> warfareItems = new Dictionary<int, ItemUI>();
    private Dictionary<int, ItemUI> heroItems = new Dictionary<int, ItemUI>();
    private Dictionary<int, ItemUI> gsItems = new Dictionary<int, ItemUI>();
    void Awake()
    {
        // The claim handler is wired only when canObj is assigned, so a row without it can't send
        // a request.
        if (canObj != null)
        {
            UIEventListener.Get(canObj.gameObject).onClick = OnClickGetReward;
        }
    }

    #region 按类型刷新界面
    /// <summary>
    /// Fills a level-ranking row: playerName shows the name and dateLab the level. The state
    /// objects follow LevelState: NoReceive with IsLevelEnough shows canObj, NoReceive without it
    /// shows canNotObj, and HasReceive shows hasObj. Any other state leaves the three objects as
    /// they were.
    /// </summary>
    public void LevelSetData(OpenServiceInfo _info)
    {
        if (_info != null)
        {
            openServiceInfo = _info;
            // Icons are built before the labels and state objects; a null _info skips all of it
            // and only logs.
            RefLevelItem(_info);

            if (playerName != null)
            {
                playerName.text = _info.Name;
            }
            if (dateLab != null)
            {
                dateLab.text = _info.Level.ToString();
            }

            if (GameCenter.openServiceMng.LevelState == OpenServiceReward.NoReceive)
            {
                if (GameCenter.openServiceMng.IsLevelEnough)
                {
                    if (canNotObj != null)
                    {
                        canNotObj.SetActive(false);
                    }
                    if (canObj != null)
                    {
                        canObj.SetActive(true);
                    }
                    if (hasObj != null)
                    {
                        hasObj.SetActive(false);
                    }
                }
                else
                {
                    if (canNotObj != null)
                    {
                        canNotObj.SetActive(true);
                    }
                    if (canObj != null)
                    {
                        canObj.SetActive(false);
                    }
                    if (hasObj != null)
                    {
                        hasObj.SetActive(false);
                    }
                }
            }
            else if (GameCenter.openServiceMng.LevelState == OpenServiceReward.HasReceive)
            {
                if (canNotObj != null)
                {
                    canNotObj.SetActive(false);
                }
                if (canObj != null)
                {
                    canObj.SetActive(false);
                }
                if (hasObj != null)
                {
                    hasObj.SetActive(true);
                }
            }

        }
        else
        {
            Debug.LogError("等级排行数据为空");
        }
    }

    private void RefLevelItem(OpenServiceInfo _info)
    {
        #region 按等级排行
        // Walks RewardList by index, and an index already in levelItems keeps the icon it was
        // first filled with; with 3 rewards on the first call and 4 on the next, only index 3 gets
        // a new icon.
        for (int i = 0; i < _info.RewardList.Count; i++)
        {
            EquipmentInfo info = _info.RewardList[i];
            if (!levelItems.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                item.FillInfo(info);
                levelItems.Add(i, item);
            }

            // Repositioning runs inside the loop, once after each reward.
            if (grid != null)
            {
                grid.Reposition();
            }
        }
        #endregion
    }

    /// <summary>
    /// Fills a warfare row, which sets no labels. Eligibility comes only from WarfareState, which
    /// has a Cannot value of its own: NoReceive shows canObj, HasReceive shows hasObj and Cannot
    /// shows canNotObj.
    /// </summary>
    public void WarfareSetData(OpenServiceWarfareInfo _info)
    {
        if (_info != null)
        {
            openServiceWarfareInfo = _info;
            RefWarfareItem(_info);

            if (GameCenter.openServiceMng.WarfareState == OpenServiceReward.NoReceive)
            {
                if (canObj != null)
                {
                    canObj.SetActive(true);
                }
                if (hasObj != null)
                {
                    hasObj.SetActive(false);
                }
                if (canNotObj != null)
                {
                    canNotObj.SetActive(false);
                }
            }
            else if (GameCenter.openServiceMng.WarfareState == OpenServiceReward.HasReceive)
            {
                if (canObj != null)
                {
                    canObj.SetActive(false);
                }
                if (hasObj != null)
                {
                    hasObj.SetActive(true);
                }
                if (canNotObj != null)
                {
                    canNotObj.SetActive(false);
                }
            }
            else if (GameCenter.openServiceMng.WarfareState == OpenServiceReward.Cannot)
            {
                if (canObj != null)
                {
                    canObj.SetActive(false);
                }
                if (hasObj != null)
                {
                    hasObj.SetActive(false);
                }
                if (canNotObj != null)
                {
                    canNotObj.SetActive(true);
                }
            }

        }
        else
        {
            Debug.LogError("要塞战争数据为空");
        }
    }

    private void RefWarfareItem(OpenServiceWarfareInfo _info)
    {
        // Same icon caching as RefLevelItem but in warfareItems, so a row fed more than one type
        // keeps separate icon sets under one grid.
        for (int i = 0; i < _info.RewardList.Count; i++)
        {
            EquipmentInfo info = _info.RewardList[i];
            if (!warfareItems.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                item.FillInfo(info);
                warfareItems.Add(i, item);
            }

            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }

    /// <summary>
    /// Fills a hero-ranking row with the player name, the hero name and the fighting value in
    /// dateLab. NoReceive enables claiming only when HasFourStarHero is true and otherwise shows
    /// canNotObj. HasReceive shows hasObj, and any other state leaves the objects unchanged.
    /// </summary>
    public void HeroSetData(OpenServiceHeroInfo _info)
    {
        if (_info != null)
        {
            openServiceHeroInfo = _info;
            RefHeroItem(_info);

            if (playerName != null)
            {
                playerName.text = _info.Name;
            }
            if (heroName != null)
            {
                heroName.text = _info.HeroName;
            }
            if (dateLab != null)
            {
                dateLab.text = _info.Fighting.ToString();
            }

            if (GameCenter.openServiceMng.HeroState == OpenServiceReward.NoReceive)
            {
                if (GameCenter.openServiceMng.HasFourStarHero)
                {
                    if (canNotObj != null)
                    {
                        canNotObj.SetActive(false);
                    }
                    if (canObj != null)
                    {
                        canObj.SetActive(true);
                    }
                    if (hasObj != null)
                    {
                        hasObj.SetActive(false);
                    }
                }
                else
                {
                    if (canNotObj != null)
                    {
                        canNotObj.SetActive(true);
                    }
                    if (canObj != null)
                    {
                        canObj.SetActive(false);
                    }
                    if (hasObj != null)
                    {
                        hasObj.SetActive(false);
                    }
                }
            }
            else if (GameCenter.openServiceMng.HeroState == OpenServiceReward.HasReceive)
            {
                if (canNotObj != null)
                {
                    canNotObj.SetActive(false);
                }
                if (canObj != null)
                {
                    canObj.SetActive(false);
                }
                if (hasObj != null)
                {
                    hasObj.SetActive(true);
                }
            }
        }
        else
        {
            Debug.LogError("英雄排行数据为空");
        }
    }

    private void RefHeroItem(OpenServiceHeroInfo _info)
    {
        // Icons are created once per RewardList index into heroItems; existing indices are not
        // refilled.
        for (int i = 0; i < _info.RewardList.Count; i++)
        {
            EquipmentInfo info = _info.RewardList[i];
            if (!heroItems.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                item.FillInfo(info);
                heroItems.Add(i, item);
            }

            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }

    /// <summary>
    /// Fills a Gs ranking row with the player name and fighting value. Claiming is shown when
    /// GsState is NoReceive and IsGsEnough holds. NoReceive without it shows canNotObj, and
    /// HasReceive shows hasObj.
    /// </summary>
    public void GsSetData(OpenServiceGsInfo _info)
    {
        if (_info != null)
        {
            openServiceGsInfo = _info;
            RefGsItem(_info);

            if (playerName != null)
            {
                playerName.text = _info.Name;
            }
            if (dateLab != null)
            {
                dateLab.text = _info.Fighting.ToString();
            }

            if (GameCenter.openServiceMng.GsState == OpenServiceReward.NoReceive)
            {
                if (GameCenter.openServiceMng.IsGsEnough)
                {
                    if (canNotObj != null)
                    {
                        canNotObj.SetActive(false);
                    }
                    if (canObj != null)
                    {
                        canObj.SetActive(true);
                    }
                    if (hasObj != null)
                    {
                        hasObj.SetActive(false);
                    }
                }
                else
                {
                    if (canNotObj != null)
                    {
                        canNotObj.SetActive(true);
                    }
                    if (canObj != null)
                    {
                        canObj.SetActive(false);
                    }
                    if (hasObj != null)
                    {
                        hasObj.SetActive(false);
                    }
                }
            }
            else if (GameCenter.openServiceMng.GsState == OpenServiceReward.HasReceive)
            {
                if (canNotObj != null)
                {
                    canNotObj.SetActive(false);
                }
                if (canObj != null)
                {
                    canObj.SetActive(false);
                }
                if (hasObj != null)
                {
                    hasObj.SetActive(true);
                }
            }
        }
        else
        {
            Debug.LogError("战力排行为空");
        }
    }

    private void RefGsItem(OpenServiceGsInfo _info)
    {
        // Icons for this type live in gsItems; a reward index gets an ItemUI only the first time
        // it is seen.
        for (int i = 0; i < _info.RewardList.Count; i++)
        {
            EquipmentInfo info = _info.RewardList[i];
            if (!gsItems.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                item.FillInfo(info);
                gsItems.Add(i, item);
            }

            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }
    #endregion

    #region 按类型发送领取奖励协议
    /// <summary>
    /// Sends the stored info for the row's type, and a type outside the four cases sends nothing.
    /// The state objects are not changed here, so they update only when a SetData method runs
    /// again.
    /// </summary>
    public void OnClickGetReward(GameObject _obj)
    {
        switch (type)
        {
            case OpenServiceType.Level:
                GameCenter.openServiceMng.C2S_AskGetLevelReward(openServiceInfo);
                break;
            case OpenServiceType.Warfare:
                GameCenter.openServiceMng.C2S_AskGetWarfareReward(openServiceWarfareInfo);
                break;
            case OpenServiceType.Hero:
                GameCenter.openServiceMng.C2S_AskGetHerolReward(openServiceHeroInfo);
                break;
            case OpenServiceType.Gs:
                GameCenter.openServiceMng.C2S_AskGetGsReward(openServiceGsInfo);
                break;
        }
    }
    #endregion
}
