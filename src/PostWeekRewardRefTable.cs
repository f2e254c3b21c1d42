/*
 * Asset table whose rows are PostWeekRewardRef entries, kept in a list.
 */
using System.Collections.Generic;

public class PostWeekRewardRefTable : AssetTable
{
	public List<PostWeekRewardRef> infoList = new List<PostWeekRewardRef>();
}
