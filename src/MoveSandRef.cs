public class MoveSandRef
{
	public int id;
}
