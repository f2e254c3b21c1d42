/*
 * Abyss box config table; its rows are kept in infoList.
 */
using System.Collections.Generic;

public class AbyssBoxRefTable : AssetTable
{
	public List<AbyssBoxRef> infoList = new List<AbyssBoxRef>();
}
