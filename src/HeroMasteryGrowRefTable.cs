/*
 * An AssetTable asset whose infoList holds the HeroMasteryGrowRef rows.
 */
using System.Collections.Generic;

public class HeroMasteryGrowRefTable : AssetTable
{
	public List<HeroMasteryGrowRef> infoList = new List<HeroMasteryGrowRef>();
}
