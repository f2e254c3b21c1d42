using System.Collections.Generic;

public class ArcheologyPointRef
{
	public int id;
	/// <summary>
	/// 宝箱所在场景和坐标
	/// </summary>
	public int scene;
	public int x;
	public int z;
	/// <summary>
	/// 区域描述
	/// </summary>
	public string des;
	/// <summary>
	/// 守宝的敌人（archeologyEnemy）
	/// </summary>
	public int enemy;
	/// <summary>
	/// 奖励的掉落ID（dropContent，按职业过滤）
	/// </summary>
	public int reward;
	/// <summary>
	/// 奖励倍数：第n档的倍数、升到下一档的成功率（%）和钻石花费
	/// </summary>
	public List<int> multiple = new List<int>();
	public List<int> rate = new List<int>();
	public List<int> cost = new List<int>();
}
