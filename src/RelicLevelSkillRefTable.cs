/*
 * Asset table that holds the RelicLevelSkillRef rows in infoList.
 */
using System.Collections.Generic;

public class RelicLevelSkillRefTable : AssetTable
{
	public List<RelicLevelSkillRef> infoList = new List<RelicLevelSkillRef>();
}
