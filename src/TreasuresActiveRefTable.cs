/*
 * An AssetTable that keeps its TreasuresActiveRef rows in the public infoList.
 */
using System.Collections.Generic;

public class TreasuresActiveRefTable : AssetTable
{
	public List<TreasuresActiveRef> infoList = new List<TreasuresActiveRef>();
}
