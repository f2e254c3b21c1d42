/*
 * Asset table that holds the RandPropRef rows in infoList.
 */
using System.Collections.Generic;

public class RandPropRefTable : AssetTable
{
	public List<RandPropRef> infoList = new List<RandPropRef>();
}
