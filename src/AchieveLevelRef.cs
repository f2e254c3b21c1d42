/// <summary>
/// Achievement level row; AchieveTotalInfo shows its des for the current level.
/// </summary>
public class AchieveLevelRef
{
	public int level;
	public string des;
}
