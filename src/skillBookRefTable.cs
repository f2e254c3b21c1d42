/*
 * A table of skillBookRef rows, kept in an initially empty list.
 */
using System.Collections.Generic;

public class skillBookRefTable : AssetTable
{
	public List<skillBookRef> infoList = new List<skillBookRef>();
}
