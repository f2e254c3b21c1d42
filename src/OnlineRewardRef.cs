public class OnlineRewardRef
{
	public int id;
}
