using System.Collections.Generic;

public class RelicRef
{
	public int id;
	public string name;
	public string icon;
	public string relicPic;
	/// <summary>
	/// 完整复原后的说明，和遗物的故事
	/// </summary>
	public string describe;
	public string description;
	/// <summary>
	/// 获得所需的碎片数
	/// </summary>
	public int needNum;
	/// <summary>
	/// 开放修复的等级
	/// </summary>
	public int openLv;
	/// <summary>
	/// 碎片的物品ID
	/// </summary>
	public int chipId;
	/// <summary>
	/// 修复所用物品的ID，和修复的步数（relicRecoverlv的前fixLv行）
	/// </summary>
	public int fixItem;
	public int fixLv;
	/// <summary>
	/// 每级的战力，和每级废剑加成的战力
	/// </summary>
	public int gs;
	public int actGs;
	public List<RelicProp> propList = new List<RelicProp>();
	/// <summary>
	/// 废剑每级加成的属性
	/// </summary>
	public List<RelicProp> actProp = new List<RelicProp>();
}
