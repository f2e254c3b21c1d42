/// <summary>
/// One restore step of a relic: the property bonus (%) it reaches and what it costs.
/// </summary>
public class RelicRecoverLvRef
{
	public int percent;
	public int itemNum;
	public int chipNum;
	public int gold;
}
