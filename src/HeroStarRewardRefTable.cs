using System.Collections.Generic;

/// <summary>
/// An AssetTable asset whose infoList holds the HeroStarRewardRef rows.
/// </summary>
public class HeroStarRewardRefTable : AssetTable
{
	public List<HeroStarRewardRef> infoList = new List<HeroStarRewardRef>();
}
