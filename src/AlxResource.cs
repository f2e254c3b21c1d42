/*
 * How many resource points a camp holds in a resource battle.
 */
public enum AlxResource
{
    Zero = 0,
    One = 1,
    Two = 2,
    Three = 3,
}
