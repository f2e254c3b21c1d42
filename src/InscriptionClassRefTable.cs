/*
 * An AssetTable whose infoList holds InscriptionClassRef rows and starts empty.
 */
using System.Collections.Generic;

public class InscriptionClassRefTable : AssetTable
{
	public List<InscriptionClassRef> infoList = new List<InscriptionClassRef>();
}
