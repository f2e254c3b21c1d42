/*
 * Asset table whose infoList holds the SysOpenRef rows, starting out empty.
 */
using System.Collections.Generic;

public class SysOpenRefTable : AssetTable
{
	public List<SysOpenRef> infoList = new List<SysOpenRef>();
}
