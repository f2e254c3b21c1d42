/*
 * Arena reward config table; its rows are held in infoList.
 */
using System.Collections.Generic;

public class ArenaRewardRefTable : AssetTable
{
	public List<ArenaRewardRef> infoList = new List<ArenaRewardRef>();
}
