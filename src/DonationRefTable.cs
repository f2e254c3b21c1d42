/*
 * Asset table that keeps its DonationRef rows in the infoList list.
 */
using System.Collections.Generic;

public class DonationRefTable : AssetTable
{
	public List<DonationRef> infoList = new List<DonationRef>();
}
