/*
 * An AssetTable whose infoList holds KingSquareRef rows and starts empty.
 */
using System.Collections.Generic;

public class KingSquareRefTable : AssetTable
{
	public List<KingSquareRef> infoList = new List<KingSquareRef>();
}
