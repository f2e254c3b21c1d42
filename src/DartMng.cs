/*
 * The escorts (dart): each escort activity of the player (pt_dart_info_b10c, one DartInfo each),
 * whether an escort is under way, the escort task that can be taken, and the escort time windows
 * the little map counts down to.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class DartMng
{
    protected List<DartInfo> dartInfoList = new List<DartInfo>();
    protected bool isDuringDart = false;
    protected int curDartTaskID;
    /// <summary>
    /// 本次登录已提示过押镖开始
    /// </summary>
    public bool IsAlreadyedTip = false;

    public static DartMng CreateNew()
    {
        if (GameCenter.dartMng == null)
        {
            DartMng res = new DartMng();
            res.Init();
            return res;
        }
        else
        {
            GameCenter.dartMng.UnRegist();
            GameCenter.dartMng.Init();
            return GameCenter.dartMng;
        }
    }

    protected void Init()
    {
        MsgHander.Regist(0xB10C, S2C_DartInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xB10C, S2C_DartInfo);
        dartInfoList.Clear();
        isDuringDart = false;
        IsAlreadyedTip = false;
    }

    /// <summary>
    /// 是否正在押镖
    /// </summary>
    public bool IsDuringDart()
    {
        return isDuringDart;
    }

    /// <summary>
    /// 可接的押镖任务
    /// </summary>
    public int CurDartTaskID
    {
        get { return curDartTaskID; }
    }

    /// <summary>
    /// 护送类的押镖活动
    /// </summary>
    public DartInfo ProtectDartInfo
    {
        get
        {
            for (int i = 0; i < dartInfoList.Count; i++)
            {
                if (dartInfoList[i].curType == DartInfo.Type.Protect)
                {
                    return dartInfoList[i];
                }
            }
            return null;
        }
    }

    /// <summary>
    /// 现在是否在押镖时间内
    /// </summary>
    public bool IsInDartTime
    {
        get { return ProtectDartInfo != null && ProtectDartInfo.IsInTime; }
    }

    /// <summary>
    /// 还有押镖次数
    /// </summary>
    public bool IsHaveEnuoughTime
    {
        get { return ProtectDartInfo != null && ProtectDartInfo.IsCountBeyondMax; }
    }

    /// <summary>
    /// 等级够押镖（押镖功能已开启）
    /// </summary>
    public bool LvIsEnough
    {
        get { return GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Dart); }
    }

    /// <summary>
    /// 距下一个押镖时段开始的秒数，没有则为0
    /// </summary>
    public int RemainSeconds
    {
        get
        {
            DartInfo info = ProtectDartInfo;
            if (info == null) return 0;
            DateTime now = info.CurTime;
            if (now < info.OpenTime) return (int)(info.OpenTime - now).TotalSeconds;
            if (now < info.TwoOpentime) return (int)(info.TwoOpentime - now).TotalSeconds;
            return 0;
        }
    }

    /// <summary>
    /// 押镖任务_taskID的车夫NPC
    /// </summary>
    public int SearchDartRefByTaksID(int _taskID)
    {
        for (int i = 0; i < dartInfoList.Count; i++)
        {
            if (dartInfoList[i].curDartRef.id == _taskID)
            {
                return dartInfoList[i].NpcID;
            }
        }
        return 0;
    }

    /// <summary>
    /// 车夫为_npcID的押镖还可以押的次数
    /// </summary>
    public int SearchDartInfoByNpcID(int _taskID, int _npcID)
    {
        for (int i = 0; i < dartInfoList.Count; i++)
        {
            if (dartInfoList[i].NpcID == _npcID)
            {
                return dartInfoList[i].RemainCount;
            }
        }
        return 0;
    }

    /// <summary>
    /// 押镖中做别的事：先询问，确认后执行_callBack，返回true；不在押镖中返回false
    /// </summary>
    public bool JugeActionIsLegal(Action _callBack)
    {
        if (!isDuringDart) return false;
        GameCenter.messageMng.AddClientMsg(376, delegate(object[] a) { _callBack(); }, delegate(object[] a) { });
        return true;
    }

    /// <summary>
    /// 领镖车
    /// </summary>
    public void C2S_GetDart()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)MsgAcitonType.GetDart;
        NetMsgMng.SendMsg(msg);
    }

    protected void S2C_DartInfo(Pt _pt)
    {
        pt_dart_info_b10c pt = _pt as pt_dart_info_b10c;
        if (pt == null) return;
        isDuringDart = pt.state == 1;
        curDartTaskID = (int)pt.task_id;
        dartInfoList.Clear();
        for (int i = 0; i < pt.dart_list.Count; i++)
        {
            dart_des des = pt.dart_list[i];
            DartInfo info = new DartInfo((int)des.id, (DartInfo.Type)des.type, DartInfo.State.None);
            info.SetState((int)des.state);
            info.UpdataeProcess((int)des.times);
            dartInfoList.Add(info);
        }
    }
}
