/*
 * One activity of the daily helper, over its activities config row: whom it is for, from which
 * level (or function) it opens, how many times it can still be done today, and its state.
 */
using System.Collections.Generic;

public class DailyEventHelperInfo
{
    protected ActivitiesRef curRef;
    protected State curState;
    protected int doneTimes;

    public DailyEventHelperInfo(int _id)
    {
        curRef = ConfigMng.Instance.GetActivitiesRef(_id);
        curState = IsFunOpen && GameCenter.mainPlayerMng.MainPlayerInfo.Level >= OpenLv ? StateAlongTimes : State.NotOpen;
    }

    public int ID { get { return curRef == null ? 0 : curRef.id; } }

    /// <summary>
    /// 阵营，0为都可
    /// </summary>
    public int Camp { get { return curRef == null ? 0 : curRef.camp; } }

    public int OpenLv { get { return curRef == null ? 0 : curRef.openLv; } }

    /// <summary>
    /// 今天还可做的次数
    /// </summary>
    public int ActTimes { get { return curRef == null ? 0 : curRef.actTimes - doneTimes; } }

    /// <summary>
    /// 所属的类型：按功能类型（functionType）归类
    /// </summary>
    public List<int> TypeList
    {
        get
        {
            List<int> list = new List<int>();
            if (curRef != null) list.Add(curRef.functionType);
            return list;
        }
    }

    public State CurState { get { return curState; } }

    /// <summary>
    /// 开启条件里的功能（sysIdOne的第sysIdTwo项）是否已开启，没有则为开启
    /// </summary>
    protected bool IsFunOpen
    {
        get { return curRef == null || curRef.sysIdOne == 0 || GameCenter.mainPlayerMng.IsOpenFun((FunctionType)curRef.sysIdOne, curRef.sysIdTwo == 0 ? 1 : curRef.sysIdTwo); }
    }

    protected State StateAlongTimes { get { return ActTimes > 0 ? State.Process : State.Got; } }

    public void UpdateCurState(State _state)
    {
        curState = _state;
    }

    /// <summary>
    /// 等级已够：功能也开启时才换成_state
    /// </summary>
    public void UpdateCurStateAlongLevel(State _state)
    {
        curState = IsFunOpen ? _state : State.NotOpen;
    }

    /// <summary>
    /// 服务器下发今天已做的次数
    /// </summary>
    public void UpdataServerData(int _times)
    {
        doneTimes = _times;
        if (curState != State.NotOpen) curState = StateAlongTimes;
    }

    /// <summary>
    /// 有功能开启：等级已够而未开启的，功能开启后开启
    /// </summary>
    public void SetFunIsOpen()
    {
        if (curState == State.NotOpen && IsFunOpen && GameCenter.mainPlayerMng.MainPlayerInfo.Level >= OpenLv) curState = StateAlongTimes;
    }

    public enum Type
    {
        None = 0,
    }

    /// <summary>
    /// 排序按此先后：可做、未开启、已做完
    /// </summary>
    public enum State
    {
        Process = 1,
        NotOpen = 2,
        Got = 3,
    }
}
