/*
 * Archeology point config table; its rows are held in infoList.
 */
using System.Collections.Generic;

public class ArcheologyPointRefTable : AssetTable
{
	public List<ArcheologyPointRef> infoList = new List<ArcheologyPointRef>();
}
