/*
 * Builds the reward preview for one level-rush row of the carnival event. The constructor stores
 * the CarnivalLevelRef and then sets PlayerProf. The setter looks up the row's drop entries and
 * turns the ones for the player's class into preview EquipmentInfo items in RewardList.
 * UpdataRewardState later stores the claimer's name and level so that Name and Level can show
 * them.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;
using CSVFile;
using GCGame;
using GCGame.Table;

/// <summary>
/// 公测版本。【冲级有礼】ref数据集合
/// </summary>
public class OpenServiceInfo
{
    public OpenServiceInfo(CarnivalLevelRef _refData, int _playerProf)
    {
        // refData must be assigned before PlayerProf, because the setter reads RewardID from it.
        // With refData still null, RewardID is 0.
        refData = _refData;
        PlayerProf = _playerProf;
    }

    public int PlayerProf
    {
        set
        {
            int kPlayerProf = value;
            List<DropContentRef> kDropItemList = ConfigMng.Instance.GetDropItemListByDropId(RewardID);
            // This local list hides the refData field for the rest of the setter.
            List<DropContentRef> refData = null;
            if (kDropItemList != null)
            {
                refData = kDropItemList.FindAll(delegate(DropContentRef temp)
                {
                    // An entry is kept when its first required class equals the player's class or
                    // is 0, meaning any class; an empty list is skipped. For class 2, entries [2]
                    // and [0] are kept, while [1] and [] are not. [1,2] is also dropped, because
                    // only the first element is checked.
                    return ((temp.profNeededList.Count > 0) && (temp.profNeededList[0] == kPlayerProf || temp.profNeededList[0] == 0));
                }
                );
            }
            else
                Debug.LogError("掉落表中找不到：" + RewardID.ToString()+" 的掉落id配置。");

            if (refData != null)
            {
                for (int i = 0; i < refData.Count;i++ )
                {
                    int equipID = refData[i].rewardItemId;
                    int equipNum = refData[i].rewardNum;
                    // Each assignment appends, and the setter never clears rewardList, so setting
                    // PlayerProf twice adds a second set of entries.
                    rewardList.Add(new EquipmentInfo(equipID, equipNum, EquipmentBelongTo.PREVIEW));
                }
            }
        }
    }

    protected int id;
    protected int iD
    {get{return refData == null ? 0 : refData.id;} set{id = value;}}

    protected CarnivalLevelRef refData;
    protected CarnivalLevelRef RefData
    { get { return refData; } }

    public int ID
    { get { return iD; } }

    public string Des
    { get { return refData == null ? string.Empty : refData.des; } }

    protected int RewardID
    { get { return refData == null ? 0 : refData.reward; }}

    protected int level;
    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
    public List<EquipmentInfo> RewardList
    { get { return rewardList; } }

    //奖励领取状态
    public void UpdataRewardState(int _id, string _name, int _level)
    {
        id = _id;
        name = _name;
        level = _level;
    }

    protected string name = string.Empty;
    //领取者玩家的名称
    public string Name
    { get { return name; } }

    //领取者玩家的等级
    public int Level
    { get { return level; } }
}
