/*
 * Groups the HeroDekaronRef steps of one id. InitData must run after stepList is filled and before
 * any lookup by level.
 */
using System.Collections.Generic;

public class HeroDekaron
{
	public int id;
	public List<HeroDekaronRef> stepList = new List<HeroDekaronRef>();
	protected Dictionary<int, HeroDekaronRef> stepDic = new Dictionary<int, HeroDekaronRef>();

	/// <summary>
	/// Builds the step lookup by level from stepList.
	/// </summary>
	public void InitData()
	{
		stepDic.Clear();
		for (int i = 0; i < stepList.Count; i++)
		{
			// A later step with the same level overwrites an earlier one.
			stepDic[stepList[i].level] = stepList[i];
		}
	}

	public HeroDekaronRef GetTrialsDiffStepRef(int _level)
	{
		HeroDekaronRef step;
		// step stays null for an unknown level, and for every level before InitData has run.
		stepDic.TryGetValue(_level, out step);
		return step;
	}
}
