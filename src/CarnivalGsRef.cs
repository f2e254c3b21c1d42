/// <summary>
/// A row of the Carnival_Gs table: id, description and reward.
/// </summary>
public class CarnivalGsRef
{
	public int id;
	public string des;
	public int reward;
}
