/// <summary>
/// A row of the Carnival_Warfare table: id, description and reward.
/// </summary>
public class CarnivalWarfareRef
{
	public int id;
	public string des;
	public int reward;
}
