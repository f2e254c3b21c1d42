public enum GmRechargeType
{
    //单笔充值
    SingleRecharge = 1,
    //单笔重复充值
    RepeatRecharge = 2,
    //单日充值
    DayCharge = 3,
    //单日消费
    DaySpend = 4,
    //累计充值
    AllCharge = 5,
    //累计消费
    AllSpend = 6,
}
