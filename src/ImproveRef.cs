/// <summary>
/// A row with an id, a float addAttr and an int cost.
/// </summary>
public class ImproveRef
{
	public int id;
	public float addAttr;
	public int cost;
}
