/*
 * A technology's steps by level: InitData copies stepList into stepDic, and a later step with the
 * same level replaces an earlier one.
 */
using System.Collections.Generic;

public class TechnologyExpRef
{
	public int technologyId;
	public List<TechnologyStepRef> stepList = new List<TechnologyStepRef>();
	protected Dictionary<int, TechnologyStepRef> stepDic = new Dictionary<int, TechnologyStepRef>();

	/// <summary>
	/// Builds the step lookup by level from stepList.
	/// </summary>
	public void InitData()
	{
		stepDic.Clear();
		for (int i = 0; i < stepList.Count; i++)
		{
			stepDic[stepList[i].level] = stepList[i];
		}
	}

	public TechnologyStepRef GetMasteryStepRef(int _level)
	{
		TechnologyStepRef step;
		// Null when no step has _level, which includes every level before InitData has run.
		stepDic.TryGetValue(_level, out step);
		return step;
	}
}
