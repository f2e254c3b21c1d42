/// <summary>
/// One star level: its star count, property rate, needed item, count and cost.
/// </summary>
public class StarLevelRef
{
	public int starNum;
	public float propRate;
	public int needItem;
	public int needNum;
	public int cost;
}
