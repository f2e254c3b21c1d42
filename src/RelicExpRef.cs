public class RelicExpRef
{
	public int level;
}
