/*
 * Achievement type config table; its rows are held in infoList.
 */
using System.Collections.Generic;

public class AchieveTypeRefTable : AssetTable
{
	public List<AchieveTypeRef> infoList = new List<AchieveTypeRef>();
}
