/*
 * A table asset whose infoList of EquipmentRef rows starts empty, not null.
 */
using System.Collections.Generic;

public class EquipmentRefTable : AssetTable
{
	public List<EquipmentRef> infoList = new List<EquipmentRef>();
}
