/*
 * A level step of a mastery: what raising it from that level costs and the player level it needs.
 */
public class MasteryStepRef
{
	public int level;
	/// <summary>
	/// 从此级升级：消耗的物品（或资源）及数量，要的玩家等级
	/// </summary>
	public int resType;
	public int resNum;
	public int playerLevel;
}
