/*
 * A table asset whose infoList of EnterNameRef rows starts empty, not null.
 */
using System.Collections.Generic;

public class EnterNameRefTable : AssetTable
{
	public List<EnterNameRef> infoList = new List<EnterNameRef>();
}
