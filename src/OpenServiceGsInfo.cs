/*
 * Builds the reward preview for one guild-war champion row of the carnival event. The constructor
 * stores the CarnivalGsRef and then sets PlayerProf, whose setter filters the row's drop entries
 * by the player's class and adds one preview EquipmentInfo per kept entry. UpdataRewardState later
 * records the claiming player's name and fighting power for Name and Fighting.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;
using CSVFile;
using GCGame;
using GCGame.Table;

/// <summary>
/// 公测版本。【公会战冠军】ref数据集合
/// </summary>
public class OpenServiceGsInfo
{
    public OpenServiceGsInfo(CarnivalGsRef _refData, int _playerProf)
    {
        refData = _refData;
        // Must follow the refData assignment, because RewardID reads it.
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
                    // Keeps an entry only when its first required class is the player's class or
                    // 0; entries with no class listed are skipped.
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
                    rewardList.Add(new EquipmentInfo(equipID, equipNum, EquipmentBelongTo.PREVIEW));
                }
            }
        }
    }

    protected int id;
    protected int iD
    { get { return refData == null ? 0 : refData.id; } set { id = value; } }

    protected CarnivalGsRef refData;
    protected CarnivalGsRef RefData
    { get { return refData; } }

    public int ID
    { get { return iD; } }

    public string Des
    { get { return refData == null ? string.Empty : refData.des; } }

    protected int RewardID
    { get { return refData == null ? 0 : refData.reward; }}

    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
    public List<EquipmentInfo> RewardList
    { get { return rewardList; } }


    protected int fighting;
    //奖励领取状态
    public void UpdataRewardState(int _id, string _name, int _fighting)
    {
        id = _id;
        name = _name;
        fighting = _fighting;
    }

    protected string name = string.Empty;
    //领取者玩家的名称
    public string Name
    { get { return name; } }

    //战力
    public int Fighting
    { get { return fighting; } }
}
