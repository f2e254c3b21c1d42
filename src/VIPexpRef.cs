public class VIPexpRef
{
	public int level;
}
