public class PlayerExpRef
{
	public int level;
}
