/*
 * The military skill table's rows, kept as a list on an AssetTable.
 */
using System.Collections.Generic;

public class MilitarySkillRefTable : AssetTable
{
	public List<MilitarySkillRef> infoList = new List<MilitarySkillRef>();
}
