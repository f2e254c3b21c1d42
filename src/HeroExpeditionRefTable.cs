/*
 * An AssetTable asset whose infoList holds the HeroExpeditionRef rows.
 */
using System.Collections.Generic;

public class HeroExpeditionRefTable : AssetTable
{
	public List<HeroExpeditionRef> infoList = new List<HeroExpeditionRef>();
}
