//************************************************************************
//文件名(File Name):             TruckInfo.cs
//   
//   
//
//功能描述(Description): 
//	<镖车数据>
//***********************************************************************


using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Describes one convoy vehicle from its config row; curType selects which cost and reward set the
/// Fir and Sec display members return.
/// </summary>
public class TruckInfo
{
    public TruckRef curRef;
    public DartInfo.Type curType;
    public TruckInfo(DartInfo.Type _type, int _id)
    {
        curRef = ConfigMng.Instance.GetTruckRef(_id);
        curType = _type;
    }

    /// <summary>
    /// Leaves curType at its default None, so every Fir and Sec member then returns an empty string
    /// or a count of 0.
    /// </summary>
    public TruckInfo(int _id)
    {
        curRef = ConfigMng.Instance.GetTruckRef(_id);
    }
    /// <summary>
    /// 格式：镖车名字 【护送类型不用加】
    /// </summary>
    public string Name { get { return curRef == null ? string.Empty : curRef.truckName; } }

   

    /// <summary>
    /// Protect and Private show the deposit item's icon, built as a preview EquipmentInfo, whatever
    /// the index; Robber shows the kill reward at _index, or empty when _index is past the list's
    /// end.
    /// </summary>
    public string FirIcon(int _index)
    {
        if (curType == DartInfo.Type.Protect)
        {
            EquipmentInfo ins = new EquipmentInfo(curRef.depositItemId, 1, EquipmentBelongTo.PREVIEW);
            return ins.IconName;
        }
        else if (curType == DartInfo.Type.Robber)
        {
            return _index < KillReward.Count ? KillReward[_index].IconName.ToString() : string.Empty;
        }
        else if (curType == DartInfo.Type.Private)
        {
            EquipmentInfo ins = new EquipmentInfo(curRef.depositItemId, 1, EquipmentBelongTo.PREVIEW);
            return ins.IconName;
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Pairs with FirIcon: Protect and Private show the deposit amount from Cost, Robber the stack
    /// count of the kill reward at the same index.
    /// </summary>
    public string FirDes(int _index)
    {
        if (curType == DartInfo.Type.Protect)
        {
            return Cost;
        }
        else if (curType == DartInfo.Type.Robber)
        {
            return _index < KillReward.Count ? KillReward[_index].StackCurCount.ToString() : string.Empty;
        }else if (curType == DartInfo.Type.Private)
        {
            return Cost;
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Loop bound for FirIcon and FirDes: one deposit entry for Protect and Private, one per kill
    /// reward for Robber.
    /// </summary>
    public int FirRewardCount
    {
        get
        {
            if (curType == DartInfo.Type.Protect)
            {
                return 1;
            }
            else if (curType == DartInfo.Type.Robber)
            {
                return KillReward.Count;
            }
            else if (curType == DartInfo.Type.Private)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }
    /// <summary>
    /// 奖励图标
    /// </summary>
    public string SecIcon(int _index)
    {

        // Protect and Private take the task reward at _index from Reward, which is rebuilt on
        // every call; Robber takes the assist reward, returning empty past the list's end.
        if (curType == DartInfo.Type.Protect)
        {
            EquipmentInfo info = new EquipmentInfo(this.Reward[_index].eid, 1, EquipmentBelongTo.PREVIEW);
            return info.IconName;
        }
        else if (curType == DartInfo.Type.Robber)
        { 
            return _index < AssistantReward.Count ? AssistantReward[_index].IconName.ToString() : string.Empty;
        }else if (curType == DartInfo.Type.Private)
        {
            EquipmentInfo info = new EquipmentInfo(this.Reward[_index].eid, 1, EquipmentBelongTo.PREVIEW);
            return info.IconName;
        }
        else 
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// 奖励数量
    /// </summary>
    public string SecDes(int _index)
    {
        if (curType == DartInfo.Type.Protect)
        {
            return this.Reward[_index].count.ToString();
        }
        else if (curType == DartInfo.Type.Robber)
        {
            return _index < AssistantReward.Count ? AssistantReward[_index].StackCurCount.ToString() : string.Empty;
        }
        else if (curType == DartInfo.Type.Private)
        {
            return this.Reward[_index].count.ToString();
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Loop bound for SecIcon and SecDes, counted from the same list each type reads there.
    /// </summary>
    public int SecRewardCount
    {
        get
        {
            if (curType == DartInfo.Type.Protect)
            {
                return Reward.Count;
            }
            else if (curType == DartInfo.Type.Robber) 
            {
                return AssistantReward.Count;
            }
            else if (curType == DartInfo.Type.Private)
            {
                return Reward.Count;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Each read creates a new TaskInfo for the row's task in the UnTake state; null when the row
    /// is missing.
    /// </summary>
    public TaskInfo CurTaskInfo { get { return curRef == null ? null : new TaskInfo(curRef.taskid, 1, TaskStateType.UnTake); } }
    /// <summary>
    /// //格式： 消耗物品数量   【 1000 】
    /// </summary>
    protected string Cost { get { return curRef == null ? string.Empty : curRef.number.ToString(); } }


    /// <summary>
    /// //格式： 物品eid物品数量物品ico物品名称
    /// </summary>
    protected List<ItemValue> Reward {
        // Copies the task's reward entries into a fresh list, so changes to the returned list
        // never reach the TaskInfo.
        get
        {
            List<ItemValue> tempDict = new List<ItemValue>();
            TaskInfo taskInfo = this.CurTaskInfo;

            for (int i = 0; i < taskInfo.RewardList.Count; i++)
            {
                tempDict.Add(taskInfo.RewardList[i]);
            }
            return tempDict;
        }
    }
    /// <summary>
    /// //格式： 物品eid物品数量物品ico物品名称    击杀奖励
    /// </summary>
    protected List<EquipmentInfo> KillReward { get { return GameCenter.mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(curRef.killreward); } }
    /// <summary>
    /// //格式： 物品eid物品数量物品ico物品名称       助攻奖励
    /// </summary>
    protected List<EquipmentInfo> AssistantReward { get { return GameCenter.mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(curRef.assistsreward); } }

    /// <summary>
    /// When the deposit item is the one config returns for resource id 205, its inventory count is
    /// compared with number; any other deposit is paid from diamonds plus bound diamonds. When
    /// short it queues client message 202 and returns false, e.g. number 1000 against 600 diamonds
    /// and 300 bound gives 900, so false.
    /// </summary>
    public bool JugeCostIsEnough()
    {
        int eid = curRef.depositItemId;
        int num = curRef.number;

        int heroTicketNum = GameCenter.inventoryMng.GetNumberByID(eid);
        int diamondNum = GameCenter.curMainPlayer.actorInfo.DiamondCount;
        int bindDiamondNum = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;

        if (ConfigMng.Instance.GetEquipByResIDRef(205).id == eid)
        {
            if (heroTicketNum < num) GameCenter.messageMng.AddClientMsg(202);
            return heroTicketNum >= num; 
           
        }
        else
        {
            if ((diamondNum + bindDiamondNum) < num) GameCenter.messageMng.AddClientMsg(202);
            return (diamondNum + bindDiamondNum) >= num;
        }
    }
}
