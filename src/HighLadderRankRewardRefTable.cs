/*
 * An AssetTable whose infoList holds HighLadderRankRewardRef rows and starts empty.
 */
using System.Collections.Generic;

public class HighLadderRankRewardRefTable : AssetTable
{
	public List<HighLadderRankRewardRef> infoList = new List<HighLadderRankRewardRef>();
}
