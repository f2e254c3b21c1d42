/*
 * The steps of a target for a number of days. InitData must run once stepList is filled; before
 * that, GetTargetStepRef finds nothing and returns null.
 */
using System.Collections.Generic;

public class TargetConfigRef
{
	public int days;
	public List<TargetStepRef> stepList = new List<TargetStepRef>();
	protected Dictionary<int, TargetStepRef> stepDic = new Dictionary<int, TargetStepRef>();

	/// <summary>
	/// Builds the step lookup by order from stepList.
	/// </summary>
	public void InitData()
	{
		stepDic.Clear();
		for (int i = 0; i < stepList.Count; i++)
		{
			// When two steps share an order, the later one wins.
			stepDic[stepList[i].order] = stepList[i];
		}
	}

	public TargetStepRef GetTargetStepRef(int _order)
	{
		TargetStepRef step;
		stepDic.TryGetValue(_order, out step);
		return step;
	}
}
