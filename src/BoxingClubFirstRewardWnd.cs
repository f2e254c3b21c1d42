/*
 * Lists first-clear reward rows for every fifth tower in the boxing club config table and reuses
 * the row instances between refreshes. UpdatePanel hides the existing rows and loads the row
 * prefab once. It then walks the config values and fills or creates one BoxingClubFRwardSingle per
 * qualifying tower. It runs on Awake and on every enable, and the main window calls it again after
 * a reward is claimed.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class BoxingClubFirstRewardWnd : MonoBehaviour
{
    public UIGrid grid;

    private GameObject firstRewardPerfab;

    /// <summary>
    /// Keyed by display position (0, 1, 2…), not by tower id, so rows are reused in order.
    /// </summary>
    private Dictionary<int, BoxingClubFRwardSingle> RewardList = new Dictionary<int, BoxingClubFRwardSingle>();

    void Awake()
    {
        UpdatePanel();
    }

    void OnEnable()
    {
        UpdatePanel();
    }

    public void UpdatePanel()
    {
        ResetPanel();
        if(firstRewardPerfab == null)
        {
            firstRewardPerfab = exResources.GetResource(ResourceType.GUI, "Boxing_club/Single_firstreward") as GameObject;
        }

        BoxingClubInfo info = GameCenter.boxingClubMng.BoxClubInfo;
        // Without club data or a reward list, the rows stay hidden by ResetPanel.
        if (info == null)
        {
            return;
        }
        List<climb_tower_first_reward> firstRewards = info.Rewards;
        if (firstRewards == null)
        {
            return;
        }

        FDictionary cfg = ConfigMng.Instance.GetBoxingClubRefTable();

        
        int count = 0;
        foreach (object obj in cfg.Values)
        {
            BoxingClubRef itemCfg = obj as BoxingClubRef;

            if (itemCfg != null)
            {
                // Only tower ids divisible by 5 get a row: ids 5, 10 and 15 become positions 0, 1
                // and 2.
                if((itemCfg.id % 5) != 0)
                {
                    continue;
                }
                if (!RewardList.ContainsKey(count))
                {
                    GameObject itemGo = UIUtil.CreateGameObject(grid.gameObject, firstRewardPerfab);
                    BoxingClubFRwardSingle itemUI = itemGo.GetComponent<BoxingClubFRwardSingle>();                    
                    itemUI.FillInfo(itemCfg);
                    RewardList[count] = itemUI;
                    RewardList[count].gameObject.SetActive(true);
                }
                else
                {
                    RewardList[count].FillInfo(itemCfg);
                    RewardList[count].gameObject.SetActive(true);
                }
                count++;
            }
        }
    }

    /// <summary>
    /// Positions are contiguous from 0, so counting up to RewardList.Count reaches every row.
    /// </summary>
    private void ResetPanel()
    {
        for (int i = 0; i < RewardList.Count; i++)
        {
            if (RewardList[i] != null)
                RewardList[i].gameObject.SetActive(false);
        }
    }
}
