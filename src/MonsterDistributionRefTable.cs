/*
 * The monster distribution table's rows, kept as a list on an AssetTable.
 */
using System.Collections.Generic;

public class MonsterDistributionRefTable : AssetTable
{
	public List<MonsterDistributionRef> infoList = new List<MonsterDistributionRef>();
}
