/*
 * An AssetTable that holds the SkillMainLvRef rows as a list in infoList.
 */
using System.Collections.Generic;

public class SkillMainLvRefTable : AssetTable
{
	public List<SkillMainLvRef> infoList = new List<SkillMainLvRef>();
}
