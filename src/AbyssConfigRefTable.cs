/*
 * Abyss zone config table; its rows are kept in infoList.
 */
using System.Collections.Generic;

public class AbyssConfigRefTable : AssetTable
{
	public List<AbyssConfigRef> infoList = new List<AbyssConfigRef>();
}
