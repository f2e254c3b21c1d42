/*
 * One suit config row for a profession, with a name and a prop list that starts empty, not null.
 */
using System.Collections.Generic;

public class DressSuitRef
{
	public int id;
	public int prof;
	public string dressName;
	/// <summary>
	/// 套装的时装（dressConfig）、坐骑幻化（Illusion）和宠物（petConfig）
	/// </summary>
	public int dressId;
	public int mountid;
	public int petId;
	/// <summary>
	/// 评分
	/// </summary>
	public int gs;
	public List<TitlesProp> prop = new List<TitlesProp>();
}
