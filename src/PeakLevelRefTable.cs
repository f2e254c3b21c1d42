/*
 * The list of PeakLevelRef rows, one row for each peak level.
 */
using System.Collections.Generic;

public class PeakLevelRefTable : AssetTable
{
	public List<PeakLevelRef> infoList = new List<PeakLevelRef>();
}
