/// <summary>
/// A parameter row: an id, a des text and its float value.
/// </summary>
public class ParaConfigRef
{
	public int id;
	public string des;
	public float val;
}
