/*
 * Keeps sand-carrying progress as one MoveSandInfo per config row, updated by two server messages
 * and queried by task id or NPC id. Init rebuilds the list, registers the handlers and asks the
 * server for current counts with action 1231, whose reply arrives in S2C_GetMoveSandNum. When a
 * carry result arrives, the returned buff is matched against the entry's four buff tiers. The
 * fourth tier sends the player straight to the commit NPC, while a lower tier prompts a choice
 * between retrying at the scene item and going to commit.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 搬运沙管理类
/// </summary>
public class MoveSandMng
{
    public System.Action OnMoveSandNumUpdate;

    public List<MoveSandInfo> moveSandList = new List<MoveSandInfo>();

    /// <summary>
    /// Holds the entry's fourth-tier buff id after a carry result. It is reset to 0 on init, on
    /// unregister, and when the player chooses to commit with a lower buff.
    /// </summary>
    protected int curMoveSandBetterID;

    public int CurMoveSandBetterID
    {
        get { return curMoveSandBetterID; }
        set { curMoveSandBetterID = value; }
    }

    protected int buffId;

    public int MoveSandBuffID
    {
        get { return buffId; }
        set { buffId = value; }
    }


    public MoveSandMng() { }


    public System.Action OnSuccMoveBuffUpdate;


    public static MoveSandMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.moveSandMng == null)
        {
            MoveSandMng mng = new MoveSandMng();
            mng.Init(_mng);
            return mng;
        }
        // UnRegist only removes the handlers and resets the best id. Init then clears and rebuilds
        // moveSandList, while buffId keeps its previous value.
        GameCenter.moveSandMng.UnRegist(_mng);
        GameCenter.moveSandMng.Init(_mng);
        return GameCenter.moveSandMng;

    }

    protected void Init(MainPlayerMng _mng)
    {
        moveSandList.Clear();
        InitMoveSandInfoList(_mng);
        MsgHander.Regist(53601, S2C_GetMoveSandNum);   //获取剩余的搬运沙次数
        MsgHander.Regist(53602, S2C_MoveSandSuccBuffID); //返回搬运成功的BUFFID
        // Sent after the handlers are registered so the reply is handled.
        C2S_RequestMoveSandData();                                      //请求搬运沙数据
        CurMoveSandBetterID = 0;

    }

    protected void InitMoveSandInfoList(MainPlayerMng _mng)
    {
        FDictionary dic = ConfigMng.Instance.GetMoveSandRefTable();
        // One entry per config row, in the order the table's Values enumerate.
        foreach (MoveSandRef re in dic.Values)
        {
            var info = new MoveSandInfo(re);
            if (info != null)
            {
                moveSandList.Add(info);
            }
        }
    }


    protected void UnRegist(MainPlayerMng _mng)
    {
        MsgHander.UnRegist(53601, S2C_GetMoveSandNum);  
        MsgHander.UnRegist(53602, S2C_MoveSandSuccBuffID); 
        CurMoveSandBetterID = 0;

    }

    /// <summary>
    /// S2C获取搬运沙次数
    /// </summary> 
    protected void S2C_GetMoveSandNum(st.net.NetBase.Pt _pt)
    {
        pt_move_sand_buff_d161 pt = _pt as pt_move_sand_buff_d161;
        if (pt != null)
        {
            for (int i = 0; i < pt.move_sand_list.Count; i++)
            {
                int id = (int)pt.move_sand_list[i].move_sand_id;
                int times = (int)pt.move_sand_list[i].move_sand_time;
                int sandbuff = (int)pt.move_sand_list[i].sand_buff_id;
                // Entries with id 0 are skipped. Others update the matching config entry's count
                // and buff.
                if (id!=0)
                {
                   moveSandList.Find(info => info.ID == id).UpdataMoveSandNum(times,sandbuff);
                }

            }
            if (OnMoveSandNumUpdate != null)
            {
                OnMoveSandNumUpdate();
            }
        }
    } 


    /// <summary>
    /// S2C返回搬运成功的BUFFID
    /// </summary>
    protected void S2C_MoveSandSuccBuffID(Pt _pt)
    {
        pt_move_sand_buff_id_d162 pt = _pt as pt_move_sand_buff_id_d162;
        if (pt != null)
        {
            int id = (int)pt.move_sand_id;    //搬运沙的ID
            int times = 0;
            MoveSandBuffID = (int)pt.buff_id;
            // The lookup goes through GameCenter.moveSandMng rather than this instance. When
            // CreateNew reused that instance, they are the same list.
            MoveSandInfo info = GameCenter.moveSandMng.moveSandList.Find(info1 => info1.ID == id);
            if (info != null)
            {
                CurMoveSandBetterID = info.BuffFour;
                // times is the tier reached. If the entry's buffs are A, B, C, D and the server
                // returns B, times is 2 and is shown in message 265. An unmatched buff leaves
                // times at 0.
                if (MoveSandBuffID == info.BuffOne)
                {
                    times = 1;
                }
                else if (MoveSandBuffID == info.BuffTwo)
                {
                    times = 2;
                }
                else if (MoveSandBuffID == info.BuffThree)
                {
                    times = 3;
                }
                else if (MoveSandBuffID == info.BuffFour)
                {
                    times = 4;
                }
            }
            if (info != null)
            {
                // The task's reward list is requested again before acting. Without task info, the
                // config NpcID becomes the commit NPC.
                TaskInfo taskinfo = GameCenter.taskMng.GetTaskInfo(info.TaskId);
                if (taskinfo!=null)
                {
                    GameCenter.taskMng.C2S_AskTaskRewardList(taskinfo);    //重新获取缓存数据
                }

                int npcID = taskinfo != null ? taskinfo.CommitNPCID : info.NpcID;                         //提交的NPCID
                // Reaching the fourth-tier buff shows message 270, walks the player to the NPC and
                // refreshes the counts, with no prompt.
                if (CurMoveSandBetterID == MoveSandBuffID)
                {
                    GameCenter.messageMng.AddClientMsg(270);
                    GameCenter.curMainPlayer.GoTraceNPC(npcID);
                    C2S_RequestMoveSandData();
                }
                else
                {
                    // The first callback touches the same scene item again to retry. The second
                    // walks to the commit NPC, clears the best id and refreshes the counts.
                    GameCenter.messageMng.AddClientMsg(265, new string[] { times.ToString() },
                        a =>
                        {
                            GameCenter.mainPlayerMng.C2S_TouchSceneItem(pt.scene_item_id);

                        },
                        a =>
                        {
                            GameCenter.curMainPlayer.GoTraceNPC(npcID);
                            CurMoveSandBetterID = 0;                    //继续搬运,这里设为0,是为了下面让任务能提交
                            C2S_RequestMoveSandData();
                        }
            );
                }

            }

        }
    }


    /// <summary>
    /// C2S 请求搬运沙数据
    /// </summary>
    public void C2S_RequestMoveSandData()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = 1231
        });
    }


    //根据任务获取第几次搬运沙
    public int SearchMoveSandInfoTimesByTaskID(int _taskID)
    {
        int times = 0;
        MoveSandInfo info = GameCenter.moveSandMng.moveSandList.Find(info1 => info1.TaskId == _taskID);
        if (info != null)
        {
            // Remaining count is Times minus HasTimes, so Times 5 and HasTimes 3 gives 2. The
            // result is 0 when no entry has this task.
            times = info.Times - info.HasTimes;
        }
        return times;
    }

    //根据任务获取提交的NPCID
    public int SearchMoveSandNpcIDByTaskID(int _taskID)
    {
        int npcID = 0;
        MoveSandInfo info = GameCenter.moveSandMng.moveSandList.Find(info1 => info1.TaskId == _taskID);
        if (info != null)
        {
            npcID = info.NpcID;
        }
        return npcID;
    }


    /// <summary>
    /// 根据npcid得到搬运Sand次数和总搬运次数
    /// </summary>
    public string MoveSandTimesByNpcId(int _npcID)
    {
        string st = string.Empty;
        MoveSandInfo info = GameCenter.moveSandMng.moveSandList.Find(info1 => info1.NpcID == _npcID);
        if (info != null)
        {
            // Same difference shown over the total, so Times 5 and HasTimes 3 gives "2/5". It
            // stays empty when no entry has this NPC.
            st = info.Times - info.HasTimes + "/" + info.Times;
        }
        return st;
    }
}
