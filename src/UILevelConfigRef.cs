/*
 * Pairs a first-level GUIType with the SubGUIType values grouped under it.
 */
using System.Collections.Generic;

public class UILevelConfigRef
{
	public GUIType levelOneUI;
	public List<SubGUIType> levelTwoUIGroup = new List<SubGUIType>();
}
