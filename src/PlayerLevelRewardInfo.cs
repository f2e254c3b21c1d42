/*
 * A level reward: the player level it needs and its items.
 */
public class PlayerLevelRewardInfo : CommonRewardInfoBase
{
    public PlayerLevelRewardInfo(LevelRewardRef _ref, int _prof)
    {
        id = _ref.level;
        needValue = _ref.level;
        InitRewardList(_ref.reward, _prof);
    }

    public int Level
    {
        get { return needValue; }
    }

    protected override RewardSystemType SystemType
    {
        get { return RewardSystemType.PlayerLevelReward; }
    }
}
