/*
 * Holds the BigLuckWheelRef rows as one list, as an asset table.
 */
using System.Collections.Generic;

public class BigLuckWheelRefTable : AssetTable
{
	public List<BigLuckWheelRef> infoList = new List<BigLuckWheelRef>();
}
