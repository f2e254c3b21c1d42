public class UseLimitRef
{
	public int id;
}
