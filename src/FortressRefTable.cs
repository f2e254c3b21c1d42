/*
 * Asset table whose infoList holds the loaded FortressRef rows.
 */
using System.Collections.Generic;

public class FortressRefTable : AssetTable
{
	public List<FortressRef> infoList = new List<FortressRef>();
}
