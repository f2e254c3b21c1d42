public class FiliationLevelStepRef
{
	public int level;
}
