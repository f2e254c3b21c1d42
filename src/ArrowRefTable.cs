/*
 * Arrow config table; its rows are held in infoList.
 */
using System.Collections.Generic;

public class ArrowRefTable : AssetTable
{
	public List<ArrowRef> infoList = new List<ArrowRef>();
}
