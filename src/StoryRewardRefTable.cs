/*
 * Asset table whose infoList holds the StoryRewardRef rows, starting out empty.
 */
using System.Collections.Generic;

public class StoryRewardRefTable : AssetTable
{
	public List<StoryRewardRef> infoList = new List<StoryRewardRef>();
}
