/*
 * Wraps one activity-point reward row (ActRewardsRef) with a claim state. The state starts as
 * None, becomes CanGet or CannotGet each time the player's total is pushed in, and becomes Got
 * once the server reports the claim; after that it stays Got. ActivityEveryDaysRewardSerData holds
 * no data.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ActivityEveryDaysRewardSerData
{
    public ActivityEveryDaysRewardSerData(){}
}
public class ActivityEveryDaysRewardData
{
    protected ActRewardsRef curRef;
    protected ActivityEveryDaysRewardSerData curSerData;
    protected State curState;
    protected int curActivityCount;
    public ActivityEveryDaysRewardData(ActRewardsRef _curRef)
    {
        curRef = _curRef;
        curSerData = new ActivityEveryDaysRewardSerData();
    }
    public ActivityEveryDaysRewardSerData CurSerData { get { return curSerData; } }
    /// <summary>
    /// id
    /// </summary>
    public int ID { get { return curRef == null ? 0 : curRef.id; } }
    /// <summary>
    /// requireAct
    /// </summary>
    public int NeedActiviyDot { get { return curRef == null ? 0 : curRef.requireAct; } }
    public State CurState { get { return curState; } }
    public void UpdateCurStateIsGot() { curState = State.Got; }
    public void UpdateCurActivityCount(int _curActivityCount) 
    {
        curActivityCount = _curActivityCount;
        if (curState != State.Got)
        {
            // Got is skipped above; otherwise a requirement of 40 gives CanGet at a total of 40
            // and CannotGet at 39.
            curState = curActivityCount >= NeedActiviyDot ? State.CanGet : State.CannotGet;
        }
    }

    public int Type { get { return curRef.type; } }

    public int ActRewardItemID { get { return curRef.actRewardItemID; } }

    public int ActRewardItemNum { get { return curRef.actRewardItemNum; } }

    public List<EquipmentInfo> RewardList
    {
        get 
        {
            int itemID = ActRewardItemID;
            int itemNum = ActRewardItemNum;
            // Builds a new single-item preview list on every access.
            var RewardInfo = new EquipmentInfo(itemID, itemNum, false, EquipmentBelongTo.PREVIEW);
            List<EquipmentInfo> RewardList = new List<EquipmentInfo>();
            RewardList.Add(RewardInfo);
            return RewardList;
        }
    }

    public enum State
    {
        None = 0, 
        /// <summary>
        /// 未完成
        /// </summary>
        CannotGet = 1,
        CanGet = 2, 
        Got = 3,
    }
}
