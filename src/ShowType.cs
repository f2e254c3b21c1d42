/// <summary>
/// Three members coded 0 to 2, so HANGINGPOINT is the default, not NO.
/// </summary>
public enum ShowType
{
	HANGINGPOINT = 0,
	SKIN = 1,
	NO = 2
}
