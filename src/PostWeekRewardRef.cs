public class PostWeekRewardRef
{
	public int id;
}
