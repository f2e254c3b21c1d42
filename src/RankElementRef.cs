/// <summary>
/// Config row for a rank element: rank, name, belong, fighting, as strings.
/// </summary>
public class RankElementRef
{
	public int id;
	public string rank;
	public string name;
	public string belong;
	public string fighting;
}
