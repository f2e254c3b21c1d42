public class DartRef
{
	public int id;
}
