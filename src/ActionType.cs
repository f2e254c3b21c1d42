/// <summary>
/// Action codes of pt_action_d002 / pt_action_int_d003 requests
/// </summary>
public enum ActionType
{
    ActionTypeSevenDayTargetAsk = 1440,     //请求七日目标
    ActionTypeInDayTargetInfoAsk = 1441,    //请求某日目标 (day)
    ActionTypeTargetRewardAsk = 1442,       //领取目标奖励 (id)
}
