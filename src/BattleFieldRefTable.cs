/*
 * Holds the BattleFieldRef rows as one list, loaded as an asset table.
 */
using System.Collections.Generic;

public class BattleFieldRefTable : AssetTable
{
	public List<BattleFieldRef> infoList = new List<BattleFieldRef>();
}
