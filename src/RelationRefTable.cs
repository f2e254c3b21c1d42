/*
 * Asset table that holds the RelationRef rows in infoList.
 */
using System.Collections.Generic;

public class RelationRefTable : AssetTable
{
	public List<RelationRef> infoList = new List<RelationRef>();
}
