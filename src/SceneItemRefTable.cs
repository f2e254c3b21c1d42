/*
 * An AssetTable that holds the SceneItemRef rows as a list in infoList.
 */
using System.Collections.Generic;

public class SceneItemRefTable : AssetTable
{
	public List<SceneItemRef> infoList = new List<SceneItemRef>();
}
