/*
 * The main player's achievements as a whole: its achievement level and that level's description
 * (achieveLevel table).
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

    /// <summary>
    /// 当前成就等级的描述（没有等级时为空）
    /// </summary>
    public string CurAchieveDes
    {
        get
        {
            AchieveLevelRef refData = ConfigMng.Instance.GetAchieveLevelRef(curAchieveLevel);
            return refData == null ? string.Empty : refData.des;
        }
    }
}
