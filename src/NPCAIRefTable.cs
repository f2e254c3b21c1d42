/*
 * The list of NPCAIRef rows, one per npc placed in a scene.
 */
using System.Collections.Generic;

public class NPCAIRefTable : AssetTable
{
	public List<NPCAIRef> infoList = new List<NPCAIRef>();
}
