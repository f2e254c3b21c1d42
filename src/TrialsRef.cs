public class TrialsRef
{
	public int trialId;
}
