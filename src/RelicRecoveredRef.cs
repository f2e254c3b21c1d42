/// <summary>
/// Config row that holds only an id.
/// </summary>
public class RelicRecoveredRef
{
	public int id;
}
