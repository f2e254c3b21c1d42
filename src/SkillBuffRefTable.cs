/*
 * An AssetTable that holds the SkillBuffRef rows as a list in infoList.
 */
using System.Collections.Generic;

public class SkillBuffRefTable : AssetTable
{
	public List<SkillBuffRef> infoList = new List<SkillBuffRef>();
}
