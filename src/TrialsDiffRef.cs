/*
 * A trial's steps by difficulty: InitData indexes stepList by diff into stepDic, where a later
 * duplicate wins, and GetTrialsDiffStepRef reads from it.
 */
using System.Collections.Generic;

public class TrialsDiffRef
{
	public int trialId;
	public List<TrialsDiffStepRef> stepList = new List<TrialsDiffStepRef>();
	protected Dictionary<int, TrialsDiffStepRef> stepDic = new Dictionary<int, TrialsDiffStepRef>();

	/// <summary>
	/// Builds the step lookup by diff from stepList.
	/// </summary>
	public void InitData()
	{
		stepDic.Clear();
		for (int i = 0; i < stepList.Count; i++)
		{
			stepDic[stepList[i].diff] = stepList[i];
		}
	}

	public TrialsDiffStepRef GetTrialsDiffStepRef(int _diff)
	{
		TrialsDiffStepRef step;
		// Gives null for an unknown _diff, and for every _diff before InitData has run.
		stepDic.TryGetValue(_diff, out step);
		return step;
	}
}
