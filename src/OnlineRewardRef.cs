/// <summary>
/// Online reward row: OnlineRewardInfo takes time as the seconds needed, reward for items.
/// </summary>
public class OnlineRewardRef
{
	public int id;
	public int time;
	public int reward;
}
