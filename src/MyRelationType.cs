/// <summary>
/// Three relation kinds coded 0 to 2, so FRIEND is the default value.
/// </summary>
public enum MyRelationType
{
    FRIEND = 0,
    ENEMY = 1,
    BLACKLIST = 2
}
