/*
 * An AssetTable asset whose infoList holds the GrowthConfigRef rows.
 */
using System.Collections.Generic;

public class GrowthConfigRefTable : AssetTable
{
	public List<GrowthConfigRef> infoList = new List<GrowthConfigRef>();
}
