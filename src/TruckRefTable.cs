/*
 * An AssetTable that keeps its TruckRef rows in the public infoList.
 */
using System.Collections.Generic;

public class TruckRefTable : AssetTable
{
	public List<TruckRef> infoList = new List<TruckRef>();
}
