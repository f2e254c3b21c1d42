/*
 * An AssetTable that keeps its TechnologyRef rows in the public infoList.
 */
using System.Collections.Generic;

public class TechnologyRefTable : AssetTable
{
	public List<TechnologyRef> infoList = new List<TechnologyRef>();
}
