public class KingSquareRef
{
	public int id;
}
