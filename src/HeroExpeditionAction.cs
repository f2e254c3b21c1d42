public enum HeroExpeditionAction
{
    RENTMYHERO = 64, //租赁自己的英雄
    ASKHEROTASK = 65,//查询英雄信息
    ASKHEROINFO = 66,//查询自己信息
    ASKGETREWARD = 67,//领取奖励
    RESET = 68,//重置
    CANCELRENT = 69,//取消出租
}
