public class skillBookRef
{
	public int id;
}
