/// <summary>
/// Four directions coded 1 to 4, so the default value 0 matches none.
/// </summary>
public enum GuideDirection
{
	UP = 1,
	DOWN = 2,
	LEFT = 3,
	RIGHT = 4
}
