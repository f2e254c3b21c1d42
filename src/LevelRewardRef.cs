public class LevelRewardRef
{
	public int level;
}
