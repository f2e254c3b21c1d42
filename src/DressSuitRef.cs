public class DressSuitRef
{
	public int id;
}
