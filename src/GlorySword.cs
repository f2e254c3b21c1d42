/*
 * A level row of GlorySwordTable, with the cost of the next level, gs and its RelicProp list.
 */
using System.Collections.Generic;

public class GlorySword
{
	public int level;
	/// <summary>
	/// 升到下一级的金币和物品
	/// </summary>
	public int price;
	public int itemId;
	public int itemNum;
	public int gs;
	public List<RelicProp> propList = new List<RelicProp>();
}
