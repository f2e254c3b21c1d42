/*
 * A guild team dungeon row with its name, scene, picture, leading bosses, last boss, boss rewards
 * and allLook ids.
 */
using System.Collections.Generic;

public class GuildDungeonRef
{
	public int id;
	public string teamCopyName;
	public int number;
	public string ronDays;
	public string pic;
	public int sceneID;
	public List<int> leaderBossId = new List<int>();
	public int theLastBoss;
	public List<int> bossReward = new List<int>();
	public List<int> allLook = new List<int>();
}
