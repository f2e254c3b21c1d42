using System.Collections.Generic;

/// <summary>
/// An AssetTable asset whose infoList holds the HerosChallengeRef rows.
/// </summary>
public class HerosChallengeRefTable : AssetTable
{
	public List<HerosChallengeRef> infoList = new List<HerosChallengeRef>();
}
