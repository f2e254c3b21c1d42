/*
 * A table asset whose infoList of DressConfigRef rows starts empty, not null.
 */
using System.Collections.Generic;

public class DressConfigRefTable : AssetTable
{
	public List<DressConfigRef> infoList = new List<DressConfigRef>();
}
