/*
 * An AssetTable that holds the RoyalBoxRef rows as a list in infoList.
 */
using System.Collections.Generic;

public class RoyalBoxRefTable : AssetTable
{
	public List<RoyalBoxRef> infoList = new List<RoyalBoxRef>();
}
