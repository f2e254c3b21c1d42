/*
 * Act reward config table; its rows are held in infoList.
 */
using System.Collections.Generic;

public class ActRewardsRefTable : AssetTable
{
	public List<ActRewardsRef> infoList = new List<ActRewardsRef>();
}
