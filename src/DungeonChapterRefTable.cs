/*
 * A table asset whose infoList of DungeonChapter rows starts empty, not null.
 */
using System.Collections.Generic;

public class DungeonChapterRefTable : AssetTable
{
	public List<DungeonChapter> infoList = new List<DungeonChapter>();
}
