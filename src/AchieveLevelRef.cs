public class AchieveLevelRef
{
	public int level;
}
