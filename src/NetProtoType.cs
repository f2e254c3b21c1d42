/*
 * Task message ids the task manager registers (the id of the message each handler reads) and the
 * action codes of its requests.
 */
public enum NetProtoType
{
    S2C_REQ_TASK_LIST = 0xD013,             //pt_task_list_d013
    S2C_UPDATE_TASK = 0xD014,               //pt_update_task_d014
    S2C_DEL_TASK = 0xD017,                  //pt_del_task_d017
    S2C_ACCEPT_TASK = 0xD018,               //pt_accept_task_response_d018
    S2C_GETSTARCOUNT = 0xD132,              //pt_wanted_task_d132
    S2C_GETREWARDSUCCESS = 0xD133,          //pt_task_rewards_succeed_d133
    S2C_GETCAMPSTARAOUNT = 0xD135,          //pt_camp_task_d135
    S2C_GET_OTHER_TASK_INFO = 0xD165,       //pt_task_rewards_info_d165
    S2C_GETGUILDSTARAOUNT = 0xD166,         //pt_guild_task_d166
    S2C_TASK_WEEK_REWARD = 0xD16D,          //pt_week_rewards_info_d16d
    S2C_CHANGECOUNTRYCAMPTASK = 0xD172,     //pt_fortress_task_info_d172

    C2S_DEL_TASK = 1150,                    //放弃任务 (任务id, 步骤)
    C2S_ASKREWARDLIST = 1151,               //任务奖励列表 (任务id, 步骤)
    C2S_ASK_STAR_COUNT = 1152,              //悬赏环数星数
    C2S_ASK_CAMP_STAR_COUNT = 1153,         //阵营环数星数
    C2S_GETGUILDSTARAOUNT = 1154,           //公会环数星数
    C2S_ASK_COUNTRYFIGHT_TASK_INFO = 1155,  //首都战任务
    C2S_POST_ACT_MAX_SATR = 1156,           //悬赏满星
    C2S_CAMP_ACT_MAX = 1157,                //阵营满星
    C2S_GETMAXSTARS = 1158,                 //公会满星
    C2S_ASK_TEN_REWARD = 1159,              //悬赏十环奖励
    C2S_ASK_CAMP_TEN_REWARD = 1160,         //阵营十环奖励
    C2S_TAKEDAILYREWARD = 1161,             //公会十环奖励
    C2S_ASK_ALL_FINISH = 1162,              //悬赏一键完成
    C2S_ASK_CAMP_ALL_FINISH = 1163,         //阵营一键完成
    C2S_TASK_FINISH_ALL = 1164,             //公会一键完成
    C2S_ASK_RESUMPTION = 1165,              //悬赏重置
    C2S_GUILD_RELOAD = 1166,                //公会重置
    C2S_GET_TASK_WEEK_REWARD = 1167,        //悬赏周奖励 (id)
    C2S_GET_TASK_WEEK_INFO = 1168,          //悬赏周奖励状态
}
