/// <summary>
/// Four members coded 0 to 3, so NONE is the default value.
/// </summary>
public enum SceneFunctionType
{
    NONE = 0,
    BLOCK = 1,
    TRIGGER = 2,
    OTHER=3
}
