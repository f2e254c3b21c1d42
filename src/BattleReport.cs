/*
 * The kind of a battlefield: its fight report (BattleFightInfoWnd) and its legend (BattleField
 * row `mapPoint`).
 */
public enum BattleReport
{
    None = 0,
    Resource = 1,//资源战
    Flag = 2,//夺旗战
    Melee = 3,//大乱斗
    FightPointOne = 4,//据点争夺1
    FightPointTwo = 5,//据点争夺2
    DartProtect = 6,//马车护送
    Moba = 7,
    Dyhbl = 8,
    Hyzwdfn = 9,
    Syswz = 10,
    Rmrg = 11,
    Emgc = 12,
}
