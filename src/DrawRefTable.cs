/*
 * A table asset whose infoList of DrawRef rows starts empty, not null.
 */
using System.Collections.Generic;

public class DrawRefTable : AssetTable
{
	public List<DrawRef> infoList = new List<DrawRef>();
}
