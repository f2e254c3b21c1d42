/*
 * One row of the draw config: box ids, single and ten-draw prices, drop times, free interval,
 * half-price flag and two id lists.
 */
using System.Collections.Generic;

public class DrawRef
{
	public int id;
	public int openType;
	public List<int> boxIdList;
	public int boxId;
	public List<int> tenDrawBoxId;
	public int openPrice;
	public int tenPrice;
	public int dropTimes;
	public int freeInterval;
	public bool canHalfPrice;
	public List<int> desList;
	public List<int> expensiveList;
}
