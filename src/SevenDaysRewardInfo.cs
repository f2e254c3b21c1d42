/*
 * A seven-day login reward: the login day it needs and its items.
 */
public class SevenDaysRewardInfo : CommonRewardInfoBase
{
    public SevenDaysRewardInfo(DailyRewardRef _ref, int _prof)
    {
        id = _ref.day;
        needValue = _ref.day;
        InitRewardList(_ref.reward, _prof);
    }

    public int Days
    {
        get { return needValue; }
    }

    protected override RewardSystemType SystemType
    {
        get { return RewardSystemType.SevenDaysReward; }
    }
}
