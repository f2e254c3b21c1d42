/*
 * Holds the hero rows (EntourageRef), keyed by hero kind id, in one list.
 */
using System.Collections.Generic;

public class EntourageRefTable : AssetTable
{
	public List<EntourageRef> infoList = new List<EntourageRef>();
}
