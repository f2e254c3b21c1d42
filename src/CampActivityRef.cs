/// <summary>
/// A camp activity row: its own id and the id of its camp.
/// </summary>
public class CampActivityRef
{
	public int id;
	public int campId;
}
