/*
 * An AssetTable whose infoList holds LevelRewardRef rows and starts empty.
 */
using System.Collections.Generic;

public class LevelRewardRefTable : AssetTable
{
	public List<LevelRewardRef> infoList = new List<LevelRewardRef>();
}
