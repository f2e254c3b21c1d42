/*
 * The list of PassiveSkillRef rows, one row for each passive skill.
 */
using System.Collections.Generic;

public class PassiveSkillRefTable : AssetTable
{
	public List<PassiveSkillRef> infoList = new List<PassiveSkillRef>();
}
