/*
 * Builds the reward preview for one hero-ranking row of the carnival event. The constructor stores
 * the CarnivalHeroRef and then sets PlayerProf. The setter turns the row's drop entries for the
 * player's class into preview EquipmentInfo items. UpdataRewardState then records the claiming
 * player, the top-ranked hero's name and that hero's fighting power, which Name, HeroName and
 * Fighting expose. Until it is called, the names are empty strings and Fighting is 0.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;
using CSVFile;
using GCGame;
using GCGame.Table;

/// <summary>
/// 公测版本。【英雄排行榜】ref数据集合
/// </summary>
public class OpenServiceHeroInfo
{
    public OpenServiceHeroInfo(CarnivalHeroRef _refData, int _playerProf)
    {
        refData = _refData;
        // Set after refData, since the setter needs RewardID from the stored row.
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
                    // For class 3, entries whose required classes are [3], [0,1] and [] give the
                    // first two as rewards. [0,1] passes because its first element, 0, means any
                    // class.
                    return ((temp.profNeededList.Count > 0) && (temp.profNeededList[0] == kPlayerProf || temp.profNeededList[0] == 0));
                }
                );
            }
            else
                Debug.LogError("掉落表中找不到：" + RewardID.ToString()+" 的掉落id配置。");

            // A missing drop configuration leaves RewardList empty rather than throwing.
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

    protected CarnivalHeroRef refData;
    protected CarnivalHeroRef RefData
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
    //英雄榜奖励领取状态
    public void UpdataRewardState(int _id, string _name, string _heroName, int _fighting)
    {
        id = _id;
        name = _name;
        heroName = _heroName;
        fighting = _fighting;
    }

    protected string name = string.Empty;
    //领取者玩家的名称
    public string Name
    { get { return name; } }

    protected string heroName = string.Empty;
    //英雄榜排名第一的玩家名称
    public string HeroName
    { get { return heroName; } }

    //英雄榜排名第一的玩家的战力
    public int Fighting
    { get { return fighting; } }
}
