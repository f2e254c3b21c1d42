/*
 * A table asset whose infoList of DungenrewardRef rows starts empty, not null.
 */
using System.Collections.Generic;

public class DungenrewardRefTable : AssetTable
{
	public List<DungenrewardRef> infoList = new List<DungenrewardRef>();
}
