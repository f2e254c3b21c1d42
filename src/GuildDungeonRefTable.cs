/*
 * An AssetTable asset whose infoList holds the GuildDungeonRef rows.
 */
using System.Collections.Generic;

public class GuildDungeonRefTable : AssetTable
{
	public List<GuildDungeonRef> infoList = new List<GuildDungeonRef>();
}
