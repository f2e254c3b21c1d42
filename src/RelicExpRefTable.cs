/*
 * Asset table that holds the RelicExpRef rows in infoList.
 */
using System.Collections.Generic;

public class RelicExpRefTable : AssetTable
{
	public List<RelicExpRef> infoList = new List<RelicExpRef>();
}
