/*
 * Asset table whose infoList holds the TargetConfigRef rows, starting out empty.
 */
using System.Collections.Generic;

public class TargetConfigRefTable : AssetTable
{
	public List<TargetConfigRef> infoList = new List<TargetConfigRef>();
}
