/*
 * Asset table whose infoList holds the TargetMainRef rows, starting out empty.
 */
using System.Collections.Generic;

public class TargetMainRefTable : AssetTable
{
	public List<TargetMainRef> infoList = new List<TargetMainRef>();
}
