/// <summary>
/// One system retrieve table row, of which only the id is kept.
/// </summary>
public class SystemRetrieveRef
{
	public int id;
}
