/*
 * The mastery table's rows.
 */
using System.Collections.Generic;

public class MasteryConfigRefTable : AssetTable
{
	public List<MasteryConfigRef> infoList = new List<MasteryConfigRef>();
}
