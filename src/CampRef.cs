/// <summary>
/// A row of the CampConfig table: camp id, description and name.
/// </summary>
public class CampRef
{
	public int campId;
	public string campDes;
	public string campName;
}
