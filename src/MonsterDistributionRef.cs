/*
 * A monster distribution row: a scene id and a position within that scene.
 */
using UnityEngine;

public class MonsterDistributionRef
{
	public int id;
	public int sceneId;
	public Vector3 position;
}
