/*
 * Action codes of the camp and rank requests (pt_action_d002 / pt_action_int_d003).
 */
public enum CampAction
{
    /// <summary>
    /// 请求军衔活跃（经验、今日荣誉、俸禄）
    /// </summary>
    ASKACTIVITY = 1384,
    /// <summary>
    /// 请求军衔技能列表
    /// </summary>
    SKILLLIST = 1385,
    /// <summary>
    /// 更换当前军衔技能
    /// </summary>
    CHANGESKILL = 1386,
    /// <summary>
    /// 升级军衔技能
    /// </summary>
    ADDSKILLLEV = 1387,
    /// <summary>
    /// 领取军衔俸禄
    /// </summary>
    GETPRIZE = 1388,
}
