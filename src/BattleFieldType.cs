/*
 * Whether a battlefield can be entered by a team (BattleField row `battleType`).
 */
public enum BattleFieldType
{
    None = 0,
    Cooperation = 1,//可组队
}
