/*
 * An AssetTable that keeps its TopsscoreRef rows in the public infoList.
 */
using System.Collections.Generic;

public class TopsscoreRefTable : AssetTable
{
	public List<TopsscoreRef> infoList = new List<TopsscoreRef>();
}
