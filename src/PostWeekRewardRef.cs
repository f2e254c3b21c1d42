/// <summary>
/// Config row pairing an id with a drop id and a condition.
/// </summary>
public class PostWeekRewardRef
{
	public int id;
	public int dropid;
	public int condition;
}
