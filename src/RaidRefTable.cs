/*
 * Asset table that holds the RaidRef rows in infoList.
 */
using System.Collections.Generic;

public class RaidRefTable : AssetTable
{
	public List<RaidRef> infoList = new List<RaidRef>();
}
