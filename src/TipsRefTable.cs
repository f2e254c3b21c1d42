/*
 * An AssetTable that keeps its TipsRef rows in the public infoList.
 */
using System.Collections.Generic;

public class TipsRefTable : AssetTable
{
	public List<TipsRef> infoList = new List<TipsRef>();
}
