/// <summary>
/// One trial row: trialId, trialName and intoNum.
/// </summary>
public class TrialsRef
{
	public int trialId;
	public string trialName;
	public int intoNum;
}
