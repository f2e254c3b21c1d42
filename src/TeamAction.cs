/*
 * Team requests sent as pt_action_int_d003.
 */
public enum TeamAction
{
    JOIN = 1420,    //申请加入队伍（队长ID）
    INVITE = 1421,  //邀请玩家入队（玩家ID）
}
