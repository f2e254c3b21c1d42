/*
 * An AssetTable that holds the SkillMainConfigRef rows as a list in infoList.
 */
using System.Collections.Generic;

public class SkillMainConfigRefTable : AssetTable
{
	public List<SkillMainConfigRef> infoList = new List<SkillMainConfigRef>();
}
