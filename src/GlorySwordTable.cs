/*
 * An AssetTable asset whose infoList holds the GlorySword rows.
 */
using System.Collections.Generic;

public class GlorySwordTable : AssetTable
{
	public List<GlorySword> infoList = new List<GlorySword>();
}
