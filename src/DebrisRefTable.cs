/*
 * Asset table that keeps its DebrisRef rows in the infoList list.
 */
using System.Collections.Generic;

public class DebrisRefTable : AssetTable
{
	public List<DebrisRef> infoList = new List<DebrisRef>();
}
