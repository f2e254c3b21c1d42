/// <summary>
/// One story reward: id, name, icon and task count, texts defaulting empty.
/// </summary>
public class StoryRewardRef
{
	public int id;
	public string name = string.Empty;
	public string icon = string.Empty;
	public int taskNum;
}
