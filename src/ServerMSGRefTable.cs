/*
 * An AssetTable that holds the ServerMSGRef rows as a list in infoList.
 */
using System.Collections.Generic;

public class ServerMSGRefTable : AssetTable
{
	public List<ServerMSGRef> infoList = new List<ServerMSGRef>();
}
