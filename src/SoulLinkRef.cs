/// <summary>
/// One soul link table row, of which only the id is kept.
/// </summary>
public class SoulLinkRef
{
	public int id;
}
