/*
 * One task of the player: id, step, state and condition progress from the server, everything else
 * from the task table row of its step (step 0, every step done, reads the first step's row): its
 * name, texts, the npcs' words and head icons, and the coin and experience it gives. The
 * rewards of each step come in their own message and are kept per step.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class TaskInfo
{
    protected int id;
    protected int step;
    protected TaskStateType taskState;
    /// <summary>
    /// The table row for the current step; it may be null, and every getter below then gives zero,
    /// empty or a default value.
    /// </summary>
    protected TaskStepRef refData;
    /// <summary>
    /// Progress for each condition, in the server's order; it is rebuilt on each Update and emptied
    /// when the task is dropped.
    /// </summary>
    protected List<int> progressConditionList = new List<int>();
    /// <summary>
    /// Rewards keyed by step number; each rewards message replaces the whole list for its step.
    /// </summary>
    protected Dictionary<int, List<ItemValue>> rewardDic = new Dictionary<int, List<ItemValue>>();
    /// <summary>
    /// Set only through UpdateStar.
    /// </summary>
    protected int star;

    public TaskInfo(task_list_info _info)
    {
        Update(_info);
    }

    /// <summary>
    /// 未从服务端获得的任务（NPC身上可接的任务）
    /// </summary>
    public TaskInfo(int _id, uint _step, TaskStateType _state)
    {
        id = _id;
        // id must be set before this call, because SetStep looks the row up by it. No progress is
        // set here, so ProgressConditionList stays empty until an Update.
        SetStep((int)_step);
        taskState = _state;
    }

    protected void SetStep(int _step)
    {
        step = _step;
        // A negative step also reads step 1's row, while Step still reports the value given; for
        // example, step 3 reads the row for (id, 3).
        refData = ConfigMng.Instance.GetTaskStepRef(id, step > 0 ? step : 1);
    }

    public void Update(task_list_info _info)
    {
        id = (int)_info.taskid;
        // This comes after id, because the row lookup uses the new id.
        SetStep((int)_info.taskstep);
        taskState = (TaskStateType)_info.state;
        // Cleared before refilling, so a shorter progress list from the server leaves no stale
        // entries.
        progressConditionList.Clear();
        for (int i = 0; i < _info.progress.Count; i++)
        {
            progressConditionList.Add((int)_info.progress[i]);
        }
    }

    /// <summary>
    /// 单个任务的进度更新
    /// </summary>
    public void UpdateSingle(task_list_info _info)
    {
        // The same as a full Update: id, step, state and progress are all replaced.
        Update(_info);
    }

    /// <summary>
    /// 放弃任务：回到未接状态，进度清空
    /// </summary>
    public void Update(pt_del_task_d017 _info)
    {
        // Id, step and row are kept, so a dropped task still shows its texts, and rewards already
        // received stay in rewardDic.
        taskState = TaskStateType.UnTake;
        progressConditionList.Clear();
    }

    public void UpdateStar(int _star)
    {
        star = _star;
    }

    public void UpdateServerDataRewardDic(pt_task_rewards_info_d165 _info)
    {
        List<ItemValue> list = new List<ItemValue>();
        for (int i = 0; i < _info.rewards.Count; i++)
        {
            list.Add(new ItemValue((int)_info.rewards[i].item_id, (int)_info.rewards[i].item_num));
        }
        // For example, a second message for step 2 overwrites step 2's list while other steps keep
        // theirs.
        rewardDic[(int)_info.task_step] = list;
    }

    public int ID { get { return id; } }

    public int Step { get { return step; } }

    public TaskStateType TaskState { get { return taskState; } }

    /// <summary>
    /// Returns the live list, which the next Update clears and refills in place.
    /// </summary>
    public List<int> ProgressConditionList { get { return progressConditionList; } }

    /// <summary>
    /// 当前步骤的奖励
    /// </summary>
    public List<ItemValue> RewardList
    {
        get
        {
            List<ItemValue> list;
            // Looks up by the current step, so a step whose rewards message has not arrived, or
            // step 0, gives a new empty list on each call.
            if (rewardDic.TryGetValue(step, out list))
            {
                return list;
            }
            return new List<ItemValue>();
        }
    }

    public int EID { get { return refData == null ? 0 : refData.task; } }

    public TaskType TaskType { get { return refData == null ? TaskType.UnKnow : refData.sort; } }

    public int TaskRow { get { return refData == null ? 0 : refData.taskRow; } }

    /// <summary>
    /// 接取等级
    /// </summary>
    public int ReqLevel { get { return refData == null ? 0 : refData.need_lev; } }

    /// <summary>
    /// 做任务（寻路）所需等级
    /// </summary>
    public int TaskNeedLv { get { return ReqLevel; } }

    public int ReqProf { get { return refData == null ? 0 : refData.need_prof; } }

    /// <summary>
    /// The row's camp number is cast to CampType; with no row it is NONECAMP.
    /// </summary>
    public CampType TaskCamp { get { return refData == null ? CampType.NONECAMP : (CampType)refData.camp; } }

    public int TakeFromNPCID { get { return refData == null ? 0 : refData.takeFromNpc.npcID; } }

    public int CommitNPCID { get { return refData == null ? 0 : refData.commitNpc.npcID; } }

    public TaskContentType ContentType { get { return refData == null ? TaskContentType.NONE : refData.contentType; } }

    public int ContentValue { get { return refData == null ? 0 : refData.contentValue; } }

    /// <summary>
    /// A ground position at height 0: targetX 12 and targetZ -5 give (12, 0, -5).
    /// </summary>
    public Vector3 TargetPos { get { return refData == null ? Vector3.zero : new Vector3(refData.targetX, 0, refData.targetZ); } }

    public int PreviewBossID { get { return refData == null ? 0 : refData.previewBoss; } }

    /// <summary>
    /// Returns the row's own list, or a new empty list when there is no row.
    /// </summary>
    public List<TaskConditionRef> ConditionRefList { get { return refData == null ? new List<TaskConditionRef>() : refData.conditionList; } }

    /// <summary>
    /// Gives 0 when there is no row.
    /// </summary>
    public int ConditionCount { get { return ConditionRefList.Count; } }

    public string TaskName { get { return refData == null ? string.Empty : refData.name; } }

    public string TaskDescription { get { return refData == null ? string.Empty : refData.des; } }

    /// <summary>
    /// 任务目标
    /// </summary>
    public string TaskGoalText { get { return refData == null ? string.Empty : refData.target; } }

    public string TakeFromNPCDialogText { get { return refData == null ? string.Empty : refData.takeFromNpc.dialog; } }

    public string CommitToNPCDialogText { get { return refData == null ? string.Empty : refData.commitNpc.dialog; } }

    public string TakeFromNPCHeadIcon { get { return refData == null ? string.Empty : refData.takeFromNpc.headIcon; } }

    public string CommitNPCHeadIcon { get { return refData == null ? string.Empty : refData.commitNpc.headIcon; } }

    public int RewardCoin { get { return refData == null ? 0 : refData.coin; } }

    public int RewardExp { get { return refData == null ? 0 : refData.exp; } }
}
