/// <summary>
/// Action codes of pt_action_d002 / pt_action_int_d003 requests
/// </summary>
public enum ActionType
{
    ActionTypeSevenDayTargetAsk = 1440,     //请求七日目标
    ActionTypeInDayTargetInfoAsk = 1441,    //请求某日目标 (day)
    ActionTypeTargetRewardAsk = 1442,       //领取目标奖励 (id)
    ActionTypeOrdinaryAdventure = 1460,             //请求寻宝信息
    ActionTypeHireOrdinaryAdventureTeam = 1461,     //雇佣探险小队
    ActionTypeReloadOrdinaryAdventure = 1462,       //重新开始探险
    ActionTypeRefreshOrdinaryAdventure = 1463,      //刷新寻宝节点
    ActionTypeArchaeologyRewardRequest = 1464,      //领取宝箱奖励
    ActionTypeArchaeologyMoreRewardRequest = 1465,  //请求奖励加倍
    ActionTypeArtifactForge = 1470,                 //神器熔铸 (装备实例ID)
}
