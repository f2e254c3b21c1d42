public class PowerFurnLevelStepRef
{
	public int level;
}
