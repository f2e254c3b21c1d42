public class RelicRef
{
	public int id;
}
