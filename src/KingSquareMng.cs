/*
 * The king square war and the festival reminders of the day, worked out from their tables and the
 * server time: the reminder to show (the first not yet over, else the last), its time state, the
 * seconds to the war, and whether the war tip was already given.
 */
using System.Collections.Generic;

public class KingSquareMng
{
    protected List<ActiveMinderInfo> activereMinderInfo = new List<ActiveMinderInfo>();
    /// <summary>
    /// 本次登录是否已提示王城战
    /// </summary>
    public bool IsAlreadyedTipWar = false;

    public static KingSquareMng CreateNew()
    {
        if (GameCenter.kingSquareMng == null)
        {
            return new KingSquareMng();
        }
        GameCenter.kingSquareMng.IsAlreadyedTipWar = false;
        return GameCenter.kingSquareMng;
    }

    /// <summary>
    /// 节日活动表
    /// </summary>
    public FDictionary ActiveDic
    {
        get { return ConfigMng.Instance.GetActivereMinderRefTable(); }
    }

    public List<ActiveMinderInfo> ActivereMinderInfo
    {
        get
        {
            if (activereMinderInfo.Count != ActiveDic.Count)
            {
                activereMinderInfo.Clear();
                foreach (ActivereMinderRef data in ActiveDic.Values)
                {
                    activereMinderInfo.Add(new ActiveMinderInfo(data));
                }
            }
            return activereMinderInfo;
        }
    }

    /// <summary>
    /// 当前显示的活动（从1起）
    /// </summary>
    public int ActiveID
    {
        get
        {
            List<ActiveMinderInfo> list = ActivereMinderInfo;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].State != ActiveTime.TIMEAFTER)
                {
                    return i + 1;
                }
            }
            return list.Count;
        }
    }

    public ActiveTime ActiveState
    {
        get { return ActivereMinderInfo[ActiveID - 1].State; }
    }

    protected KingSquareRef KingWarRef
    {
        get
        {
            foreach (KingSquareRef data in ConfigMng.Instance.GetKingSquareRefTable().Values)
            {
                return data;
            }
            return null;
        }
    }

    /// <summary>
    /// 距王城战开始的秒数
    /// </summary>
    public int KingWarOpenSeconds
    {
        get { return KingWarRef == null ? 0 : ActiveMinderInfo.SecondsTo(KingWarRef.startTime); }
    }

    public bool LvIsEnough
    {
        get { return KingWarRef != null && GameCenter.mainPlayerMng.MainPlayerInfo.Level >= KingWarRef.openLev; }
    }

    public bool IsInKingTime
    {
        get { return KingWarRef != null && KingWarOpenSeconds <= 0 && ActiveMinderInfo.SecondsTo(KingWarRef.endTime) > 0; }
    }
}
