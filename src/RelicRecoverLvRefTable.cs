/*
 * Asset table that holds the RelicRecoverLvRef rows in infoList.
 */
using System.Collections.Generic;

public class RelicRecoverLvRefTable : AssetTable
{
	public List<RelicRecoverLvRef> infoList = new List<RelicRecoverLvRef>();
}
