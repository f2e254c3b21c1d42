public class DailyRewardRef
{
	public int day;
}
