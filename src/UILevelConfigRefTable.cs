/*
 * An AssetTable that keeps its UILevelConfigRef rows in the public infoList.
 */
using System.Collections.Generic;

public class UILevelConfigRefTable : AssetTable
{
	public List<UILevelConfigRef> infoList = new List<UILevelConfigRef>();
}
