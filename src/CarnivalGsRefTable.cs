/*
 * The loaded Carnival_Gs asset; ConfigMng indexes its rows by id.
 */
using System.Collections.Generic;

public class CarnivalGsRefTable : AssetTable
{
	public List<CarnivalGsRef> infoList = new List<CarnivalGsRef>();
}
