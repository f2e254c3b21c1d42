/*
 * Asset table whose infoList holds the loaded FiliationLevelRef rows.
 */
using System.Collections.Generic;

public class FiliationLevelRefTable : AssetTable
{
	public List<FiliationLevelRef> infoList = new List<FiliationLevelRef>();
}
