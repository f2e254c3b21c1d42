/*
 * A login-rebate step: the login day it needs and its items.
 */
public class ChargeLoginRewardInfo : CommonRewardInfoBase
{
    public ChargeLoginRewardInfo(ChargeLoginRedRewardRef _ref, int _prof)
    {
        id = _ref.id;
        needValue = _ref.day;
        InitRewardList(_ref.reward, _prof);
    }

    public int Day
    {
        get { return needValue; }
    }
}
