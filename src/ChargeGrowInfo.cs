/*
 * A growth-fund step: the player level it needs and its items.
 */
public class ChargeGrowInfo : CommonRewardInfoBase
{
    public ChargeGrowInfo(ChargeGrowRewardRef _ref, int _prof)
    {
        id = _ref.id;
        needValue = _ref.level;
        InitRewardList(_ref.reward, _prof);
    }

    public int Level
    {
        get { return needValue; }
    }
}
