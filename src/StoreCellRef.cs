/// <summary>
/// One store cell table row, of which only the id is kept.
/// </summary>
public class StoreCellRef
{
	public int id;
}
