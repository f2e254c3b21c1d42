/// <summary>
/// A row of the mail table, holding only an id.
/// </summary>
public class MailRef
{
	public int id;
}
