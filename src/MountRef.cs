public class MountRef
{
	public int level;
	/// <summary>
	/// 喂养一次用的物品及数量（到下一级靠喂养）
	/// </summary>
	public int item;
	public int itemNum;
}
