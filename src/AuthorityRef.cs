/// <summary>
/// Authority row: an id and five permission values.
/// </summary>
public class AuthorityRef
{
	public int id;
	public int approval;
	public int notice;
	public int donate;
	public int invitation;
	public int development;
}
