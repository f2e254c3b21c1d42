/*
 * An AssetTable that keeps its VIPexpRef rows in the public infoList.
 */
using System.Collections.Generic;

public class VIPexpRefTable : AssetTable
{
	public List<VIPexpRef> infoList = new List<VIPexpRef>();
}
