/// <summary>
/// Server message ids by name
/// </summary>
public enum NetMsgId
{
    id_sc_target_day_info = 0xD183,         //pt_seven_day_target_info_d183
    id_sc_seven_day_target = 0xD184,        //pt_seven_day_target_rewards_info_d184
    id_sc_target_succeed_receive = 0xD185,  //pt_seven_day_target_succeed_d185
    id_sc_archaeology_info = 0xD130,        //pt_archaeology_d130
    id_sc_archaeology_reward = 0xD131,      //pt_archaeology_reward_d131
    id_sc_instance_win = 0xD20E,            //pt_copy_win_d20e
    id_sc_arena_result = 0xD22E,            //pt_arena_result_d22e
}
