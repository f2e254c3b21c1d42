/*
 * The loaded Carnival_Warfare asset; ConfigMng indexes its rows by id.
 */
using System.Collections.Generic;

public class CarnivalWarfareRefTable : AssetTable
{
	public List<CarnivalWarfareRef> infoList = new List<CarnivalWarfareRef>();
}
