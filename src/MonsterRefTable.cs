/*
 * The monster table's rows, kept as a list on an AssetTable.
 */
using System.Collections.Generic;

public class MonsterRefTable : AssetTable
{
	public List<MonsterRef> infoList = new List<MonsterRef>();
}
