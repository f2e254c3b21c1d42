/*
 * Achievement config table; its rows are held in infoList.
 */
using System.Collections.Generic;

public class AchievementRefTable : AssetTable
{
	public List<AchievementRef> infoList = new List<AchievementRef>();
}
