/*
 * An AssetTable that keeps its TimeLimitSwitchRef rows in the public infoList.
 */
using System.Collections.Generic;

public class TimeLimitSwitchRefTable : AssetTable
{
	public List<TimeLimitSwitchRef> infoList = new List<TimeLimitSwitchRef>();
}
