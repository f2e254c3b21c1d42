/*
 * An AssetTable asset whose infoList holds the GuildRedBoxRef rows.
 */
using System.Collections.Generic;

public class GuildRedBoxRefTable : AssetTable
{
	public List<GuildRedBoxRef> infoList = new List<GuildRedBoxRef>();
}
