/*
 * Asset table whose infoList holds the SoulLinkRef rows, starting out empty.
 */
using System.Collections.Generic;

public class SoulLinkRefTable : AssetTable
{
	public List<SoulLinkRef> infoList = new List<SoulLinkRef>();
}
