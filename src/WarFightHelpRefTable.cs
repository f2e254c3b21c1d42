/*
 * An AssetTable that keeps its WarFightHelpRef rows in the public infoList.
 */
using System.Collections.Generic;

public class WarFightHelpRefTable : AssetTable
{
	public List<WarFightHelpRef> infoList = new List<WarFightHelpRef>();
}
