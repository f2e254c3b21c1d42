/*
 * The mount illusion table's rows, kept as a list on an AssetTable.
 */
using System.Collections.Generic;

public class MountIllusionRefTable : AssetTable
{
	public List<MountIllusionRef> infoList = new List<MountIllusionRef>();
}
