public class ChargeFirstRef
{
	public int id;
}
