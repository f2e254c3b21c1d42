public class InscriptionGrowStepRef
{
	public int level;
}
