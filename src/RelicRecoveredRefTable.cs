/*
 * Asset table that holds the RelicRecoveredRef rows in infoList.
 */
using System.Collections.Generic;

public class RelicRecoveredRefTable : AssetTable
{
	public List<RelicRecoveredRef> infoList = new List<RelicRecoveredRef>();
}
