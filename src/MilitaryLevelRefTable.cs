/*
 * The military level table's rows, kept as a list on an AssetTable.
 */
using System.Collections.Generic;

public class MilitaryLevelRefTable : AssetTable
{
	public List<MilitaryLevelRef> infoList = new List<MilitaryLevelRef>();
}
