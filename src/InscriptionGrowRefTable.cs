/*
 * An AssetTable whose infoList holds InscriptionGrowRef rows and starts empty.
 */
using System.Collections.Generic;

public class InscriptionGrowRefTable : AssetTable
{
	public List<InscriptionGrowRef> infoList = new List<InscriptionGrowRef>();
}
