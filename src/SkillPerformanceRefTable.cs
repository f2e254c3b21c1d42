/*
 * Asset table whose infoList holds the SkillPerformanceRef rows, starting out empty.
 */
using System.Collections.Generic;

public class SkillPerformanceRefTable : AssetTable
{
	public List<SkillPerformanceRef> infoList = new List<SkillPerformanceRef>();
}
