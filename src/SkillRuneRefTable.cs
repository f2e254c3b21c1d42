/*
 * Asset table whose infoList holds the SkillRuneRef rows, starting out empty.
 */
using System.Collections.Generic;

public class SkillRuneRefTable : AssetTable
{
	public List<SkillRuneRef> infoList = new List<SkillRuneRef>();
}
