/*
 * Asset table whose rows are PlayerExpRef entries, kept in a list.
 */
using System.Collections.Generic;

public class PlayerExpRefTable : AssetTable
{
	public List<PlayerExpRef> infoList = new List<PlayerExpRef>();
}
