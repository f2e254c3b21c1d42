/*
 * The loaded Carnival_Level asset; ConfigMng indexes its rows by id.
 */
using System.Collections.Generic;

public class CarnivalLevelRefTable : AssetTable
{
	public List<CarnivalLevelRef> infoList = new List<CarnivalLevelRef>();
}
