/*
 * Asset table holding the CampActivityRef rows in a single list.
 */
using System.Collections.Generic;

public class CampActivityRefTable : AssetTable
{
	public List<CampActivityRef> infoList = new List<CampActivityRef>();
}
