/*
 * An AssetTable that keeps its UseLimitRef rows in the public infoList.
 */
using System.Collections.Generic;

public class UseLimitRefTable : AssetTable
{
	public List<UseLimitRef> infoList = new List<UseLimitRef>();
}
