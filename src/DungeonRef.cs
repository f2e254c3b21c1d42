/*
 * One dungeon row: scene, group id, level, description, shown drops, monster model, kind, cost,
 * front, name, and the values first and firstnum.
 */
using System.Collections.Generic;

public class DungeonRef
{
	public int id;
	public int dungeonScene;
	public int dugnengroupID;
	public int dungeonLvl;
	public string dungeonDes;
	public List<int> dropListShow = new List<int>();
	public int mosterModelID;
	public DungeonsType dungeonsType;
	public int cost;
	public int front;
	public string dungenName;
	public int first;
	public int firstnum;
}
