/*
 * Asset table that keeps its DailyRewardRef rows in the infoList list.
 */
using System.Collections.Generic;

public class DailyRewardRefTable : AssetTable
{
	public List<DailyRewardRef> infoList = new List<DailyRewardRef>();
}
