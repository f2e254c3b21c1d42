/// <summary>
/// A recharge row that holds nothing but its id.
/// </summary>
public class ChargeRef
{
	public int id;
}
