public class BuyGoldRef
{
	public int id;
}
