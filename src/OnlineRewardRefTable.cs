/*
 * The list of OnlineRewardRef rows, one row per online-time reward.
 */
using System.Collections.Generic;

public class OnlineRewardRefTable : AssetTable
{
	public List<OnlineRewardRef> infoList = new List<OnlineRewardRef>();
}
