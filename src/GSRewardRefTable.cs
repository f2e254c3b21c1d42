/*
 * Asset table whose infoList holds the loaded GSRewardRef rows.
 */
using System.Collections.Generic;

public class GSRewardRefTable : AssetTable
{
	public List<GSRewardRef> infoList = new List<GSRewardRef>();
}
