/*
 * Asset table that holds the RankElementRef rows in infoList.
 */
using System.Collections.Generic;

public class RankElementRefTable : AssetTable
{
	public List<RankElementRef> infoList = new List<RankElementRef>();
}
