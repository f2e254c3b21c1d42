/*
 * An AssetTable that holds the SkillLvDataRef rows as a list in infoList.
 */
using System.Collections.Generic;

public class SkillLvDataRefTable : AssetTable
{
	public List<SkillLvDataRef> infoList = new List<SkillLvDataRef>();
}
