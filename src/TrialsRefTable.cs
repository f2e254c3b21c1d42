/*
 * An AssetTable that keeps its TrialsRef rows in the public infoList.
 */
using System.Collections.Generic;

public class TrialsRefTable : AssetTable
{
	public List<TrialsRef> infoList = new List<TrialsRef>();
}
