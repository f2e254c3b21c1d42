public class CarnivalGsRef
{
	public int id;
}
