/*
 * The abyss box of the scene the player is in: the seconds before it appears again, as the server
 * tells them (pt_abyss_box_time_b112), and the countdown end the main screen shows.
 */
using System;
using st.net.NetBase;

public class AbyssBoxMng
{
    /// <summary>
    /// 深渊宝箱信息更新
    /// </summary>
    public Action AbyssBoxInformationShow;

    protected int boxRefTime;
    protected int boxInfoTime;

    public static AbyssBoxMng CreateNew()
    {
        if (GameCenter.abyssBoxMng == null)
        {
            AbyssBoxMng res = new AbyssBoxMng();
            res.Init();
            return res;
        }
        GameCenter.abyssBoxMng.UnRegist();
        GameCenter.abyssBoxMng.Init();
        return GameCenter.abyssBoxMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xB112, S2C_AbyssBoxTime);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xB112, S2C_AbyssBoxTime);
        boxRefTime = 0;
        boxInfoTime = 0;
    }

    /// <summary>
    /// 宝箱刷新剩余秒数，0为已刷出
    /// </summary>
    public int BoxRefTime
    {
        get { return boxRefTime; }
    }

    /// <summary>
    /// 倒计时结束的时间（Time.realtimeSinceStartup），0为没有倒计时
    /// </summary>
    public int BoxInfoTime
    {
        get { return boxInfoTime; }
        set { boxInfoTime = value; }
    }

    protected void S2C_AbyssBoxTime(Pt _pt)
    {
        pt_abyss_box_time_b112 pt = _pt as pt_abyss_box_time_b112;
        if (pt == null) return;
        boxRefTime = (int)pt.time;
        if (AbyssBoxInformationShow != null)
        {
            AbyssBoxInformationShow();
        }
    }
}
