public class ActRewardsRef
{
	public int id;
}
