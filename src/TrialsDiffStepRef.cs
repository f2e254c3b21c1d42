/// <summary>
/// One step of TrialsDiffRef, which finds it there by its diff value.
/// </summary>
public class TrialsDiffStepRef
{
	public int diff;
}
