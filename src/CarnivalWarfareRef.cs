public class CarnivalWarfareRef
{
	public int id;
}
