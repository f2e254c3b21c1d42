/*
 * The MoveSand table's rows, kept as a list on an AssetTable.
 */
using System.Collections.Generic;

public class MoveSandRefTable : AssetTable
{
	public List<MoveSandRef> infoList = new List<MoveSandRef>();
}
