/*
 * Asset table whose infoList holds the StarPropertyRef rows, starting out empty.
 */
using System.Collections.Generic;

public class StarPropertyRefTable : AssetTable
{
	public List<StarPropertyRef> infoList = new List<StarPropertyRef>();
}
