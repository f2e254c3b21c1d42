/// <summary>
/// A row of the adventure table, holding only its id.
/// </summary>
public class AdventureRef
{
	public int id;
}
