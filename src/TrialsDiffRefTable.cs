/*
 * An AssetTable that keeps its TrialsDiffRef rows in the public infoList.
 */
using System.Collections.Generic;

public class TrialsDiffRefTable : AssetTable
{
	public List<TrialsDiffRef> infoList = new List<TrialsDiffRef>();
}
