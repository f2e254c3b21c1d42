/*
 * An AssetTable that holds the SceneItemDisRef rows as a list in infoList.
 */
using System.Collections.Generic;

public class SceneItemDisRefTable : AssetTable
{
	public List<SceneItemDisRef> infoList = new List<SceneItemDisRef>();
}
