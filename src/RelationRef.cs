/*
 * The relations one camp (camp1) has, held as rows and looked up by scene sort and target camp.
 */
using System.Collections.Generic;

public class RelationRef
{
	public int camp1;
	public List<RelationCompareRef> compareList = new List<RelationCompareRef>();
	protected Dictionary<string, RelationCompareRef> compareDic = new Dictionary<string, RelationCompareRef>();

	/// <summary>
	/// Builds the lookup by scene sort and target camp from compareList.
	/// </summary>
	public void InitData()
	{
		compareDic.Clear();
		for (int i = 0; i < compareList.Count; i++)
		{
			// The key joins the scene type and camp2 with an underscore. A later row with the same
			// key replaces the earlier one.
			compareDic[compareList[i].sceneType + "_" + compareList[i].camp2] = compareList[i];
		}
	}

	public RelationCompareRef GetCompareRelation(SceneType _sceneType, int _selfCamp, int _targetCamp)
	{
		RelationCompareRef compare;
		// This returns null when no row matches, or when InitData has not run yet.
		compareDic.TryGetValue(_sceneType + "_" + _targetCamp, out compare);
		return compare;
	}
}
