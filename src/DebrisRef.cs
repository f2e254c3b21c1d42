/// <summary>
/// A config row linking a debris id, its item id and a target item id.
/// </summary>
public class DebrisRef
{
	public int debrisId;
	public int debrisItemId;
	public int targetItemId;
}
