/*
 * The mount level table's rows, kept as a list on an AssetTable.
 */
using System.Collections.Generic;

public class MountRefTable : AssetTable
{
	public List<MountRef> infoList = new List<MountRef>();
}
