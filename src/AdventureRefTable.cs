/*
 * Adventure config table; its rows are held in infoList.
 */
using System.Collections.Generic;

public class AdventureRefTable : AssetTable
{
	public List<AdventureRef> infoList = new List<AdventureRef>();
}
