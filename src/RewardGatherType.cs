public enum RewardGatherType
{
    Online_Reward = 0,//在线奖励
    Login_Reward=1,//登录奖励
    Power_Reward=2,//体力恢复达上限奖励（先制定规则不开发）
    Newbie_Reward=3,//新手引导奖励（先制定规则不开发）
    Offline_Reward=4,//离线奖励
    FirstCharge_Reward=5,//首次充值奖励
    VIPLevel_Reward=6,//vip各等级达成奖励
    ActiveNum_Reward=7,//活跃度奖励
}
