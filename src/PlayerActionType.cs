/// <summary>
/// Four members coded 0 to 3, so NONE is the default value.
/// </summary>
public enum PlayerActionType
{
	NONE = 0,
	NORMAL = 1,
	DIG = 2,
	FISH = 3
}
