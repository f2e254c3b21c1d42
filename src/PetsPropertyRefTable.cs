/*
 * Asset table whose rows are PetsPropertyRef entries, kept in a list.
 */
using System.Collections.Generic;

public class PetsPropertyRefTable : AssetTable
{
	public List<PetsPropertyRef> infoList = new List<PetsPropertyRef>();
}
