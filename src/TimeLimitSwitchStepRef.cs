/// <summary>
/// One step of TimeLimitSwitchRef, found by type, with its timesOne and timesTen counts.
/// </summary>
public class TimeLimitSwitchStepRef
{
	public int type;
	public int timesOne;
	public int timesTen;
}
