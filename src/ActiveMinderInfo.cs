/*
 * A festival reminder of the day: what it leads to, the level it needs, and where now stands
 * against its start and end (seconds of the day in the table, now is the server time).
 */
public class ActiveMinderInfo
{
    protected ActivereMinderRef refData;

    public ActiveMinderInfo(ActivereMinderRef _ref)
    {
        refData = _ref;
    }

    /// <summary>
    /// 距离某个当日时刻的秒数（已过为负）
    /// </summary>
    public static int SecondsTo(int _secondOfDay)
    {
        return _secondOfDay - (int)GameCenter.mainPlayerMng.TimeDate.TimeOfDay.TotalSeconds;
    }

    public ActiveMinderType Type { get { return refData.type; } }

    public string ActiveName { get { return refData.name; } }

    public string Pic { get { return refData.pic; } }

    public int NpcId { get { return refData.npcId; } }

    public int SysIdOne { get { return refData.sysIdOne; } }

    public int SysIdTwo { get { return refData.sysIdTwo; } }

    public int OpenLev { get { return refData.openLev; } }

    public bool IsLevSatisfy { get { return GameCenter.mainPlayerMng.MainPlayerInfo.Level >= refData.openLev; } }

    /// <summary>
    /// 距开始的秒数
    /// </summary>
    public int ActiveOpenSeconds { get { return SecondsTo(refData.startTime); } }

    /// <summary>
    /// 距结束的秒数
    /// </summary>
    public int KingWarEndSeconds { get { return SecondsTo(refData.endTime); } }

    public ActiveTime State
    {
        get
        {
            if (ActiveOpenSeconds > 0) return ActiveTime.TIMEFRONT;
            return KingWarEndSeconds > 0 ? ActiveTime.INTIME : ActiveTime.TIMEAFTER;
        }
    }
}
