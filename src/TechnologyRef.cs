/// <summary>
/// One technology row: id, pic, technologyName and openLevel, all plain fields.
/// </summary>
public class TechnologyRef
{
	public int id;
	public string pic;
	public string technologyName;
	public int openLevel;
}
