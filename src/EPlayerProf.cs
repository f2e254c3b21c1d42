/*
 * The classes a player can be, by their ids in PlayerCharConfig.
 */
public enum EPlayerProf
{
    EILEIN = 3,
    FREYA = 6,
    SAKURA = 9,
}
