/// <summary>
/// A row of the Carnival_Hero table: id, description and reward.
/// </summary>
public class CarnivalHeroRef
{
	public int id;
	public string des;
	public int reward;
}
