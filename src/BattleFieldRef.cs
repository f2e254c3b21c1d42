/*
 * One battlefield's table row: id, entry level, daily entries, map, report kind, team type,
 * rewards.
 */
using System.Collections.Generic;

public class BattleFieldRef
{
	public int id;
	public int warScence;
	public int level;
	public int times;
	public BattleMap text;
	public BattleReport mapPoint;
	public BattleFieldType battleType;
	public List<int> allrewardList = new List<int>();
}
