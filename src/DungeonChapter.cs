/*
 * One chapter row: its difficulty and an id list that starts empty.
 */
using System.Collections.Generic;

public class DungeonChapter
{
	public int id;
	public int diff;
	public List<int> idList = new List<int>();
}
