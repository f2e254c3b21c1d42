/*
 * A table asset whose infoList of DungeonGroupRef rows starts empty, not null.
 */
using System.Collections.Generic;

public class DungeonGroupRefTable : AssetTable
{
	public List<DungeonGroupRef> infoList = new List<DungeonGroupRef>();
}
