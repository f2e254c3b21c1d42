/*
 * The loaded CampConfig asset; ConfigMng indexes its rows by campId.
 */
using System.Collections.Generic;

public class CampRefTable : AssetTable
{
	public List<CampRef> infoList = new List<CampRef>();
}
