/// <summary>
/// 奖励窗口类型
/// </summary>
public enum RechargeRewardWndType
{
    /// <summary>
    /// Values start at 0 and rise by one with no gaps, ending at TIMELIMITBAG as 12.
    /// </summary>
    FRIST = 0,
    WEEK = 1,
    LOGINRED = 2,
    GROW = 3,
    DAYCHARGE = 4,
    REPEAT = 5,
    SINGLE = 6,
    CHARGEGIFT = 7,
    RECHARGERANK = 8,
    CONSUMERANK=9,
    CONTINUERECHARGE=10,
    FULLCHARGE=11,
    TIMELIMITBAG=12,
}
