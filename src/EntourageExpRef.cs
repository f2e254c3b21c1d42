public class EntourageExpRef
{
	public int level;
}
