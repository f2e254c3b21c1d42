public class TechnologyStepRef
{
	public int level;
}
