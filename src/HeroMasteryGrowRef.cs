/*
 * Groups the HeroMasteryGrowStepRef steps of one id. InitData must run after stepList is filled,
 * because GetMasteryStepRef only searches the lookup it builds.
 */
using System.Collections.Generic;

public class HeroMasteryGrowRef
{
	public int id;
	public List<HeroMasteryGrowStepRef> stepList = new List<HeroMasteryGrowStepRef>();
	protected Dictionary<int, HeroMasteryGrowStepRef> stepDic = new Dictionary<int, HeroMasteryGrowStepRef>();

	/// <summary>
	/// Builds the step lookup by level from stepList.
	/// </summary>
	public void InitData()
	{
		// Clearing first lets InitData run again without keeping steps no longer in stepList.
		stepDic.Clear();
		for (int i = 0; i < stepList.Count; i++)
		{
			// A later step with the same level overwrites an earlier one.
			stepDic[stepList[i].level] = stepList[i];
		}
	}

	public HeroMasteryGrowStepRef GetMasteryStepRef(int _level)
	{
		HeroMasteryGrowStepRef step;
		// step stays null for an unknown level or before InitData.
		stepDic.TryGetValue(_level, out step);
		return step;
	}
}
