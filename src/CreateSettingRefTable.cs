/*
 * Asset table whose rows are kept as CreateSettingRef entries in infoList.
 */
using System.Collections.Generic;

public class CreateSettingRefTable : AssetTable
{
	public List<CreateSettingRef> infoList = new List<CreateSettingRef>();
}
