/*
 * An asset table that holds the list of ChargeRef rows.
 */
using System.Collections.Generic;

public class ChargeRefTable : AssetTable
{
	public List<ChargeRef> infoList = new List<ChargeRef>();
}
