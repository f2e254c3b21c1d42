/*
 * Holds the BossDekaronRef rows as one list, as an asset table.
 */
using System.Collections.Generic;

public class BossDekaronRefTable : AssetTable
{
	public List<BossDekaronRef> infoList = new List<BossDekaronRef>();
}
