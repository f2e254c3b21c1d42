/// <summary>
/// None is set to 0, and each later member counts up by one, ending at BindPhone as 13.
/// </summary>
public enum RewardSystemType
{
    None=0,
    SevenDaysReward,
    PlayerLevelReward,
    OnlineReward,
    SDKReward,
    Sign,
    HeroAwake,
    EquipImp,
    Gs,
    ShareGame,
    Exchange,
    Festival,
    PassWordRed,
    BindPhone,
}
