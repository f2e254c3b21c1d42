/*
 * A table asset whose infoList of DressSuitRef rows starts empty, not null.
 */
using System.Collections.Generic;

public class DressSuitRefTable : AssetTable
{
	public List<DressSuitRef> infoList = new List<DressSuitRef>();
}
