/*
 * A table asset whose infoList of DropContentRef rows starts empty, not null.
 */
using System.Collections.Generic;

public class DropContentRefTable : AssetTable
{
	public List<DropContentRef> infoList = new List<DropContentRef>();
}
