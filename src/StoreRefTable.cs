/*
 * Asset table whose infoList holds the StoreRef rows, starting out empty.
 */
using System.Collections.Generic;

public class StoreRefTable : AssetTable
{
	public List<StoreRef> infoList = new List<StoreRef>();
}
