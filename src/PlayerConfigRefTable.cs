/*
 * Asset table whose rows are PlayerConfig entries, kept in a list.
 */
using System.Collections.Generic;

public class PlayerConfigRefTable : AssetTable
{
	public List<PlayerConfig> infoList = new List<PlayerConfig>();
}
