/*
 * Team requests sent as pt_action_int_d003 (NEAR as pt_action_d002).
 */
public enum TeamAction
{
    JOIN = 1420,    //申请加入队伍（队长ID）
    INVITE = 1421,  //邀请玩家入队（玩家ID）
    NEAR = 1422,    //请求附近的队伍
}
