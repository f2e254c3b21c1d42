public class RechargeDaysRewardRef
{
	public int id;
}
