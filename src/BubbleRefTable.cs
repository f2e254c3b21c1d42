/*
 * Asset table whose only content is the list of BubbleRef rows.
 */
using System.Collections.Generic;

public class BubbleRefTable : AssetTable
{
	public List<BubbleRef> infoList = new List<BubbleRef>();
}
