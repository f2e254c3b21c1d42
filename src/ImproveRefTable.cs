/*
 * An AssetTable whose infoList holds ImproveRef rows and starts empty.
 */
using System.Collections.Generic;

public class ImproveRefTable : AssetTable
{
	public List<ImproveRef> infoList = new List<ImproveRef>();
}
