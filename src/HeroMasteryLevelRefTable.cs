/*
 * An AssetTable asset whose infoList holds the HeroMasteryLevelRef rows.
 */
using System.Collections.Generic;

public class HeroMasteryLevelRefTable : AssetTable
{
	public List<HeroMasteryLevelRef> infoList = new List<HeroMasteryLevelRef>();
}
