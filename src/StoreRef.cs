/// <summary>
/// One store table row, of which only the id is kept.
/// </summary>
public class StoreRef
{
	public int id;
}
