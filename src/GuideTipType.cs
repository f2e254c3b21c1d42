/// <summary>
/// Coded 1 to 4, and ARROWANDTEXT's value 3 is the sum of ARROW and TEXT.
/// </summary>
public enum GuideTipType
{
	ARROW = 1,
	TEXT = 2,
	ARROWANDTEXT = 3,
	SLIDE=4
}
