/*
 * A hero's fight state as the server gives it: not got, got (resting) or fighting.
 */
public enum FightType
{
    NONE = 0,
    GET = 1,
    FIGHTING = 2,
}
