/*
 * One drop content row: the reward item and count, and a profession list.
 */
using System.Collections.Generic;

public class DropContentRef
{
	public int id;
	public int dropContentId;
	public List<int> profNeededList;
	public int rewardItemId;
	public int rewardNum;
}
