/*
 * A reward of an expedition task: the item and how many.
 */
public class ExpeditionReward
{
	public int itemId;
	public int itemNum;
}
