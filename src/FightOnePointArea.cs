/*
 * Who holds the stronghold in a stronghold battle.
 */
public enum FightOnePointArea
{
    Green = 0,
    Blue = 1,
    Red = 2,
}
