/*
 * The list of NPCTypeRef rows, one row per kind of npc.
 */
using System.Collections.Generic;

public class NPCTypeRefTable : AssetTable
{
	public List<NPCTypeRef> infoList = new List<NPCTypeRef>();
}
