/*
 * A first-recharge gift tier and its items.
 */
public class FirstChargeInfo : CommonRewardInfoBase
{
    public FirstChargeInfo(ChargeFirstRef _ref, int _prof)
    {
        id = _ref.id;
        InitRewardList(_ref.reward, _prof);
    }
}
