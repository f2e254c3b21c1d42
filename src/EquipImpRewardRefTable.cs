/*
 * A table asset whose infoList of EquipImpRewardRef rows starts empty, not null.
 */
using System.Collections.Generic;

public class EquipImpRewardRefTable : AssetTable
{
	public List<EquipImpRewardRef> infoList = new List<EquipImpRewardRef>();
}
