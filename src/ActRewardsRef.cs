/// <summary>
/// A reward row: a required act value, a type, and the reward item and count.
/// </summary>
public class ActRewardsRef
{
	public int id;
	public int requireAct;
	public int type;
	public int actRewardItemID;
	public int actRewardItemNum;
}
