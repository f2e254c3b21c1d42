/// <summary>
/// A first-recharge row: its id and its reward.
/// </summary>
public class ChargeFirstRef
{
	public int id;
	public int reward;
}
