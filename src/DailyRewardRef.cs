/// <summary>
/// A config row that pairs a day number with a reward integer.
/// </summary>
public class DailyRewardRef
{
	public int day;
	public int reward;
}
