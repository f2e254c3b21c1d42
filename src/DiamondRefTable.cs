/*
 * Asset table that keeps its DiamondRef rows in the infoList list.
 */
using System.Collections.Generic;

public class DiamondRefTable : AssetTable
{
	public List<DiamondRef> infoList = new List<DiamondRef>();
}
