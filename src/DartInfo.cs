//************************************************************************
//文件名(File Name):             DartInfo.cs
//   
//   
//
//功能描述(Description): 
//	<押镖数据类>
//***********************************************************************


using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Holds one convoy activity's config row plus the client's type, state and used count; time checks
/// compare the row's two daily windows with the main player's server clock.
/// </summary>
public class DartInfo
{
    public DartRef curDartRef;
    public DartInfo.Type curType;
    protected int process;
    protected DartInfo.State curState;
    public int maxTimes = 3;
    protected int leftTimes;
    /// <summary>
    /// The passed type is kept only when the row's type field is 1; any other row type forces
    /// Private, e.g. row type 2 with _type Robber gives Private.
    /// </summary>
    public DartInfo(int _id,DartInfo.Type _type,DartInfo.State _state)
    {
        curDartRef = ConfigMng.Instance.GetDartRef(_id);
        //活动类型需取决于后台数据
        curType = curDartRef.type == 1 ? _type : DartInfo.Type.Private;
        curState = _state;
    }

    /// <summary>
    /// /格式：开始时间:开始分钟-结束时间:结束分钟  [b]18:25-20:59
    /// </summary>
    public string Time
    {
        // Joins both windows from the config strings, e.g. 18:25, 20:59, 21:00 and 22:00 give
        // [b]18:25-20:59  21:00-22:00; empty without a row.
        get { return curDartRef != null ? "[b]" + curDartRef.opentime + "-" + curDartRef.endtime + "  " + curDartRef.twoOpentime + "-" + curDartRef.twoEndtime : string.Empty; }
    }

    public bool IsInTime
    {
        get 
        {
            // A window counts as open when JugeMentTimeIsInside returns 0; the assignment below
            // keeps b when true and a otherwise, so the result is true if either window is open.
            bool a = GameCenter.timeMng.JugeMentTimeIsInside(this.OpenTime,this.EndTime, GameCenter.mainPlayerMng.TimeDate) == 0;
            bool b = GameCenter.timeMng.JugeMentTimeIsInside(this.TwoOpentime, this.TwoEndtime, GameCenter.mainPlayerMng.TimeDate) == 0;
            a = b ? b : a;
            return a;
        }
    }
    /// <summary>
    /// /格式：当前已译镖次数/最大次数    如：[b]1/3
    /// </summary>
    public string Times
    {
        get 
        {
            int left = Mathf.Clamp(maxTimes - process,0, maxTimes);//处理服务器传输错误的值。大于maxTimes的。
            return "[b]" + left + "/" + maxTimes;
        }
    }

    public List<int> TruckInfoIDList
    {
        // Protect and Private both use the escort truck list and Robber the raid list; a missing
        // row or the None type yields a new empty list, never null.
        get 
        {
            //根据类型取镖车id列表
            if (curType == Type.Protect)
            {
                return curDartRef != null ? curDartRef.uesTruckId : new List<int>();
            }
            else if (curType == Type.Robber)
            {
                return curDartRef != null ? curDartRef.killtruckId : new List<int>();
            }
            else if (curType == Type.Private)
            {
                return curDartRef != null ? curDartRef.uesTruckId : new List<int>();//用保镖的car
            }
            else 
            {
                return new List<int>();
            }
        }
    }

    public DartInfo.State CurState { get { return curState; } }

    public int CurCamp { get { return curDartRef == null ? 0 : curDartRef.camp; } }

    public bool IsCountBeyondMax { get { return process < maxTimes; } }
    /// <summary>
    /// /返回 取余次数
    /// </summary>
    public int RemainCount { get { return maxTimes - process; } }
    /// <summary>
    /// 返回剩余次数
    /// </summary>
    public int LeftTimes { get { return maxTimes - leftTimes; } }

    public void UpdataeProcess(int _process)
    {
        process = _process;
        leftTimes = _process;
    }

    public int NpcID { get { return curDartRef == null ? 0 : curDartRef.npcId; } }

    public void SetType(Type _type)
    {
        curType = _type;
    }

    /// <summary>
    /// Only 1 maps to Protect; every other value, 0 included, gives Robber, so this never sets None
    /// or ProAndRob.
    /// </summary>
    public void SetState(int _state)
    {
        if (_state == 1)
        {
            this.curState = State.Protect;
        }
        else 
        {
            this.curState = State.Robber;
        }
    }

    public System.DateTime CurTime
    {
        get
        {
            System.DateTime time = GameCenter.mainPlayerMng.TimeDate;
            // Formats the server clock's hour, minute and second and parses them back, giving that
            // time of day on the current date.
            return Convert.ToDateTime(time.Hour + ":" + time.Minute + ":" + time.Second);
        }
    }
    public System.DateTime OpenTime
    {
        get
        {
            // Appends seconds to the config's hour:minute text before parsing, so the value
            // carries the current date; a missing row falls back to DateTime.Now.
            System.DateTime time = curDartRef != null ? Convert.ToDateTime(curDartRef.opentime + ":00") : DateTime.Now;
            return time;
        }
    }

    public System.DateTime EndTime
    {
        get
        {
            System.DateTime time = GameCenter.mainPlayerMng.TimeDate;
            // A config end of 24:00 becomes 23:59:59 because DateTime hours stop at 23 and that
            // text would not parse; other values are parsed like OpenTime.
            return curDartRef != null ? System.String.Equals("24:00", curDartRef.endtime) ? Convert.ToDateTime("23:59:59") : Convert.ToDateTime(curDartRef.endtime + ":00") : DateTime.Now;
        }
    }

    public System.DateTime TwoOpentime
    {
        get
        {
            System.DateTime time = curDartRef != null ? Convert.ToDateTime(curDartRef.twoOpentime + ":00") : DateTime.Now;
            return time;
        }
    }

    public System.DateTime TwoEndtime
    {
        get
        {
            System.DateTime time = GameCenter.mainPlayerMng.TimeDate;
            return curDartRef != null ? System.String.Equals("24:00", curDartRef.twoEndtime) ? Convert.ToDateTime("23:59:59") : Convert.ToDateTime(curDartRef.twoEndtime + ":00") : DateTime.Now;
        }
    }
    public enum Type
    {
        None,
        Protect,//护送类型
        Robber,//劫镖类型
        Private,//个人类型 个人类型的活动销毁ui不适合其他活动的ui共用(因为其他活动状态后台会区分)，状态需自己想办法维护
    }

    public enum State
    {
        None,
        Protect,
        Robber,
        ProAndRob,//both
    }
}
