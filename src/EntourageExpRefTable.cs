/*
 * A table asset whose infoList of EntourageExpRef rows starts empty, not null.
 */
using System.Collections.Generic;

public class EntourageExpRefTable : AssetTable
{
	public List<EntourageExpRef> infoList = new List<EntourageExpRef>();
}
