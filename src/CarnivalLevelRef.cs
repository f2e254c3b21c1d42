/// <summary>
/// A row of the Carnival_Level table: id, description and reward.
/// </summary>
public class CarnivalLevelRef
{
	public int id;
	public string des;
	public int reward;
}
