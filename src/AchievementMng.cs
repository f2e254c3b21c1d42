/*
 * The main player's achievements: the achievement level the server sends (pt_achieve_level_b10b).
 */
using st.net.NetBase;

/// <summary>
/// Keeps the achievement level that server message 0xB10B sends; GameCenter keeps reusing the same
/// instance.
/// </summary>
public class AchievementMng
{
    protected AchieveTotalInfo curAchieveTotalInfo = new AchieveTotalInfo(0);

    /// <summary>
    /// When a manager already exists, UnRegist runs before Init so the handler is registered once
    /// and the level starts again at 0.
    /// </summary>
    public static AchievementMng CreateNew()
    {
        if (GameCenter.achievementMng == null)
        {
            AchievementMng res = new AchievementMng();
            res.Init();
            return res;
        }
        else
        {
            GameCenter.achievementMng.UnRegist();
            GameCenter.achievementMng.Init();
            return GameCenter.achievementMng;
        }
    }

    protected void Init()
    {
        MsgHander.Regist(0xB10B, S2C_AchieveLevel);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xB10B, S2C_AchieveLevel);
        curAchieveTotalInfo = new AchieveTotalInfo(0);
    }

    public AchieveTotalInfo CurAchieveTotalInfo
    {
        get { return curAchieveTotalInfo; }
    }

    protected void S2C_AchieveLevel(Pt _pt)
    {
        pt_achieve_level_b10b pt = _pt as pt_achieve_level_b10b;
        if (pt == null) return;
        // The whole info object is replaced, so anyone still holding the old CurAchieveTotalInfo
        // sees the old level.
        curAchieveTotalInfo = new AchieveTotalInfo((int)pt.level);
    }
}
