/*
 * Holds the BigMapRef rows as one list, as an asset table.
 */
using System.Collections.Generic;

public class BigMapRefTable : AssetTable
{
	public List<BigMapRef> infoList = new List<BigMapRef>();
}
