/// <summary>
/// Config row for a random property: id, type, value and gs.
/// </summary>
public class RandPropRef
{
	public int id;
	public int propType;
	public int propVal;
	public int gs;
}
