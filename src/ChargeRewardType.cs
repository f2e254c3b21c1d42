/// <summary>
/// 充值返利类型 (charge_active.sort, and the first data of a claim)
/// </summary>
public enum ChargeRewardType
{
    //周累充
    Week = 1,
    //月累充
    Month = 2,
    //登陆返利
    ChargeLoginReward = 3,
    //成长返利
    ChargeGrowReward = 4,
    //连续充值
    ContinueReward = 5,
    //每日充值
    DaysCharge = 6,
}
