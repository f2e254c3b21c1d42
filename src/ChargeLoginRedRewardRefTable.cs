/*
 * An asset table that holds the list of ChargeLoginRedRewardRef rows.
 */
using System.Collections.Generic;

public class ChargeLoginRedRewardRefTable : AssetTable
{
	public List<ChargeLoginRedRewardRef> infoList = new List<ChargeLoginRedRewardRef>();
}
