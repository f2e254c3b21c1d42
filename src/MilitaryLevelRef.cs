/*
 * A military level row for a camp and level: rank name, two pictures, reward id and properties.
 */
using System.Collections.Generic;

public class MilitaryLevelRef
{
	public int id;
	public int camp;
	public int level;
	public string rankname;
	public string pic;
	public string bigpic;
	public int rewardId;
	public List<StarProp> propList = new List<StarProp>();
}
