/// <summary>
/// Three states coded 0 to 2, so NONE is the default value.
/// </summary>
public enum RobotAiType
{
    NONE=0,
    IDLE=1,
    MOVE=2
}
