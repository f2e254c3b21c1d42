/// <summary>
/// A row pairing a level with an int reward.
/// </summary>
public class LevelRewardRef
{
	public int level;
	public int reward;
}
