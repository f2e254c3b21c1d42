/*
 * A growth config row with a level and growth values, held both as a GrowthType map and as
 * separate type and value lists.
 */
using System.Collections.Generic;

public class GrowthConfigRef
{
	public int id;
	public Dictionary<GrowthType, int> growDic = new Dictionary<GrowthType, int>();
	public List<GrowthType> growTypeList = new List<GrowthType>();
	public List<int> growValueList = new List<int>();
	public int level;
}
