/*
 * The list of PetGorwItemRef rows, each naming an item used for feeding pets.
 */
using System.Collections.Generic;

public class PetGorwItemRefTable : AssetTable
{
	public List<PetGorwItemRef> infoList = new List<PetGorwItemRef>();
}
