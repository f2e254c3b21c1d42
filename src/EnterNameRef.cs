public class EnterNameRef
{
	public int id;
}
