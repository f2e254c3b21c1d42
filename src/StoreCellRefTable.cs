/*
 * Asset table whose infoList holds the StoreCellRef rows, starting out empty.
 */
using System.Collections.Generic;

public class StoreCellRefTable : AssetTable
{
	public List<StoreCellRef> infoList = new List<StoreCellRef>();
}
