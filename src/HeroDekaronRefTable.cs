/*
 * An AssetTable asset whose infoList holds HeroDekaron entries rather than HeroDekaronRef rows.
 */
using System.Collections.Generic;

public class HeroDekaronRefTable : AssetTable
{
	public List<HeroDekaron> infoList = new List<HeroDekaron>();
}
