/*
 * An AssetTable whose infoList holds HighLadderRewardRef rows and starts empty.
 */
using System.Collections.Generic;

public class HighLadderRewardRefTable : AssetTable
{
	public List<HighLadderRewardRef> infoList = new List<HighLadderRewardRef>();
}
