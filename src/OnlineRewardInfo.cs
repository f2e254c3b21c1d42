/*
 * An online-time reward: the seconds online it needs and its items.
 */
public class OnlineRewardInfo : CommonRewardInfoBase
{
    public OnlineRewardInfo(OnlineRewardRef _ref, int _prof)
    {
        id = _ref.id;
        needValue = _ref.time;
        InitRewardList(_ref.reward, _prof);
    }

    public int Time
    {
        get { return needValue; }
    }

    protected override RewardSystemType SystemType
    {
        get { return RewardSystemType.OnlineReward; }
    }
}
