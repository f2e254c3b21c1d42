/// <summary>
/// Coded 0 to 3, so the default value is KICKBACK, not NO.
/// </summary>
public enum KickType
{
	KICKBACK = 0,
	KICKDOWN = 1,
	KICKFLY = 2,
	NO = 3,
}
