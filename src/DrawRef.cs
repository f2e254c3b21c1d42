public class DrawRef
{
	public int id;
}
