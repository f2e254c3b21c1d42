/*
 * One reward row of the welfare and recharge tabs: its id, the value it needs (login day, level,
 * seconds online, recharge step), the player's value the server reports, the claim state, and the
 * preview items of its drop entry for the player's class. A row whose state turns claimable, or
 * stops being so, tells CommonRewardMng, which keeps the red-point counts per RewardSystemType.
 */
using System.Collections.Generic;

public class CommonRewardInfoBase
{
    public int id;
    public int needValue;
    public int curValue;
    public RewardState rewardState = RewardState.CannotGet;
    public List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    public int ID
    {
        get { return id; }
    }

    /// <summary>
    /// 红点计数的类型，None不计
    /// </summary>
    protected virtual RewardSystemType SystemType
    {
        get { return RewardSystemType.None; }
    }

    /// <summary>
    /// 掉落表中本职业（或不限职业）的物品
    /// </summary>
    protected void InitRewardList(int _dropId, int _prof)
    {
        List<DropContentRef> dropList = ConfigMng.Instance.GetDropItemListByDropId(_dropId);
        for (int i = 0; i < dropList.Count; i++)
        {
            List<int> profList = dropList[i].profNeededList;
            if (profList != null && profList.Count > 0 && (profList[0] == _prof || profList[0] == 0))
            {
                rewardList.Add(new EquipmentInfo(dropList[i].rewardItemId, dropList[i].rewardNum, EquipmentBelongTo.PREVIEW));
            }
        }
    }

    /// <summary>
    /// 服务器记录为已领取
    /// </summary>
    public void UpdataServerData()
    {
        SetState(RewardState.IsGoted);
    }

    /// <summary>
    /// 服务器同步的当前值（天数、等级、在线秒数）
    /// </summary>
    public void UpdataServerDataValue(int _value)
    {
        curValue = _value;
        if (rewardState != RewardState.IsGoted)
        {
            SetState(curValue >= needValue ? RewardState.CanGet : RewardState.CannotGet);
        }
    }

    /// <summary>
    /// 领取成功
    /// </summary>
    public void UpdataServerDataAfterGoted()
    {
        SetState(RewardState.IsGoted);
    }

    protected void SetState(RewardState _state)
    {
        bool wasCanGet = rewardState == RewardState.CanGet;
        rewardState = _state;
        if (wasCanGet != (_state == RewardState.CanGet) && SystemType != RewardSystemType.None)
        {
            GameCenter.commonRewardMng.UpdateRewardState(SystemType, _state == RewardState.CanGet ? 1 : 0);
        }
    }
}
