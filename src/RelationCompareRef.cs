using UnityEngine;

/// <summary>
/// How camp1 of a RelationRef sees camp2 in scenes of a sort.
/// </summary>
public class RelationCompareRef
{
	public SceneType sceneType;
	public int camp2;
	public RelationType relation;
	public Color color;
	public Color colSide;
}
