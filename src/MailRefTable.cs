/*
 * An AssetTable whose infoList holds MailRef rows and starts empty.
 */
using System.Collections.Generic;

public class MailRefTable : AssetTable
{
	public List<MailRef> infoList = new List<MailRef>();
}
