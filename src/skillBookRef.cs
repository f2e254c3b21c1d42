using System.Collections.Generic;

public class skillBookRef
{
	public int id;
	/// <summary>
	/// 技能书物品
	/// </summary>
	public int itemId;
	/// <summary>
	/// 学会后加的属性
	/// </summary>
	public List<SkillBookProp> skillPropList = new List<SkillBookProp>();
}
