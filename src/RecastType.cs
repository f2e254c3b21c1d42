/// <summary>
/// Three members coded 0 to 2, with NONE as the default value.
/// </summary>
public enum RecastType
{
	NONE = 0,
	SINGLE = 1,
	DOUBLE = 2,
}
