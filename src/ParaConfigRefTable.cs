/*
 * The list of ParaConfigRef rows, one row for each parameter.
 */
using System.Collections.Generic;

public class ParaConfigRefTable : AssetTable
{
	public List<ParaConfigRef> infoList = new List<ParaConfigRef>();
}
