/*
 * Holds the BossWildRef rows as one list, as an asset table.
 */
using System.Collections.Generic;

public class BossWildRefTable : AssetTable
{
	public List<BossWildRef> infoList = new List<BossWildRef>();
}
