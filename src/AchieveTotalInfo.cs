/*
 * The main player's achievements as a whole: its achievement level.
 */
public class AchieveTotalInfo
{
    protected int curAchieveLevel;

    public AchieveTotalInfo(int _level)
    {
        curAchieveLevel = _level;
    }

    public int CurAchieveLevel
    {
        get { return curAchieveLevel; }
    }
}
