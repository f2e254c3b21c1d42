/*
 * An AssetTable asset whose infoList holds the GuildFunctionRef rows.
 */
using System.Collections.Generic;

public class GuildFunctionRefTable : AssetTable
{
	public List<GuildFunctionRef> infoList = new List<GuildFunctionRef>();
}
