/// <summary>
/// One grow step: a level, a float multiple, and the item count and coin it needs.
/// </summary>
public class InscriptionGrowStepRef
{
	public int level;
	public float multiple;
	public int needItemNum;
	public int needCoin;
}
