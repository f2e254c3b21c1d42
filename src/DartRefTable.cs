/*
 * Asset table that keeps the escort DartRef rows in infoList.
 */
using System.Collections.Generic;

public class DartRefTable : AssetTable
{
	public List<DartRef> infoList = new List<DartRef>();
}
