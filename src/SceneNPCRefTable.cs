/*
 * An AssetTable that holds the SceneNPCRef rows as a list in infoList.
 */
using System.Collections.Generic;

public class SceneNPCRefTable : AssetTable
{
	public List<SceneNPCRef> infoList = new List<SceneNPCRef>();
}
