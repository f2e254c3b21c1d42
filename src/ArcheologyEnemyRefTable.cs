/*
 * Archeology enemy config table; its rows are held in infoList.
 */
using System.Collections.Generic;

public class ArcheologyEnemyRefTable : AssetTable
{
	public List<ArcheologyEnemyRef> infoList = new List<ArcheologyEnemyRef>();
}
