/*
 * Escort config row with two open and close time strings, truck id lists, camp and NPC.
 */
using System.Collections.Generic;

public class DartRef
{
	public int id;
	public int type;
	public string opentime;
	public string endtime;
	public string twoOpentime;
	public string twoEndtime;
	public List<int> uesTruckId;
	public List<int> killtruckId;
	public int camp;
	public int npcId;
}
