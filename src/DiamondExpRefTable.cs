/*
 * Asset table that keeps its DiamondExpRef rows in the infoList list.
 */
using System.Collections.Generic;

public class DiamondExpRefTable : AssetTable
{
	public List<DiamondExpRef> infoList = new List<DiamondExpRef>();
}
