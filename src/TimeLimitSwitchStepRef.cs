public class TimeLimitSwitchStepRef
{
	public int type;
}
