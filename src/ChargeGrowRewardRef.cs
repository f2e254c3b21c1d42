public class ChargeGrowRewardRef
{
	public int id;
}
