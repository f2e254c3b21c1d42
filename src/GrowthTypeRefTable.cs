/*
 * An AssetTable asset whose infoList holds the GrowthTypeRef rows.
 */
using System.Collections.Generic;

public class GrowthTypeRefTable : AssetTable
{
	public List<GrowthTypeRef> infoList = new List<GrowthTypeRef>();
}
