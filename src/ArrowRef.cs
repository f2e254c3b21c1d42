/// <summary>
/// A row of the arrow table, identified by its arrowId.
/// </summary>
public class ArrowRef
{
	public int arrowId;
}
