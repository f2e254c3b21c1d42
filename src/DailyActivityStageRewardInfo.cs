/*
 * One activity-point reward box of the daily helper, over its actRewards config row: the points it
 * needs, whether they are reached and whether it is taken, and its reward.
 */
using System.Collections.Generic;

public class DailyActivityStageRewardInfo
{
    protected ActRewardsRef curRef;
    public bool isCanGet;
    public bool isGoted;

    public DailyActivityStageRewardInfo(int _id)
    {
        curRef = ConfigMng.Instance.GetActRewardsRef(_id);
    }

    public int RequireAct { get { return curRef == null ? 0 : curRef.requireAct; } }

    public List<EquipmentInfo> RewardList
    {
        get
        {
            List<EquipmentInfo> list = new List<EquipmentInfo>();
            if (curRef != null) list.Add(new EquipmentInfo(curRef.actRewardItemID, curRef.actRewardItemNum, false, EquipmentBelongTo.PREVIEW));
            return list;
        }
    }

    public void UpdataServerData(bool _isGoted)
    {
        isGoted = _isGoted;
    }

    /// <summary>
    /// 服务器下发的总活跃度够不够
    /// </summary>
    public void UpdataServerDataCanGet(int _activityCount)
    {
        isCanGet = _activityCount >= RequireAct;
    }
}
