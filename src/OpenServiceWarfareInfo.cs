/*
 * Builds the reward preview for one power-ranking row of the carnival event. The constructor
 * stores the CarnivalWarfareRef and then sets PlayerProf. The setter fetches the row's drop
 * entries, keeps those whose first required class is the player's class or 0, and adds one preview
 * EquipmentInfo per kept entry to RewardList. Unlike the level, hero and guild variants, it stores
 * no claimer state.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;
using CSVFile;
using GCGame;
using GCGame.Table;

/// <summary>
/// 公测版本。【战力排行】ref数据集合
/// </summary>
public class OpenServiceWarfareInfo
{
    public OpenServiceWarfareInfo(CarnivalWarfareRef _refData, int _playerProf)
    {
        refData = _refData;
        // Must come after the refData assignment, because the setter reads RewardID from it.
        PlayerProf = _playerProf;
    }

    public int PlayerProf
    {
        set
        {
            int kPlayerProf = value;
            List<DropContentRef> kDropItemList = ConfigMng.Instance.GetDropItemListByDropId(RewardID);
            List<DropContentRef> refData = null;
            if (kDropItemList != null)
            {
                refData = kDropItemList.FindAll(delegate(DropContentRef temp)
                {
                    return ((temp.profNeededList.Count > 0) && (temp.profNeededList[0] == kPlayerProf || temp.profNeededList[0] == 0));
                }
                );
            }
            else
                Debug.LogError("掉落表中找不到：" + RewardID.ToString()+" 的掉落id配置。");

            // When the drop id has no table entry, refData stays null, the loop is skipped and
            // RewardList stays empty.
            if (refData != null)
            {
                for (int i = 0; i < refData.Count;i++ )
                {
                    int equipID = refData[i].rewardItemId;
                    int equipNum = refData[i].rewardNum;
                    rewardList.Add(new EquipmentInfo(equipID, equipNum, EquipmentBelongTo.PREVIEW));
                }
            }
        }
    }


    protected CarnivalWarfareRef refData;
    protected CarnivalWarfareRef RefData
    { get { return refData; } }

    /// <summary>
    /// Returns 0 when no table row was given.
    /// </summary>
    public int ID
    { get { return refData == null ? 0 : refData.id; } }

    public string Des
    { get { return refData == null ? string.Empty : refData.des; } }

    protected int RewardID
    { get { return refData == null ? 0 : refData.reward; }}

    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
    public List<EquipmentInfo> RewardList
    { get { return rewardList; } }
}
