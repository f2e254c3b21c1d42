/*
 * Authority config table; its rows are held in infoList.
 */
using System.Collections.Generic;

public class AuthorityRefTable : AssetTable
{
	public List<AuthorityRef> infoList = new List<AuthorityRef>();
}
