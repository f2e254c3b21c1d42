/*
 * Asset table whose infoList holds the loaded FiliationRef rows.
 */
using System.Collections.Generic;

public class FiliationRefTable : AssetTable
{
	public List<FiliationRef> infoList = new List<FiliationRef>();
}
