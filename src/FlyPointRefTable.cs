/*
 * Asset table whose infoList holds the loaded FlyPointRef rows.
 */
using System.Collections.Generic;

public class FlyPointRefTable : AssetTable
{
	public List<FlyPointRef> infoList = new List<FlyPointRef>();
}
