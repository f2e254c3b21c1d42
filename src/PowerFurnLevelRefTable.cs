/*
 * Asset table whose rows are PowerFurnLevelRef entries, kept in a list.
 */
using System.Collections.Generic;

public class PowerFurnLevelRefTable : AssetTable
{
	public List<PowerFurnLevelRef> infoList = new List<PowerFurnLevelRef>();
}
