/*
 * The list of PetCollectRef rows, one row per id, kept in this asset table.
 */
using System.Collections.Generic;

public class PetCollectRefTable : AssetTable
{
	public List<PetCollectRef> infoList = new List<PetCollectRef>();
}
