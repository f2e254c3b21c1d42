/*
 * Holds one filiation's level steps. stepList is filled from data, then InitData must index it by
 * level; until then GetFiliationLevelStepRef returns null, as it also does for unknown levels.
 */
using System.Collections.Generic;

public class FiliationLevelRef
{
	public int filiationId;
	public List<FiliationLevelStepRef> stepList = new List<FiliationLevelStepRef>();
	protected Dictionary<int, FiliationLevelStepRef> stepDic = new Dictionary<int, FiliationLevelStepRef>();

	/// <summary>
	/// Builds the step lookup by level from stepList.
	/// </summary>
	public void InitData()
	{
		stepDic.Clear();
		for (int i = 0; i < stepList.Count; i++)
		{
			// With duplicate levels, the later entry overwrites the earlier.
			stepDic[stepList[i].level] = stepList[i];
		}
	}

	public FiliationLevelStepRef GetFiliationLevelStepRef(int _level)
	{
		FiliationLevelStepRef step;
		stepDic.TryGetValue(_level, out step);
		return step;
	}
}
