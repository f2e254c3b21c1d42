public class DiamondExpRef
{
	public int diamondLv;
}
