/*
 * Asset table whose infoList holds the SuitConfigRef rows, starting out empty.
 */
using System.Collections.Generic;

public class SuitConfigRefTable : AssetTable
{
	public List<SuitConfigRef> infoList = new List<SuitConfigRef>();
}
