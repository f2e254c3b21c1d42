/*
 * Time checks against the server's time.
 */
using System;

public class TimeMng
{
    public static TimeMng CreateNew()
    {
        if (GameCenter.timeMng == null)
        {
            return new TimeMng();
        }
        return GameCenter.timeMng;
    }

    /// <summary>
    /// _now是否在[_open, _end]内：0在内，-1未到，1已过
    /// </summary>
    public int JugeMentTimeIsInside(DateTime _open, DateTime _end, DateTime _now)
    {
        if (_now < _open) return -1;
        if (_now > _end) return 1;
        return 0;
    }
}
