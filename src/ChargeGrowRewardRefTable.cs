/*
 * An asset table that holds the list of ChargeGrowRewardRef rows.
 */
using System.Collections.Generic;

public class ChargeGrowRewardRefTable : AssetTable
{
	public List<ChargeGrowRewardRef> infoList = new List<ChargeGrowRewardRef>();
}
