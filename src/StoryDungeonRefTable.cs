/*
 * Asset table whose infoList holds the StoryDungeonRef rows, starting out empty.
 */
using System.Collections.Generic;

public class StoryDungeonRefTable : AssetTable
{
	public List<StoryDungeonRef> infoList = new List<StoryDungeonRef>();
}
