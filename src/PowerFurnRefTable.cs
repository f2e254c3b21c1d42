/*
 * Asset table whose rows are PowerFurnRef entries, kept in a list.
 */
using System.Collections.Generic;

public class PowerFurnRefTable : AssetTable
{
	public List<PowerFurnRef> infoList = new List<PowerFurnRef>();
}
