/*
 * Level step rows (PowerFurnLevelStepRef) grouped under a single furn value.
 */
using System.Collections.Generic;

public class PowerFurnLevelRef
{
	public int furn;
	public List<PowerFurnLevelStepRef> stepList = new List<PowerFurnLevelStepRef>();
}
