/*
 * Achievement level config table; its rows are kept in infoList.
 */
using System.Collections.Generic;

public class AchieveLevelRefTable : AssetTable
{
	public List<AchieveLevelRef> infoList = new List<AchieveLevelRef>();
}
