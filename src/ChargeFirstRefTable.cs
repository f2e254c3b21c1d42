/*
 * An asset table that holds the list of ChargeFirstRef rows.
 */
using System.Collections.Generic;

public class ChargeFirstRefTable : AssetTable
{
	public List<ChargeFirstRef> infoList = new List<ChargeFirstRef>();
}
