/*
 * Asset table whose infoList holds the StarLevelRef rows, starting out empty.
 */
using System.Collections.Generic;

public class StarLevelRefTable : AssetTable
{
	public List<StarLevelRef> infoList = new List<StarLevelRef>();
}
