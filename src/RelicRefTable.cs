/*
 * An AssetTable that holds the RelicRef rows as a list in infoList.
 */
using System.Collections.Generic;

public class RelicRefTable : AssetTable
{
	public List<RelicRef> infoList = new List<RelicRef>();
}
