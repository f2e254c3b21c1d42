public class TargetStepRef
{
	public int order;
}
