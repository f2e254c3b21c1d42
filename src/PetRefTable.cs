/*
 * Asset table whose rows are PetRef entries, kept in a list.
 */
using System.Collections.Generic;

public class PetRefTable : AssetTable
{
	public List<PetRef> infoList = new List<PetRef>();
}
