/*
 * The mount equipment table's rows, kept as a list on an AssetTable.
 */
using System.Collections.Generic;

public class MountequipRefTable : AssetTable
{
	public List<MountequipRef> infoList = new List<MountequipRef>();
}
