public class MountequipRef
{
	public int id;
	/// <summary>
	/// 部位（MountEqPosition）与等级
	/// </summary>
	public int position;
	public int level;
	/// <summary>
	/// 升到此级需要的坐骑等级、物品及数量
	/// </summary>
	public int needLev;
	public int item;
	public int itemNum;
}
