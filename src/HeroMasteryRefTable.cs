/*
 * An AssetTable asset whose infoList holds the HeroMasteryRef rows.
 */
using System.Collections.Generic;

public class HeroMasteryRefTable : AssetTable
{
	public List<HeroMasteryRef> infoList = new List<HeroMasteryRef>();
}
