/*
 * Holds the climbing tower's floor rows (BoxingClubRef) as one list in an asset table.
 */
using System.Collections.Generic;

public class BoxingClubRefTable : AssetTable
{
	public List<BoxingClubRef> infoList = new List<BoxingClubRef>();
}
