/*
 * Pairs a grow value with its InscriptionGrowStepRef steps, kept in a list that starts empty.
 */
using System.Collections.Generic;

public class InscriptionGrowRef
{
	public int grow;
	public List<InscriptionGrowStepRef> stepList = new List<InscriptionGrowStepRef>();
}
