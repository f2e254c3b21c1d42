/*
 * Festival reminder config table; its rows are held in infoList.
 */
using System.Collections.Generic;

public class ActivereMinderRefTable : AssetTable
{
	public List<ActivereMinderRef> infoList = new List<ActivereMinderRef>();
}
