public class ChargeLoginRedRewardRef
{
	public int id;
}
