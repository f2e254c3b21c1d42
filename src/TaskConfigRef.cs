/*
 * The steps of one task. InitData must run once stepList is filled; before that, GetTaskStepRef
 * finds nothing and returns null.
 */
using System.Collections.Generic;

public class TaskConfigRef
{
	public int task;
	public List<TaskStepRef> stepList = new List<TaskStepRef>();
	protected Dictionary<int, TaskStepRef> stepDic = new Dictionary<int, TaskStepRef>();

	/// <summary>
	/// Builds the step lookup by step from stepList.
	/// </summary>
	public void InitData()
	{
		stepDic.Clear();
		for (int i = 0; i < stepList.Count; i++)
		{
			// When two steps share a step number, the later one wins.
			stepDic[stepList[i].step] = stepList[i];
		}
	}

	public TaskStepRef GetTaskStepRef(int _step)
	{
		TaskStepRef step;
		stepDic.TryGetValue(_step, out step);
		return step;
	}
}
