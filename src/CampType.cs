/*
 * The camps a player can join (CreateCharWnd offers 2 blue and 3 red); 0 is none.
 */
public enum CampType
{
    NONECAMP = 0,
    BLUE = 2,
    RED = 3,
}
