/// <summary>
/// 开服活动与引导: requests (OSA_, action codes) and replies (message ids)
/// </summary>
public enum opCode
{
    OSA_OPEN_SVR_CIRCLE_TIME = 1430,        //开服整体活动时间
    OSA_OPEN_SVR_FIVE_DAY_TIME = 1431,      //开服活动时间
    OSA_OPEN_SVR_FIVE_DAY_DATA = 1432,      //开服活动数据 (OpenServiceType)
    OSA_OPEN_SVR_FIVE_DAY_REWARD = 1433,    //领取开服活动奖励 (OpenServiceType)
    OSA_CIRCLE_GOT = 1434,                  //新手引导进度

    OPEN_SVR_FIVE_DAY_TIME = 0xD249,        //pt_open_svr_five_day_time_d249
    OPEN_SVR_FIVE_DAY_DATA = 0xD24A,        //pt_open_svr_five_day_data_d24a
    OPEN_SVR_FIVE_DAY_REWARD = 0xD24B,      //pt_open_svr_five_day_reward_d24b
    OPEN_SVR_FIVE_DAY_CAMP = 0xD24C,        //pt_open_svr_five_day_camp_d24c
    OPEN_SVR_TIME_LIMIT = 0xD257,           //pt_open_svr_time_limit_d257
}
