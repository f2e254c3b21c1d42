/// <summary>
/// One step of a target, found by order through TargetConfigRef.GetTargetStepRef.
/// </summary>
public class TargetStepRef
{
	public int order;
	public int id;
	public int days;
	public int val;
	public string targetName = string.Empty;
	public string text = string.Empty;
	public int npcId;
	public int sysId;
	public int sysIdTwo;
}
