/// <summary>
/// Ids of paraConfig rows that the code reads by name
/// </summary>
public enum GameParaType
{
    PlayCircleOneCostDiamond = 960,     //转盘单次钻石
    PlayCircleTenCostDiamond = 961,     //转盘十次钻石
    TurnTableIconId = 962,              //转盘道具
}
