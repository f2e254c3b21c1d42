/*
 * An AssetTable whose infoList holds InscriptionConfigRef rows and starts empty.
 */
using System.Collections.Generic;

public class InscriptionConfigRefTable : AssetTable
{
	public List<InscriptionConfigRef> infoList = new List<InscriptionConfigRef>();
}
