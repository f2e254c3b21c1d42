/*
 * A daily or continuous recharge step: the recharge days it needs and its items.
 */
public class RechargeDayInfo : CommonRewardInfoBase
{
    public RechargeDayInfo(RechargeDaysRewardRef _ref, int _prof)
    {
        id = _ref.id;
        needValue = _ref.days;
        InitRewardList(_ref.reward, _prof);
    }

    public int Days
    {
        get { return needValue; }
    }
}
