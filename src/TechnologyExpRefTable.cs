/*
 * An AssetTable that keeps its TechnologyExpRef rows in the public infoList.
 */
using System.Collections.Generic;

public class TechnologyExpRefTable : AssetTable
{
	public List<TechnologyExpRef> infoList = new List<TechnologyExpRef>();
}
