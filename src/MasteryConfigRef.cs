/*
 * A mastery's row (mastery): its name, icon, opening level, properties and level steps.
 */
using System.Collections.Generic;

public class MasteryConfigRef
{
	public int id;
	public string name;
	public string icon;
	public int openPlyLvl;
	public List<MasteryProp> propList = new List<MasteryProp>();
	/// <summary>
	/// 各级的升级消耗
	/// </summary>
	public List<MasteryStepRef> stepList = new List<MasteryStepRef>();
}
