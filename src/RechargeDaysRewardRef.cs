/// <summary>
/// Config row: id, the recharge days needed, and the reward id.
/// </summary>
public class RechargeDaysRewardRef
{
	public int id;
	public int days;
	public int reward;
}
