public class AuthorityRef
{
	public int id;
}
