/*
 * Asset table whose infoList holds the SystemRetrieveRef rows, starting out empty.
 */
using System.Collections.Generic;

public class SystemRetrieveRefTable : AssetTable
{
	public List<SystemRetrieveRef> infoList = new List<SystemRetrieveRef>();
}
