/*
 * Asset table whose infoList holds the SourceRef rows, starting out empty.
 */
using System.Collections.Generic;

public class SourceRefTable : AssetTable
{
	public List<SourceRef> infoList = new List<SourceRef>();
}
