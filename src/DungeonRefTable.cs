/*
 * A table asset whose infoList of DungeonRef rows starts empty, not null.
 */
using System.Collections.Generic;

public class DungeonRefTable : AssetTable
{
	public List<DungeonRef> infoList = new List<DungeonRef>();
}
