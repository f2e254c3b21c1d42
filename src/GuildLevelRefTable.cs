/*
 * An AssetTable asset whose infoList holds the GuildLevelRef rows.
 */
using System.Collections.Generic;

public class GuildLevelRefTable : AssetTable
{
	public List<GuildLevelRef> infoList = new List<GuildLevelRef>();
}
