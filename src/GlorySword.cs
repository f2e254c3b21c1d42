public class GlorySword
{
	public int level;
}
