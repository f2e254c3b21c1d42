/*
 * An AssetTable asset whose infoList holds the GuildRankRef rows.
 */
using System.Collections.Generic;

public class GuildRankRefTable : AssetTable
{
	public List<GuildRankRef> infoList = new List<GuildRankRef>();
}
