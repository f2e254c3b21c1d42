/*
 * An AssetTable that holds the SceneRef rows as a list in infoList.
 */
using System.Collections.Generic;

public class SceneRefTable : AssetTable
{
	public List<SceneRef> infoList = new List<SceneRef>();
}
