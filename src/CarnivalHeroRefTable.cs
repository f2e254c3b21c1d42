/*
 * The loaded Carnival_Hero asset; ConfigMng indexes its rows by id.
 */
using System.Collections.Generic;

public class CarnivalHeroRefTable : AssetTable
{
	public List<CarnivalHeroRef> infoList = new List<CarnivalHeroRef>();
}
