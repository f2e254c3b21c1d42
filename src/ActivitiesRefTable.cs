/*
 * Activity config table; its rows are held in infoList.
 */
using System.Collections.Generic;

public class ActivitiesRefTable : AssetTable
{
	public List<ActivitiesRef> infoList = new List<ActivitiesRef>();
}
