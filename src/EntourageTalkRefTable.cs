/*
 * A table asset whose infoList of EntourageTalkRef rows starts empty, not null.
 */
using System.Collections.Generic;

public class EntourageTalkRefTable : AssetTable
{
	public List<EntourageTalkRef> infoList = new List<EntourageTalkRef>();
}
