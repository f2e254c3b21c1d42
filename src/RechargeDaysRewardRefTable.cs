/*
 * Asset table that holds the RechargeDaysRewardRef rows in infoList.
 */
using System.Collections.Generic;

public class RechargeDaysRewardRefTable : AssetTable
{
	public List<RechargeDaysRewardRef> infoList = new List<RechargeDaysRewardRef>();
}
