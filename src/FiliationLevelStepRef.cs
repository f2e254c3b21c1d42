/// <summary>
/// One filiation level: the property it adds, and the hero level, stars and items the next level
/// needs.
/// </summary>
public class FiliationLevelStepRef
{
	public int level;
	/// <summary>
	/// 此级加的属性（ActorPropertyTag）
	/// </summary>
	public int propType;
	public int propVal;
	/// <summary>
	/// 升到下一级：对象英雄的等级、星数，消耗的物品及数量
	/// </summary>
	public int requireTargetLevel;
	public int requireTargetStarNum;
	public int upgradeItemType;
	public int itemNum;
}
