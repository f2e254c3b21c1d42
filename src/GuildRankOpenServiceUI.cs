/*
 * Builds a reward preview row from the drop table. When the component is enabled, it looks up the
 * drop entries for paraID and keeps those meant for the main player's profession. It turns each
 * kept entry into a preview EquipmentInfo and lays one ItemUI per reward into the grid. rewardList
 * is rebuilt on each call, while guildItems keeps the created icons by list index across calls.
 */
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;
using System.Collections.Generic;

public class GuildRankOpenServiceUI : MonoBehaviour
{
    public UIGrid grid;
    public int paraID;
    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
    private Dictionary<int, ItemUI> guildItems = new Dictionary<int, ItemUI>();
    void Awake()
    {
    }

    void OnEnable()
    {
        GuildSetData(paraID);
    }

    void OnDisable()
    {
    }

    public void GuildSetData(int paraID)
    {
        // A paraID of 0 leaves the current list and icons untouched.
        if (paraID != 0)
        {
            rewardList.Clear();

            int prof = GameCenter.mainPlayerMng.MainPlayerInfo.Prof;
            List<DropContentRef> list = ConfigMng.Instance.GetDropItemListByDropId(paraID);
            List<DropContentRef> dropContentRefList = null;
            if (list != null)
            {
                // Keeps entries whose first required profession is the player's or 0, and drops
                // entries with an empty profNeededList; with prof 2, entries [2], [0], [3] and []
                // leave the first two.
                dropContentRefList = list.FindAll(delegate (DropContentRef temp)
                {
                    return (temp.profNeededList.Count > 0 && (temp.profNeededList[0] == prof || temp.profNeededList[0] == 0));
                });
            }
            else
            {
                Debug.LogError("掉落表中找不到：" + paraID + " 的掉落id配置。");
            }

            if (dropContentRefList != null)
            {
                for (int i = 0; i < dropContentRefList.Count; i++)
                {
                    int rewardID = dropContentRefList[i].rewardItemId;
                    int rewardCount = dropContentRefList[i].rewardNum;
                    rewardList.Add(new EquipmentInfo(rewardID, rewardCount, EquipmentBelongTo.PREVIEW));
                }
            }
            RefLevelItem(rewardList);
        }
    }

    private void RefLevelItem(List<EquipmentInfo> rewardList)
    {
        #region 按等级排行帮会排行奖励
        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo info = rewardList[i];
            // An index that already has an icon keeps the one it was first filled with; only new
            // indices get an ItemUI.
            if (!guildItems.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                item.FillInfo(info);
                guildItems.Add(i, item);
            }

            if (grid != null)
            {
                grid.Reposition();
            }
        }
        #endregion
    }
}
