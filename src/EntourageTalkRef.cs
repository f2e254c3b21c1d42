/*
 * A hero talk config whose steps come in stepList; lookups by talk type go through stepDic, which
 * stays empty and returns null for every type until InitData runs.
 */
using System.Collections.Generic;

public class EntourageTalkRef
{
	public int id;
	public List<EntourageTalkStepRef> stepList = new List<EntourageTalkStepRef>();
	protected Dictionary<EntourageTalkType, EntourageTalkStepRef> stepDic = new Dictionary<EntourageTalkType, EntourageTalkStepRef>();

	/// <summary>
	/// Builds the step lookup by type from stepList.
	/// </summary>
	public void InitData()
	{
		stepDic.Clear();
		for (int i = 0; i < stepList.Count; i++)
		{
			// A later step of the same type overwrites an earlier one in the lookup.
			stepDic[stepList[i].type] = stepList[i];
		}
	}

	public EntourageTalkStepRef GetEntourageTalkStepRef(EntourageTalkType _type)
	{
		EntourageTalkStepRef step;
		stepDic.TryGetValue(_type, out step);
		return step;
	}
}
