/*
 * Adventure store config table; its rows are held in infoList.
 */
using System.Collections.Generic;

public class AdventureStoreRefTable : AssetTable
{
	public List<AdventureStoreRef> infoList = new List<AdventureStoreRef>();
}
