/*
 * One row of the equipment table, which EquipmentInfo reads for name, icon, quality, slot, family,
 * levels, prices, use action and attributes; the attribute list starts empty.
 */
using System.Collections.Generic;

public class EquipmentRef
{
	public int id;
	public int serverResId;
	public string name;
	public string item_res;
	public int quality;
	public EquipSlot slot;
	public EquipmentFamily family;
	public int sort;
	public int req_lev;
	public int req_prof;
	public int gs;
	/// <summary>
	/// 回收单价
	/// </summary>
	public int price;
	/// <summary>
	/// 类别名（坐骑、宠物……）
	/// </summary>
	public string familyName;
	public int quickBuy;
	public int synthesisItem;
	public OpenShow openShow;
	public EquipActionType action;
	public bool isTip;
	public List<AttributePair> attributes = new List<AttributePair>();
}
