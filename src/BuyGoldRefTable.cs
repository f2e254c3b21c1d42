/*
 * Holds the gold purchase rows; a row's id is the purchase count it prices.
 */
using System.Collections.Generic;

public class BuyGoldRefTable : AssetTable
{
	public List<BuyGoldRef> infoList = new List<BuyGoldRef>();
}
