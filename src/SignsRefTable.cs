/*
 * An AssetTable that holds the SignsRef rows as a list in infoList.
 */
using System.Collections.Generic;

public class SignsRefTable : AssetTable
{
	public List<SignsRef> infoList = new List<SignsRef>();
}
