/*
 * Which of the five battlefield maps a battlefield is fought on (BattleField row `text`).
 */
public enum BattleMap
{
    MapOne = 1,
    MapTwo = 2,
    MapThree = 3,
    MapFour = 4,
    MapFive = 5,
}
