/*
 * Server times (seconds since 1970) as text for the player, in local time; the server's time now
 * in the same seconds.
 */
using System;

public class TimeStamp
{
    /// <summary>
    /// 服务器现在的时间（1970年起的秒数），与倒计时同一时刻进秒
    /// </summary>
    public static int TimeNowToInt()
    {
        return GameCenter.mainPlayerMng.CurTime;
    }

    /// <summary>
    /// 例：2016年05月03日 12:30
    /// </summary>
    public static string TimeToChineseString(int _seconds)
    {
        DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(_seconds).ToLocalTime();
        return time.ToString("yyyy年MM月dd日 HH:mm");
    }

    /// <summary>
    /// 例：2016-05-03 12:30（按文字排序即按时间排序）
    /// </summary>
    public static string TimeToString(int _seconds)
    {
        DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(_seconds).ToLocalTime();
        return time.ToString("yyyy-MM-dd HH:mm");
    }
}
