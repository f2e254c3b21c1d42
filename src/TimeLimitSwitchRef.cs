/*
 * Switch steps by type: InitData indexes stepList into stepDic, and a later duplicate type wins;
 * GetTimeLimitSwitchStepRef looks a step up there.
 */
using System.Collections.Generic;

public class TimeLimitSwitchRef
{
	public int sort;
	public List<TimeLimitSwitchStepRef> stepList = new List<TimeLimitSwitchStepRef>();
	protected Dictionary<int, TimeLimitSwitchStepRef> stepDic = new Dictionary<int, TimeLimitSwitchStepRef>();

	/// <summary>
	/// Builds the step lookup by type from stepList.
	/// </summary>
	public void InitData()
	{
		// stepDic changes only here, so edits made to stepList later are not seen until this runs
		// again.
		stepDic.Clear();
		for (int i = 0; i < stepList.Count; i++)
		{
			stepDic[stepList[i].type] = stepList[i];
		}
	}

	public TimeLimitSwitchStepRef GetTimeLimitSwitchStepRef(int _type)
	{
		TimeLimitSwitchStepRef step;
		stepDic.TryGetValue(_type, out step);
		return step;
	}
}
