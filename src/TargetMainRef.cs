/// <summary>
/// One main target: its counts, days, picture, texts and reward id.
/// </summary>
public class TargetMainRef
{
	public int id;
	public int valCount;
	public int days;
	public string pic = string.Empty;
	public string targetText = string.Empty;
	public string text = string.Empty;
	public int rewardId;
}
