/// <summary>
/// A login-rebate row: id, the login day needed, and its drop id.
/// </summary>
public class ChargeLoginRedRewardRef
{
	public int id;
	public int day;
	public int reward;
}
