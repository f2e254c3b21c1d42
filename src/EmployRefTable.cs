/*
 * A table asset whose infoList of EmployRef rows starts empty, not null.
 */
using System.Collections.Generic;

public class EmployRefTable : AssetTable
{
	public List<EmployRef> infoList = new List<EmployRef>();
}
