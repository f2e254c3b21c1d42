/*
 * An AssetTable that keeps its TitlesRef rows in the public infoList.
 */
using System.Collections.Generic;

public class TitlesRefTable : AssetTable
{
	public List<TitlesRef> infoList = new List<TitlesRef>();
}
