/*
 * An AssetTable that keeps its TrapRef rows in the public infoList.
 */
using System.Collections.Generic;

public class TrapRefTable : AssetTable
{
	public List<TrapRef> infoList = new List<TrapRef>();
}
