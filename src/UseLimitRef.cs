/// <summary>
/// One use-limit row: an id and its limitTimes count.
/// </summary>
public class UseLimitRef
{
	public int id;
	public int limitTimes;
}
