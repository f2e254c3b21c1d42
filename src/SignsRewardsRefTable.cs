/*
 * An AssetTable that holds the SignsRewardsRef rows as a list in infoList.
 */
using System.Collections.Generic;

public class SignsRewardsRefTable : AssetTable
{
	public List<SignsRewardsRef> infoList = new List<SignsRewardsRef>();
}
