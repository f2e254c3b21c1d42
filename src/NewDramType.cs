/// <summary>
/// 新转盘 replies (message ids)
/// </summary>
public enum NewDramType
{
    ACTION_RES_TURNING_WHEEL_DATA = 0xD25F,     //pt_turning_wheel_config_d25f
    ACTION_RES_TURNING_WHEEL_TIME = 0xD260,     //pt_turning_wheel_hide_d260
}
