/// <summary>
/// Single member NORMOL at 0, which is also the default value.
/// </summary>
public enum NPCType
{

    NORMOL = 0,

}
