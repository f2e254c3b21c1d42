/*
 * Skill steps for one relic, kept as a list and looked up by level after InitData.
 */
using System.Collections.Generic;

public class RelicLevelSkillRef
{
	public int relicId;
	public List<RelicLevelSkillStepRef> stepList = new List<RelicLevelSkillStepRef>();
	protected Dictionary<int, RelicLevelSkillStepRef> stepDic = new Dictionary<int, RelicLevelSkillStepRef>();

	/// <summary>
	/// Builds the step lookup by level from stepList.
	/// </summary>
	public void InitData()
	{
		stepDic.Clear();
		for (int i = 0; i < stepList.Count; i++)
		{
			// If two rows share a level, the later row wins.
			stepDic[stepList[i].level] = stepList[i];
		}
	}

	public RelicLevelSkillStepRef GetRelicLevelSkillStepRef(int _level)
	{
		RelicLevelSkillStepRef step;
		// Returns null for a level with no row.
		stepDic.TryGetValue(_level, out step);
		return step;
	}
}
