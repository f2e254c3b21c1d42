public class ImproveRef
{
	public int id;
}
