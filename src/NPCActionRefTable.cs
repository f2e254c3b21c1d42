/*
 * The list of NPCActionRef rows this asset table holds, each an action id.
 */
using System.Collections.Generic;

public class NPCActionRefTable : AssetTable
{
	public List<NPCActionRef> infoList = new List<NPCActionRef>();
}
