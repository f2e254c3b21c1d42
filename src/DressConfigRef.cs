/*
 * One costume config row: its item, name, icon, description, max level, upgrade item and counts,
 * equipment ids, and base and upgrade props.
 */
using System.Collections.Generic;

public class DressConfigRef
{
	public int id;
	public int dressItem;
	public string dressName;
	public string dressIcon;
	public string des;
	public int maxLv;
	public int upgradeItem;
	public int baseupgradeNum;
	public int incUpgradeNum;
	public List<int> dressEquip;
	public List<TitlesProp> baseProp;
	public List<TitlesProp> upgradeProp;
}
