/*
 * The list of NewGuideRef rows, one row for each guide entry.
 */
using System.Collections.Generic;

public class NewGuideRefTable : AssetTable
{
	public List<NewGuideRef> infoList = new List<NewGuideRef>();
}
