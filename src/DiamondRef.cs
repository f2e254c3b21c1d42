public class DiamondRef
{
	public int id;
	public int diamondPosition;
	public int item;
}
