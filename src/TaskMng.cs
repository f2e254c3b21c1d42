/*
 * Client-side task bookkeeping for the main player: it registers handlers for server task
 * messages, keeps in-progress and finished tasks keyed by task type and then task ID, and works
 * out which tasks each NPC can offer. Server pushes for the task list, accept, update and delete
 * change those dictionaries, refresh the cached current daily, guild, camp and country-fight task,
 * and then raise the Action events the UI listens to. The C2S_ methods build protocol packets,
 * often only after a diamond check and a confirmation message. CreateNew must run before any
 * handler fires, because Init creates the per-type dictionaries that the handlers index without
 * checking.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class TaskMng
{
	//更新任务相关TAB数据(完成任务,移除任务,放弃任务,同意分享,...)
	public System.Action<TaskDataType, TaskType> OnTaskListUpdate = null;
	
	#region 任务数据
	
	/// <summary>
	/// Outer key is the task type and inner key the task ID. Init creates an inner dictionary for
	/// every TaskType value, and a task that finishes is moved out of here into endedTaskInfoDic.
	/// </summary>
	protected Dictionary<TaskType, Dictionary<int, TaskInfo>> taskInfoDic = new Dictionary<TaskType, Dictionary<int, TaskInfo>>();		//按任务类型区分的进行中任务
	/// <summary>
	/// Cleared by C2S_ReqCommitTask when the committed ID and step both match this task.
	/// </summary>
	protected TaskInfo curWndTargetTaskInfo = null;						//当前界面显示的任务信息
	/// <summary>
	/// Keyed by NPC ID and then task ID. It holds step-1 UnTake placeholder infos that
	/// CalculateNPCStartTask rebuilds and that accept and give-up patch in place.
	/// </summary>
	protected Dictionary<int, Dictionary<int, TaskInfo>> npcStartTaskInfoDic = new Dictionary<int, Dictionary<int, TaskInfo>>();		//绑定在npc上的开启任务信息
	/// <summary>
	/// Same shape as taskInfoDic. Entries are added but never removed, except by the full Clear in
	/// UnRegist.
	/// </summary>
	protected Dictionary<TaskType, Dictionary<int, TaskInfo>> endedTaskInfoDic = new Dictionary<TaskType, Dictionary<int ,TaskInfo>>();	//已完成的任务信息
	protected bool commonTaskCanFinish = false;					//以此标记是否有任务完成了
	protected bool dailyTaskCanFinish = false;					//以此标记是否有任务完成了
	protected bool isOpenDialog = false;							//是否打开NPC对话界面
	
	public System.Action CurFocusTaskChange = null;
	
	/// <summary>
	/// Setting the CurfocusTask property raises CurFocusTaskChange. S2C_OnGiveUpTask clears this
	/// field directly, so that path raises no event.
	/// </summary>
	protected TaskInfo curFocusTask = null;				//当前聚焦的任务
	
	//增加任务事件
	public System.Action<TaskInfo> AddNewTask = null;
	
	//更新单个任务信息
	public System.Action<TaskInfo> CommitForNewTask = null;
	
	/// <summary>
	/// Raised with the updated TaskInfo after S2C_OnTaskUpdate and GetCampTask have filed it.
	/// </summary>
	public System.Action<TaskInfo> updateSingleTask = null;
	//npc界面显示
	public System.Action<bool> OnNpcDialogEvent = null;
	
	public System.Action OnRefreshTaskWndGird = null;
	
	public System.Action<int> DiamondEvent = null;
	
	//等级更新后相应缓冲
	public PlayerExpRef curPlayerExpRef = null;
	/// <summary>
	/// Assigned in Init. RefreshAlongPlayerLv reads the level through it and fills curPlayerExpRef,
	/// whose resetDailyCost prices both reset requests.
	/// </summary>
	public MainPlayerMng mainPlayerMng = null;
	
	/// <summary>
	/// Price for finishing all ten rings. The fee methods charge a tenth of it, 200 / 10 = 20
	/// diamonds, for each remaining ring.
	/// </summary>
	public int costDiamondFinishAll = 200;
	/// <summary>
	/// Lowest combined diamond plus bound diamond total at which C2S_AskMaxSatr sends its request
	/// instead of opening the recharge prompt.
	/// </summary>
	public int costDiamondMaxStar = 10;
	
	/// <summary>
	/// Base reset allowance shown on the reset button labels. RelaodTimes adds the VIP level's
	/// exWantedTimes to it.
	/// </summary>
	public int reloadNum = 1;
	//一星满，十星满
	public int percentEveryStar = 10;	
	
	//更新日常任务奖励回调
	public System.Action PostTaskRewardChangeEvent = null;
	/// <summary>
	/// Replaced on each level refresh with the profession-filtered daily reward list.
	/// S2C_GetTenCountRewardSuccess also shows it for several success codes.
	/// </summary>
	public List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
	
	#endregion
	
	#region 日常随机活动（随机任务）
	
	//环数
	public int curPostCount = 0;
	//星星数量
	public int curStar = 0;
	//10倍奖励领取状态
	public int getTenCountReward = 0;
	
	/// <summary>
	/// Raised by SetCurPostInfo on every call, even when curPostInfo did not change.
	/// </summary>
	public System.Action PostTaskChangeEvent = null;
	
	//随机任务数据模型
	public TaskInfo curPostInfo = null;
	
	//重置任务次数
	public int curResetNum = 0;
	
	#endregion
	
	#region 日常随机周奖励
	
	//环数
	public int postWeekCount = 0;
	
	/// <summary>
	/// Maps a week reward ID to its claimed flag. Values are only ever set to true, and entries are
	/// removed only by InitWeekPostTask.
	/// </summary>
	public Dictionary<int, bool> postWeekRewardIsGotDic = new Dictionary<int, bool>();
	
	/// <summary>
	/// Stored by C2S_AskPostWeekReward so that the success handler can look up which week reward's
	/// drops to show.
	/// </summary>
	protected int curWeekRewrdID = 0;
    
	#endregion
	
	
	public System.Action GetStarAndCountEvent = null;
	public System.Action GetTenCountRewardSuccessEvent = null;
	public System.Action GetPostWeekRewardStateEvent = null;
	public System.Action<PostWeekRewardRef> ShowPostRewardEvent = null;
	
	#region 阵营任务
	
	//环数
	public int curCampCount = 0;
	//星星数量
	public int campCurStar = 0;
	//10倍奖励领取状态
	public int campGetTenCountReward = 0;
	
	public System.Action CampTaskChangeEvent = null;
	
	//随机任务数据模型
	public TaskInfo curCampInfo = null;
	
	public TaskInfo nextCampInfo = null;
	
	public System.Action GetCampStarAndCountEvent = null;
	
	#endregion
	
	#region 帮派任务
	
	//环数
	public int curguildeCount = 0;
	//星星数量
	public int curguildeStar = 0;
	//10倍奖励领取状态
	public int getguildeTenCountReward = 0;
	
	public System.Action GuildeTaskChangeEvent = null;
	
	//随机任务数据模型
	public TaskInfo curGuildeInfo = null;
	
	//重置任务次数
	public int curGuildeResetNum = 0;
	
	public System.Action GetGuildeStarAndCountEvent = null;
	
	#endregion
	
	#region 首都战任务数据
	//星星数量
	public int curCountryFightStar = 0;
	
	public int curCountryCount = 0;
	
	public System.Action CountryFightTaskChangeEvent = null;
	
	//随机任务数据模型
	public TaskInfo curCountryFightInfo = null;
	
	public System.Action GetCountryFightStarAndCountEvent = null;
	
	#endregion
	
	/// <summary>
	/// Raised after every reward-list response, whether or not a matching active task was found.
	/// </summary>
	public System.Action UpdateTaskListEvent = null;
	
	#region init methods
	
	/// <summary>
	/// Returns null for a null owner. When the owner already has a manager, UnRegist runs before
	/// Init on that same instance. This keeps handlers and OnBaseUpdate subscriptions from being
	/// added twice and makes the dictionaries start empty.
	/// </summary>
	public static TaskMng CreateNew(MainPlayerMng _father)
	{
		if(null == _father)
		{
			return null;
		}
		
		if(null == _father.taskMng)
		{
			TaskMng tMn = new TaskMng();
			tMn.Init(_father);
			return tMn;
		}
		else
		{
			_father.taskMng.UnRegist(_father);
			_father.taskMng.Init(_father);
			return _father.taskMng;
		}
	}
	
	protected void Init(MainPlayerMng _father)
	{
		// Each Regist here has a matching UnRegist. A handler added on only one side would stay
		// hooked, or be called twice after CreateNew reuses the instance.
		MsgHander.Regist((int)NetProtoType.S2C_REQ_TASK_LIST, S2C_OnGotTaskList);
		
		//添加新任务
		MsgHander.Regist((int)NetProtoType.S2C_ACCEPT_TASK, S2C_OnAddTask);
		//更新任务
		MsgHander.Regist((int)NetProtoType.S2C_UPDATE_TASK, S2C_OnTaskUpdate);
		//放弃任务
		MsgHander.Regist( (int)NetProtoType.S2C_DEL_TASK, S2C_OnGiveUpTask);
		
		//请求日常任务每日可完成环数、可获得的星星、满星奖励
		MsgHander.Regist((int)NetProtoType.S2C_GETSTARCOUNT, S2C_GetStarAndCount);
		//请求日常任务活动奖励领取是否成功
		MsgHander.Regist((int)NetProtoType.S2C_GETREWARDSUCCESS, S2C_GetTenCountRewardSuccess);
		MsgHander.Regist((int)NetProtoType.S2C_GETCAMPSTARAOUNT, S2C_GetCampStarAndCount);
		MsgHander.Regist((int)NetProtoType.S2C_GET_OTHER_TASK_INFO, S2C_UpdateTaskList);
		//帮派
		MsgHander.Regist((int)NetProtoType.S2C_GETGUILDSTARAOUNT, S2C_GetGuildeStarAndCount);
		
		MsgHander.Regist( (int)NetProtoType.S2C_TASK_WEEK_REWARD, S2C_GetPostWeekRewardState);
		
		MsgHander.Regist( (int)NetProtoType.S2C_CHANGECOUNTRYCAMPTASK, S2C_GetCountryFightStarAndCount);
		
		// Every TaskType value gets an empty inner dictionary in both maps. Handlers such as
		// S2C_OnTaskUpdate rely on this when they write to endedTaskInfoDic[type] without a key
		// check.
		foreach (TaskType ttt in Enum.GetValues(typeof(TaskType)))
		{			
			taskInfoDic[ttt] = new Dictionary<int, TaskInfo>();
			endedTaskInfoDic[ttt] = new Dictionary<int, TaskInfo>();
		}
		
		if(null != _father)
		{
			// Both handlers run on any base update, and each one checks for the Level tag itself.
			_father.MainPlayerInfo.OnBaseUpdate += this.OnMainPlayerLevelChange;
			_father.MainPlayerInfo.OnBaseUpdate += this.RefreshAlongPlayerLv;
			mainPlayerMng = _father;
			// RefreshAlongPlayerLv ignores the value argument and reads the current level. This
			// call therefore seeds curPlayerExpRef and rewardList for whatever level the player
			// has now.
			RefreshAlongPlayerLv(ActorBaseTag.Level, 1, false);		//以初始主角等级赋值每日任务奖励表
		}
		
		//日常一些协议
		C2S_AskStarAndCount(TaskType.PostReward);
		C2S_AskStarAndCount(TaskType.CampReward);
		C2S_AskStarAndCount(TaskType.GuildeDaily);
	}
	
	protected void UnRegist(MainPlayerMng _father)
	{
		MsgHander.UnRegist((int)NetProtoType.S2C_REQ_TASK_LIST, S2C_OnGotTaskList);
		
		//添加新任务
		MsgHander.UnRegist((int)NetProtoType.S2C_ACCEPT_TASK, S2C_OnAddTask);
		//更新任务
		MsgHander.UnRegist((int)NetProtoType.S2C_UPDATE_TASK, S2C_OnTaskUpdate);
		//放弃任务
		MsgHander.UnRegist( (int)NetProtoType.S2C_DEL_TASK, S2C_OnGiveUpTask);
		
		//日常任务每日可完成环数、可获得的星星、满星奖励
		MsgHander.UnRegist((int)NetProtoType.S2C_GETSTARCOUNT, S2C_GetStarAndCount);
		//日常任务活动奖励领取是否成功
		MsgHander.UnRegist((int)NetProtoType.S2C_GETREWARDSUCCESS, S2C_GetTenCountRewardSuccess);
		MsgHander.UnRegist((int)NetProtoType.S2C_GETCAMPSTARAOUNT, S2C_GetCampStarAndCount);
		MsgHander.UnRegist((int)NetProtoType.S2C_GET_OTHER_TASK_INFO, S2C_UpdateTaskList);
		//帮派
		MsgHander.UnRegist((int)NetProtoType.S2C_GETGUILDSTARAOUNT, S2C_GetGuildeStarAndCount);
		MsgHander.UnRegist( (int)NetProtoType.S2C_TASK_WEEK_REWARD, S2C_GetPostWeekRewardState);
		MsgHander.UnRegist( (int)NetProtoType.S2C_CHANGECOUNTRYCAMPTASK, S2C_GetCountryFightStarAndCount);
		
		// Clears cached state so that the Init that follows starts from empty maps. Clear drops
		// the per-type inner dictionaries, and Init recreates them.
		curFocusTask = null;
		
		taskInfoDic.Clear();
		endedTaskInfoDic.Clear();
		
		if(null != _father)
		{
			_father.MainPlayerInfo.OnBaseUpdate -= this.OnMainPlayerLevelChange;
			_father.MainPlayerInfo.OnBaseUpdate -= this.RefreshAlongPlayerLv;
		}
		
		curWndTargetTaskInfo = null;
		
        // The week reward flags and count are reset too, so they hold nothing until the next
        // week-reward response.
        InitWeekPostTask();
	}
	
	#endregion
	
	#region get set
	
	public TaskInfo CurWndTargetTaskInfo
    {
        get { return curWndTargetTaskInfo; }
    }

    public void SetWndCurTargetTaskInfo(TaskInfo _info)
    {
        curWndTargetTaskInfo = _info;
    }

    public bool CommonTaskCanFinish
    {
        get { return commonTaskCanFinish; }
    }

    public bool DailyTaskCanFinish
    {
        get { return dailyTaskCanFinish; }
    }
		
	public bool IsOpenDialog
	{
		get { return isOpenDialog; }
		set { isOpenDialog = value; }
	}
	
	public TaskInfo CurfocusTask
	{
		set
		{
			// Only a real change raises CurFocusTaskChange. Assigning the current value again does
			// nothing.
			if(curFocusTask != value)
			{
				curFocusTask = value;
				if(null != CurFocusTaskChange)
				{
					CurFocusTaskChange();
				}
			}
		}
		get{return curFocusTask;}
	}
	#endregion
	#region Protocol
	
	/// <summary>
	/// Handles the full task list. Entries that are not finished are merged into taskInfoDic: an
	/// existing TaskInfo is updated in place rather than replaced, and each entry triggers a
	/// reward-list request. Finished entries are filed in endedTaskInfoDic and leave taskInfoDic.
	/// All derived state is rebuilt afterwards.
	/// </summary>
	protected void S2C_OnGotTaskList(Pt _pt)
	{					
		pt_task_list_d013 pData = _pt as pt_task_list_d013;
		if(null != pData)
		{			
			// Cleared here and rebuilt by CalculateNPCStartTask only after every task is filed,
			// because that rebuild checks IsTaskEnded and IsTaskStepping against the updated maps.
			npcStartTaskInfoDic.Clear();
			
			for (int i = 0; i < pData.tasks.Count; i++)
			{
				TaskInfo task = new TaskInfo(pData.tasks[i]);
				
				int temp = (int)pData.tasks[i].state;
				
				if(!taskInfoDic.ContainsKey(task.TaskType))
				{
					taskInfoDic[task.TaskType] = new Dictionary<int, TaskInfo>();
				}
				
				// The raw wire state is compared with the Finished value, so a task sent as
				// Finished never enters taskInfoDic from this message.
				if(temp != (int)TaskStateType.Finished)
				{	
					if(taskInfoDic[task.TaskType].ContainsKey(task.ID) && null != taskInfoDic[task.TaskType][task.ID])
					{
						taskInfoDic[task.TaskType][task.ID].Update(pData.tasks[i]);
					}
					else
					{
						taskInfoDic[task.TaskType][task.ID] = task;
					}
					C2S_AskTaskRewardList(task);
				}
				else
				{
					// A finished task is recorded as ended in both branches. It is removed from
					// the active map only if it was there.
					if(taskInfoDic[task.TaskType].ContainsKey(task.ID))
					{
						endedTaskInfoDic[task.TaskType][task.ID] = task;
						taskInfoDic[task.TaskType].Remove(task.ID);
					}
					else
					{
						endedTaskInfoDic[task.TaskType][task.ID] = task;
					}
				}
			}
			
			// Order matters: the NPC offers are recalculated first, and then the cached current
			// daily, guild and camp tasks are picked from the updated maps.
			CalculateNPCStartTask();
			
			SetCurPostInfo();
			
			SetCurGuildeInfo();
			
			UpdataCampInfoAndStar();
			
			// Count here counts type keys, which Init fills for every TaskType. After Init, both
			// events therefore fire for each list, even one that held no tasks.
			if(taskInfoDic.Count > 0 && null != OnTaskListUpdate)
			{
				OnTaskListUpdate(TaskDataType.Started, TaskType.UnKnow);
			}
			
			if(endedTaskInfoDic.Count > 0 && null != OnTaskListUpdate)
			{
				OnTaskListUpdate(TaskDataType.Ended, TaskType.UnKnow);
			}
			
			// NPC instances of the current scene are rebuilt after the start-task map changes, and
			// then the new-function state is refreshed.
			GameCenter.sceneMng.InitSceneNPCInstances(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
			
			GameCenter.mainPlayerMng.UpdateNewFun();
		}
	}
	
	//接受新任务
	protected void S2C_OnAddTask(Pt _pt)
	{
		// Reply to an accept request. Only the first task entry in the message is used.
		pt_accept_task_response_d018 pData = _pt as pt_accept_task_response_d018;
		if(null != pData && pData.tasks.Count > 0)
		{
			task_list_info taskData = pData.tasks[0];
			TaskInfo result = null;																				//任务数据结构
			// A step of 0 is looked up as step 1, so the first step's config decides the task type
			// (pRef.sort) and the taking NPC. Without that config the message is logged and
			// dropped.
			TaskStepRef pRef = ConfigMng.Instance.GetTaskStepRef((int)taskData.taskid, (int)((int)taskData.taskstep > 0 ? taskData.taskstep : 1));		//任务引用表结构
			if(null == pRef)
			{
				Debug.Log("找不到任务线" + (int)taskData.taskid + "的任何步骤配置数据!");
				return;
			}
			
			//设置任务进度
			TaskInfo curInfo = null;						//当前任务
			Dictionary<int, TaskInfo> dataDic = null;		//进行中任务字典
			if(taskInfoDic.TryGetValue(pRef.sort, out dataDic))
			{
				// Accepting a task that is already held shows client message 33 and updates the
				// held object. Otherwise a new TaskInfo is stored under the config's type.
				if(dataDic.TryGetValue((int)taskData.taskid, out curInfo))		//获取当前任务数据
				{
					GameCenter.messageMng.AddClientMsg( 33 );
					curInfo.Update(taskData);	//更新当前任务数据
					result = curInfo;
				}
				else
				{
					dataDic[(int)taskData.taskid] = new TaskInfo(taskData);
					result = dataDic[(int)taskData.taskid];
				}
			}
			else
			{
				taskInfoDic[pRef.sort] = new Dictionary<int, TaskInfo>();
				taskInfoDic[pRef.sort][(int)taskData.taskid] = new TaskInfo(taskData);
				result = taskInfoDic[pRef.sort][(int)taskData.taskid];
			}
			
			// UnTake results skip both the NPC-map patch and the OnTaskListUpdate call, but they
			// still reach AddNewTask and path-finding below.
			if(null != result && result.TaskState != TaskStateType.UnTake)
			{
				// On a step-1 accept, the matching placeholder is moved from the NPC start map
				// into the active map and updated, replacing the object just stored. The NPC's
				// entry is dropped once it has no tasks left.
				int takeFromNPCID = pRef.takeFromNpc.npcID;
				
				//如果NPC列表中有，要移出
				if(taskData.taskstep == 1 && npcStartTaskInfoDic.ContainsKey(takeFromNPCID))
				{
					if(npcStartTaskInfoDic[takeFromNPCID].ContainsKey((int)taskData.taskid))
					{
						TaskInfo npTask = npcStartTaskInfoDic[takeFromNPCID][(int)taskData.taskid];
						npcStartTaskInfoDic[takeFromNPCID].Remove((int)taskData.taskid);
						npTask.Update(taskData);
						
						taskInfoDic[npTask.TaskType][npTask.ID] = npTask;
						
						result = npTask;
					}
					
					if(npcStartTaskInfoDic[takeFromNPCID].Count == 0)
					{
						npcStartTaskInfoDic.Remove(takeFromNPCID);
					}
				}
				
				if(null != OnTaskListUpdate)
				{
					if(null != result)
					{
						OnTaskListUpdate(TaskDataType.Started, result.TaskType);
					}
				}
			}
			
			// The reward-list request is sent only when something listens on AddNewTask.
			if(null != AddNewTask)
			{
				C2S_AskTaskRewardList(result);
				AddNewTask(result);
			}
			
			// The path-finding choice comes first. Then each cached current-task field is
			// refreshed from the maps, and camp last so it picks up its star.
			FindPathAfterGetNewTask(result);

            //SetCurPostTaks
            SetCurPostInfo();

            //setcurGuideTask
            SetCurGuildeInfo();
			
			SetCurCountryFightInfo();
			
			UpdataCampInfoAndStar();//阵营任务单独处理
		}
	}
	
	//更新任务
	protected void S2C_OnTaskUpdate(Pt _pt)
	{
		// Progress update for one task. The type and NPC come from step one of the task's config.
		// A task missing from that type's active map is handed to GetCampTask as a new camp ring.
		pt_update_task_d014 pData = _pt as pt_update_task_d014;
		if(null != pData && pData.tasks.Count > 0)
		{				
			TaskInfo result = null;
			Dictionary<int, TaskInfo> taskDic = null;
			task_list_info taskData = pData.tasks[0];
			
			TaskConfigRef tf = ConfigMng.Instance.GetTaskConfigRef((int)taskData.taskid);
			if(null == tf || tf.stepList.Count == 0)
			{
				Debug.LogError("任务更新失败，找不到任务" + (int)taskData.taskid + "的静态配置！");
				return;
			}
			
			TaskType tydy = tf.stepList[0].sort;
			
			int takeFromNPCID = tf.stepList[0].takeFromNpc.npcID;
			
			if(taskInfoDic.TryGetValue(tf.stepList[0].sort, out taskDic))
			{
				if(taskDic.TryGetValue((int)taskData.taskid, out result))
				{
					//任务完成提示
					if(result.TaskState == TaskStateType.Finished)
					{
						// Message 32 appears when the held copy was already Finished before this
						// update was applied.
						GameCenter.messageMng.AddClientMsg( 32 );
					}
					result.UpdateSingle(taskData);
					
					// The cached current tasks are refreshed after UpdateSingle so that they see
					// the new state.
					SetCurPostInfo();
					SetCurGuildeInfo();
					UpdataCampInfoAndStar();
					
					SetCurCountryFightInfo();
					
					// In this state the task is moved from the active map to endedTaskInfoDic, and
					// listeners are told which type ended.
					if(taskData.state == 3)		//任务已完成
					{
						//完成镖车和搬沙任务开启追踪找下一拖拉机行为
						if(tydy == TaskType.Dart || tydy == TaskType.MoveSand)
						{
							// For Dart and MoveSand, all UI is closed before ContinueTask offers
							// to walk to the next NPC.
							GameCenter.uIMng.SwitchToUI(GUIType.NONE);
							ContinueTask(tydy, (int)taskData.taskid);
						}
						
						//第一次完成日常任务需要关闭任务界面，处理箭头指引
						CloseNpcTaskWnd(tydy);
						
						// Removal happens after the current-task refresh above, so curPostInfo and
						// the similar fields still point at this finished object. For example,
						// JugeCanFinishAllPostTask then returns false.
						taskDic.Remove(result.ID);
						endedTaskInfoDic[result.TaskType][result.ID] = result;
						
						if(null != OnTaskListUpdate)
						{
							OnTaskListUpdate(TaskDataType.Ended, result.TaskType);
						}
					}
					
					if(null != updateSingleTask)
					{
						updateSingleTask(result);
					}
					// Runs on every update, not only on completion. FindPathAfterTaskFinish
					// filters by state itself.
					FindPathAfterTaskFinish(result);
				}
				else
				{
					GetCampTask(taskData);
				}
			}
		}
	}
	
	/// <summary>
	/// Offers to trace to the next NPC for Dart or MoveSand tasks. Dart's remaining count is
	/// reduced by one and floored at 0: 3 becomes 2, and 1 becomes 0, which shows nothing. Any
	/// other type returns at once.
	/// </summary>
	public void ContinueTask(TaskType _type, int _taskID)
	{
		int times = 0;
		int npcID = 0;
		if(_type == TaskType.Dart)
		{
			npcID = GameCenter.dartMng.SearchDartRefByTaksID(_taskID);
			times = GameCenter.dartMng.SearchDartInfoByNpcID(_taskID , npcID);
			
			times = times - 1 > 0 ? (times - 1) : 0 ;
		}
		else if(_type == TaskType.MoveSand)
		{
			times = GameCenter.moveSandMng.SearchMoveSandInfoTimesByTaskID(_taskID);
			npcID = GameCenter.moveSandMng.SearchMoveSandNpcIDByTaskID(_taskID);
		}
		else
		{
			return;
		} 
		
		if(times <= 0)
		{
			return;
		}
		// Message 291 shows the remaining count. Its confirm callback starts tracing to npcID, and
		// cancel does nothing.
		GameCenter.messageMng.AddClientMsg( 291,new string[]{times.ToString()},delegate(object[] p){
			GameCenter.curMainPlayer.GoTraceNPC(npcID);
			}
		,delegate(object[] p){
		});
		
	}
	
	/// <summary>
	/// Closes all UI after a RunCircle completion, and after a CampReward completion once
	/// curCampCount is above 10.
	/// </summary>
	protected void CloseNpcTaskWnd(TaskType _type)
	{		
		//循环活动任务如果是第一次则关闭,避免产生箭头
		if( _type == TaskType.RunCircle )
		{
			GameCenter.uIMng.SwitchToUI(GUIType.NONE);
		}
		
		//阵营任务做10环的时候
		if(_type == TaskType.CampReward && curCampCount > 10)
		{
			GameCenter.uIMng.SwitchToUI(GUIType.NONE);//处理结算界面中没有完成按钮...
		}
	}
	
	/// <summary>
	/// Dart starts escort handling, shows message 207 and requests dart data. KillMonster,
	/// GuildeDaily and Branch never auto-path. For other types, tracing is skipped during
	/// newbie-guide or function-open flows, for PostReward, and when the player is already in task
	/// path-finding.
	/// </summary>
	private void FindPathAfterGetNewTask(TaskInfo _info)
	{
		if(_info.TaskType == TaskType.Dart)
		{
			GameCenter.curMainPlayer.DarkALong();
			GameCenter.messageMng.AddClientMsg( 207 );
			GameCenter.dartMng.C2S_GetDart();
			return;
		}
		
		if(_info.TaskType == TaskType.KillMonster || _info.TaskType == TaskType.GuildeDaily
			|| _info.TaskType == TaskType.Branch)
		{
			return;
		}
		
		if(GameCenter.newbieGuideMng.IsInGuide 
			|| GameCenter.mainPlayerMng.IsInSysFunOpen)
		{
			return;
		}
		
		if(_info.TaskType != TaskType.PostReward 
			&& null != GameCenter.curMainPlayer
			&& GameCenter.curMainPlayer.CurFSMState != MainPlayer.EventType.TASK_PATH_FIND )
		{
			PathFindUtility.TraceToActionWithoutWndAction(_info);
		}
		
	}
	
	/// <summary>
	/// An UnTake Branch task gets the same step accepted straight away. For a Finished task, the
	/// current action stops except for PostReward, KillMonster and GuildeDaily. Branch tasks, guide
	/// flows and dungeon scenes then end the method.
	/// </summary>
	private void FindPathAfterTaskFinish(TaskInfo _info)
	{
		if(_info.TaskState == TaskStateType.UnTake && _info.TaskType == TaskType.Branch)
		{
			GameCenter.taskMng.C2S_ReqAcceptTask(_info.ID, _info.Step);
			return;
		}
		
		if(_info.TaskState == TaskStateType.Finished)
		{
			if(_info.TaskType != TaskType.PostReward && _info.TaskType != TaskType.KillMonster 
					&& _info.TaskType != TaskType.GuildeDaily)
			{
				GameCenter.curMainPlayer.StopCurAction();
			}
			
			if(_info.TaskType == TaskType.Branch)
			{
				return;
			}
			
			if(GameCenter.newbieGuideMng.IsInGuide 
				|| GameCenter.mainPlayerMng.IsInSysFunOpen)
			{
				return;
			}
			
			if(GameCenter.curGameStage.SceneType == SceneType.DUNGEONS)
			{
				//临时场景中不直接寻路，打开界面后为NONE,直接寻路
				return;
			}
			
			// Tracing resumes for MoveSand only when CurMoveSandBetterID equals MoveSandBuffID.
			// For other types, except PostReward, KillMonster and GuildeDaily, it resumes only
			// when the player is not already path-finding.
			if((_info.TaskType == TaskType.MoveSand
				&& GameCenter.moveSandMng.CurMoveSandBetterID == GameCenter.moveSandMng.MoveSandBuffID)
				|| (_info.TaskType != TaskType.MoveSand
					&& _info.TaskType != TaskType.PostReward
					&& _info.TaskType != TaskType.KillMonster
					&& _info.TaskType != TaskType.GuildeDaily
					&& GameCenter.curMainPlayer.CurFSMState != MainPlayer.EventType.TASK_PATH_FIND ) )
			{
				PathFindUtility.TraceToActionWithoutWndAction(_info);
			}
		}
	}
	
	//阵营返回10环后接返回下一环任务数据
	private void GetCampTask(task_list_info _data = null)
	{
		// When data is given, a new camp ring from S2C_OnTaskUpdate is built. Without data, as
		// called from S2C_GetCampStarAndCount after ten rings, the cached curCampInfo is reused.
		TaskInfo curTaskInfo = null;
		
		if(null != _data)
		{
			curTaskInfo = new TaskInfo(_data);
		}
		else
		{
			//当前10环完成，客户端自己进行是否任务完成的判断
			curTaskInfo = curCampInfo;
		}
		

		//没有本函数客户端可能会报错，服务器阵营10环完成仍然收到了任务更新
		if(null == curTaskInfo)
		{
			return;
		}
		
		if(!taskInfoDic.ContainsKey(curTaskInfo.TaskType))
		{	
			taskInfoDic[curTaskInfo.TaskType] = new Dictionary<int, TaskInfo>();
		}
		else if( curCampInfo != null && curCampInfo.TaskState == TaskStateType.Finished)
		{
			// When the cached camp task is finished, the whole active map of that type is emptied
			// and curCampInfo is filed as ended before any new ring is inserted. At most the one
			// new ring then stays active there.
			GameCenter.messageMng.AddClientMsg( 32 );
			taskInfoDic[curTaskInfo.TaskType].Clear();
			endedTaskInfoDic[curTaskInfo.TaskType][curTaskInfo.ID] = curCampInfo;
			
			if(null != OnTaskListUpdate)
			{
				OnTaskListUpdate(TaskDataType.Ended, curCampInfo.TaskType);
			}
		}
		
		if(null != _data)
		{
			// Only a ring that came from the server is stored. The no-data path just retires the
			// finished one.
			taskInfoDic[curTaskInfo.TaskType][curTaskInfo.ID] = curTaskInfo;
		}
		
		// The NPC offers and the cached camp task are recalculated because the active camp set
		// changed.
		CalculateNPCStartTask();
		
		UpdataCampInfoAndStar();
		
		if(null != updateSingleTask)
		{
			updateSingleTask(curTaskInfo);
		}
	}
	
	//放弃任务
	protected void S2C_OnGiveUpTask(Pt _pt)
	{
		// Handles the server's task deletion. The task is removed from the active map, shown as
		// available again at its NPC when at step 1, and listeners get an UnStart update.
		pt_del_task_d017 pData = _pt as pt_del_task_d017;
		if(null != pData)
		{
			
			if(null != curFocusTask)
			{
				if(curFocusTask.ID == (int)pData.taskid)
				{ 
					// Cleared directly on the field, so CurFocusTaskChange is not raised for this.
					curFocusTask = null;
				}
			}
			
			TaskInfo result = null;
			Dictionary<int, TaskInfo> taskDic = null;
			TaskConfigRef tf = ConfigMng.Instance.GetTaskConfigRef((int)pData.taskid);
			// Without config, listeners still get an UnStart update with type UnKnow.
			if(null == tf || tf.stepList.Count == 0)
			{
				Debug.LogError("放弃任务失败，找不到任务" + (int)pData.taskid + "的静态配置！");
				if(null != OnTaskListUpdate)
				{
					OnTaskListUpdate(TaskDataType.UnStart, TaskType.UnKnow);
				}
				return;
			}
			if(taskInfoDic.TryGetValue(tf.stepList[0].sort, out taskDic))
			{
				if(taskDic.TryGetValue((int)pData.taskid, out result))
				{
					// The held object is updated from the deletion message before it leaves the
					// active map, and that same object is what the NPC start map may keep.
					result.Update(pData);
			
					taskDic.Remove((int)pData.taskid);
					
					if(result.TaskType == TaskType.Dart){
						GameCenter.messageMng.AddClientMsg(201);
					}
					
					// Any non-Daily task abandoned at step 1 is offered again by its taking NPC.
					// An existing entry for that ID is left as it is.
					if(result.TaskType != TaskType.Daily && result.Step == 1)
					{
						// 如果是第一步，重新添加到 任务开始列表
						if(!npcStartTaskInfoDic.ContainsKey(result.TakeFromNPCID))
						{
							npcStartTaskInfoDic[result.TakeFromNPCID] = new Dictionary<int, TaskInfo>();
						}
						if(!npcStartTaskInfoDic[result.TakeFromNPCID].ContainsKey(result.ID))
						{
							npcStartTaskInfoDic[result.TakeFromNPCID][result.ID] = result;
						}
					}
					
					if(npcStartTaskInfoDic.ContainsKey(520016))
					{
						Debug.Log(npcStartTaskInfoDic[520016]);
					}
					
					if(null != OnTaskListUpdate)
					{
						OnTaskListUpdate(TaskDataType.UnStart, result.TaskType);
					}
				}
			}
		}
				
	}
	
	//任务列表
	public void C2S_ReqTaskList()
	{		
		pt_req_task_list_d01c pData = new pt_req_task_list_d01c();
		NetMsgMng.SendMsg(pData);
	}

	//请求接受任务
	public void C2S_ReqAcceptTask(int _taskID, int _step)
	{
		pt_accept_task_d015 pData = new pt_accept_task_d015();
		
		pData.taskid = (uint)_taskID;
		pData.taskstep = (uint)_step;
		
		NetMsgMng.SendMsg(pData);
	}
	
	//请求提交任务
	public void C2S_ReqCommitTask(int _taskID, int _step)
	{
		
		pt_finish_task_d016 pData = new pt_finish_task_d016();
		
		pData.taskid = (uint)_taskID;
		pData.taskstep = (uint)_step;
		
		NetMsgMng.SendMsg(pData);
		
		// The window target is cleared only when both the ID and the step match the committed
		// step.
		if(null != curWndTargetTaskInfo 
				&& _taskID == curWndTargetTaskInfo.ID 
				&& _step == curWndTargetTaskInfo.Step)
		{
			curWndTargetTaskInfo = null;
		}

        if (5000 <= _taskID && 5009 >= _taskID)
        {
            GameCenter.messageMng.AddClientMsg(461);
        }
	}
	
	//请求放弃任务
	public void C2S_ReqGiveUpTask(int _taskID, int _step)
	{
		// Give-up uses the generic two-integer action packet, with the task ID in data_One and the
		// step in data_Two.
		pt_action_two_int_d012 pData = new pt_action_two_int_d012();
		
		pData.action = (int)NetProtoType.C2S_DEL_TASK;
		pData.data_One = (ulong)_taskID;			//数据一为任务id
		pData.data_Two = (ulong)_step;				//数据二为步骤

		NetMsgMng.SendMsg(pData);
	}
	#endregion
	
	/// <summary>
	/// An unknown type returns a new empty dictionary that is not stored, so adding to it does not
	/// change this manager.
	/// </summary>
	public Dictionary<int, TaskInfo> GetTaskDic(TaskType _type)
	{
		if(taskInfoDic.ContainsKey(_type))
		{
			return taskInfoDic[_type];
		}
		return new Dictionary<int, TaskInfo>();
	}
	
	/// <summary>
	/// 查询任务接口 */
	/// </summary>
	/// <param name="_taskID">
	/// A <see cref="System.Int32"/>
	/// </param>
	/// <returns>
	/// A <see cref="TaskInfo"/>
	/// </returns>
	public TaskInfo GetTaskInfo(int _taskID)
	{
		// Searches the active types in enumeration order and returns the first map that holds the
		// ID, or null.
		foreach(Dictionary<int, TaskInfo> data in taskInfoDic.Values)
		{
			if(data.ContainsKey(_taskID))
			{
				return data[_taskID];
			}
		}
		
		
		return null;
	}
	
	/// <summary>
	/// Returns the active task whose ID is 1 in any type, or null.
	/// </summary>
	public TaskInfo GetMailTaskInfo()
	{
		foreach(Dictionary<int, TaskInfo> data in taskInfoDic.Values)
		{
			if(data.ContainsKey(1))
			{
				return data[1];
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns whichever Dart task is enumerated first, or null when there is none.
	/// </summary>
	public TaskInfo GetDartTaskInfo()
	{
		if(taskInfoDic.ContainsKey(TaskType.Dart))
		{
			foreach(TaskInfo info in taskInfoDic[TaskType.Dart].Values)
			{
				return info;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Returns the step of the first active Main task that is not UnTake. If every Main task is
	/// UnTake, it returns the highest step among them, and 0 when the map is empty. For example,
	/// UnTake steps 2 and 5 give 5. The Main key must exist, which Init ensures.
	/// </summary>
	public int GetMainTaskStep()
	{
		int result = 0;
		bool isGetInKey = false;
		
		//前大而排
		Dictionary<int, TaskInfo> mainTaskDic = taskInfoDic[TaskType.Main];
		foreach(int key in mainTaskDic.Keys)
		{
			TaskInfo tempInfo = mainTaskDic[key];
			if(tempInfo.TaskState != TaskStateType.UnTake)
			{
				isGetInKey = true;
				result = tempInfo.Step;
				break;
			}
		}
		
		//前大而排
		if(!isGetInKey)
		{
			foreach(int key in mainTaskDic.Keys)
			{
				TaskInfo tempInfo = mainTaskDic[key];
				if(tempInfo.Step > result)
				{
					result = tempInfo.Step;
				}
			}
		}
		
		return result;
	}
	
	public bool IsTaskEnded(int _taskID, TaskType _type = TaskType.UnKnow)
	{
		// Type UnKnow searches every ended type map. Any other type checks only that one map.
		if(TaskType.UnKnow == _type)
		{
			foreach(Dictionary<int, TaskInfo> data in endedTaskInfoDic.Values)
			{
				if(data.ContainsKey(_taskID))
				{
					return true;
				}
			}
			return false;
		}
		
		return endedTaskInfoDic.ContainsKey(_type) && endedTaskInfoDic[_type].ContainsKey(_taskID);
	}
	
	public bool IsTaskStepping(int _taskID, TaskType _type = TaskType.UnKnow)
	{
		// Same lookup rule as IsTaskEnded, applied to the active maps.
		if(TaskType.UnKnow == _type)
		{
			foreach(Dictionary<int, TaskInfo> data in taskInfoDic.Values)
			{
				if(data.ContainsKey(_taskID))
				{
					return true;
				}
			}
			return false;
		}
		
		return taskInfoDic.ContainsKey(_type) && taskInfoDic[_type].ContainsKey(_taskID);
	}
	
	public bool IsTaskState(int _taskID, int _taskStep, TaskType _type = TaskType.UnKnow)
	{
		// idTemp ends as the TaskRow of the last Main task enumerated, or 0 if there is none. The
		// result is true only when the configured row of task 1 at _taskStep is below it: rows 4
		// against 7 give true, and 7 against 7 gives false.
		int idTemp = 0;
		
		Dictionary<int, TaskInfo> data = GetTaskDic(TaskType.Main);
		if(null != data)
		{
			//将任务从开始任务处移至进行中任务处时就会为空
			foreach(TaskInfo f in data.Values)
			{
				idTemp = f.TaskRow;
			}
		}
		
		TaskStepRef pf = ConfigMng.Instance.GetTaskStepRef(1, _taskStep);
		if(null != pf)
		{
			if(pf.taskRow < idTemp)
			{
				return true;
			}
			else if( pf.taskRow >= idTemp)
			{
				return false;
			}
		}
		
		return false;
	}
	
	//新手引导用，判断前置任务
	public bool IsStartTaskCanTake(TaskStepRef _startTask)
	{
		// A need_task of 0 means there is no prerequisite. Otherwise the prerequisite must be
		// active in some type map with Step 0 or a step past need_task_step. Only taskInfoDic is
		// searched here.
		if(null == _startTask)
		{
			return false;
		}
		
		//前置是0时，可以领取
		if(_startTask.need_task == 0)
		{
			return true;
		}
		
		//前置任务更新操作是在 S2C_OnTaskUpdate中，在任务进行中的时候会加到任务进行中的字典中，但此时推送阵营任务会出错
		//所以在此处添加判断条件
		foreach(Dictionary<int, TaskInfo> data in taskInfoDic.Values)
		{
			TaskInfo tempInfo = null;
			if(data.TryGetValue(_startTask.need_task, out tempInfo))
			{
				if(tempInfo.Step == 0 || tempInfo.Step > _startTask.need_task_step)
				{
					return true;
				}
			}
		}
		
		return false;
	}

	/* 可领任务 = 可领的启动任务 + 可提交的任务 */
	public List<TaskInfo> GetCanTakeSteppingTaskList(TaskType _type)
	{
		// Returns active UnTake tasks of the type whose ReqLevel is at most the player's level.
		List<TaskInfo> result = new List<TaskInfo>();
		Dictionary<int, TaskInfo> taskAll = GetTaskDic(_type);
		if(null != taskAll && taskAll.Count > 0)
		{
			foreach (TaskInfo info in taskAll.Values )
			{
				//不能领取的，不完成的；可领取的提示
				if(info.TaskState == TaskStateType.UnTake && info.ReqLevel <= GameCenter.mainPlayerMng.MainPlayerInfo.Level)
				{
					result.Add(info);
				}
			}
		}
		return result;
	}
	
	
	public bool JugeCanDoCollectAction()
	{
		// True only when the focused task's first condition is CollectSceneItem and the current
		// scene is none of the four listed battle scene types.
		TaskInfo tempInfo = CurfocusTask;
		
		if(null != tempInfo
			&& tempInfo.ConditionRefList.Count > 0
			&& tempInfo.ConditionRefList[0].sort == TaskConditionType.CollectSceneItem
			&& GameCenter.curGameStage.SceneType != SceneType.BATTLEFIELD
			&& GameCenter.curGameStage.SceneType != SceneType.ARENA
			&& GameCenter.curGameStage.SceneType != SceneType.SCUFFLEFIELD
			&& GameCenter.curGameStage.SceneType != SceneType.SKYLADDER)
		{
			return true;
		}
		
		return false;
	}
	
	#region For NPC
	protected int SortForNPC(TaskInfo _a, TaskInfo _b)
	{
		// Sorts by TaskState descending, then by TaskType ascending, using the enums' integer
		// difference. For example, states 2 and 1 put the state-2 task first.
		if(_b.TaskState - _a.TaskState != 0)
		{
			return _b.TaskState - _a.TaskState;
		}
		
		return _a.TaskType - _b.TaskType;
	}
	
	/// <summary>
	/// Guild tasks get no tip. Other tasks show message 32 and, when they have rewards, a preview
	/// list built from each reward's eid and count.
	/// </summary>
	protected void TaskRewardTip(TaskInfo _task)
	{
		if(null == _task)
		{
			return;
		}

        if (_task.TaskType == TaskType.Guild)
        {
            return;
        }
		
		GameCenter.messageMng.AddClientMsg( 32 );
		
		if(_task.RewardList.Count > 0)
		{
			List<EquipmentInfo> infos = new List<EquipmentInfo>();
			foreach(ItemValue value in _task.RewardList)
			{
				infos.Add(new EquipmentInfo(value.eid, value.count, EquipmentBelongTo.PREVIEW));
			}
			
			GameCenter.messageMng.AddClientMsg(infos, 34);
		}
	}
	
	#endregion
	
	#region 日常任务
	//等级更新后相关物品奖励表更新
	protected void RefreshAlongPlayerLv(ActorBaseTag tag, int value, bool _fromAbility)
	{
		// Any other tag leaves curPlayerExpRef and rewardList untouched. A level with no
		// PlayerExpRef keeps the previous values.
		if(tag == ActorBaseTag.Level)
		{
			int lv = mainPlayerMng.MainPlayerInfo.Level;
			PlayerExpRef pref = ConfigMng.Instance.GetPlayerExpRef(lv);
			if(null != pref)
			{
				curPlayerExpRef = pref;
				rewardList = mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(pref.dailyReward);

			}
		}
		
		// Raised after every base update, whether or not the tag was Level.
		if(null != PostTaskRewardChangeEvent)
		{
			PostTaskRewardChangeEvent();
		}
	}
	
	public void C2S_AskStarAndCount( TaskType _type )
	{	
		// Both country types map to the same request. The reply for them is handled by
		// S2C_GetCountryFightStarAndCount.
		pt_action_d002 pData = new pt_action_d002();
		
		//请求每日可完成环数、可获得的星星、满星奖励、奖励翻倍状态
		if(_type == TaskType.PostReward)
		{
			pData.action = (int)NetProtoType.C2S_ASK_STAR_COUNT;
		}
		else if(_type == TaskType.CampReward)
		{
			pData.action = (int)NetProtoType.C2S_ASK_CAMP_STAR_COUNT;
		}
		else if(_type == TaskType.GuildeDaily)
		{
			pData.action = (int)NetProtoType.C2S_GETGUILDSTARAOUNT;
		}
		else if(_type == TaskType.CountryDaily || _type == TaskType.CountryDailyProtect)
		{
			pData.action = (int)NetProtoType.C2S_ASK_COUNTRYFIGHT_TASK_INFO;
		}
		
		NetMsgMng.SendMsg(pData);	
	}
	
	/// <summary>
	/// 完成满星
	/// </summary>
	public void C2S_AskMaxSatr(TaskType _type)
	{
		// The star field follows the type: CampReward uses campCurStar, GuildeDaily uses
		// curguildeStar, and any other type uses curStar. Five or more counts as full and sends
		// nothing.
		if((_type == TaskType.CampReward ? campCurStar : _type == TaskType.GuildeDaily ? curguildeStar : this.curStar) >= 5)
		{
			GameCenter.messageMng.AddClientMsg("已经满星了",true);
			return;	
		}
		
		int diamondCount = GameCenter.curMainPlayer.actorInfo.DiamondCount;
		int BindDiamondCount = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
		
		pt_action_d002 pData = new pt_action_d002();
		switch (_type)
		{
			case TaskType.PostReward:
				// PostReward and GuildeDaily record the window to return to before the packet is
				// sent.
				InventoryUtility.SetNextWndType(GUIType.POSTREWARD, SubGUIType.NONE);
				pData.action = (int)NetProtoType.C2S_POST_ACT_MAX_SATR;
				break;
			case TaskType.CampReward:
				pData.action = (int)NetProtoType.C2S_CAMP_ACT_MAX;
				break;
			case TaskType.GuildeDaily:
				InventoryUtility.SetNextWndType(GUIType.GUILDMAIN, SubGUIType.NONE);
				pData.action = (int)NetProtoType.C2S_GETMAXSTARS;
				break;
			default:
				break;
		}
		
		// The check adds diamonds and bound diamonds together. Below costDiamondMaxStar, message
		// 137 offers the recharge window instead.
		if((diamondCount + BindDiamondCount) >= this.costDiamondMaxStar)
		{
			Debug.Log("发送协议");
			NetMsgMng.SendMsg(pData);	
		}
		else
		{		
			GameCenter.messageMng.AddClientMsg(137, 
					delegate(object[] p){
			GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
			},
			delegate(object[] p){
			}
			);		
		}
	}
	
	/// <param name="_type"> TaskType.PostReward / CampReward / 帮派 </param>
	public void C2S_AskTenCountReward( TaskType _type )
	{
		pt_action_d002 pData = new pt_action_d002();
		if(_type == TaskType.PostReward)
		{
			pData.action = (int)NetProtoType.C2S_ASK_TEN_REWARD;
		}
		else if(_type == TaskType.CampReward)
		{
			// The camp ten-fold reward needs curCampCount above 10, the same bound
			// S2C_GetCampStarAndCount uses to treat the rings as done.
			if(curCampCount <= 10)
			{
				GameCenter.messageMng.AddClientMsg("请先完成全部阵营任务", true);
				return;
			}
			else
			{
				pData.action = (int)NetProtoType.C2S_ASK_CAMP_TEN_REWARD;
			}
		}
		else if(_type == TaskType.GuildeDaily)
		{
			pData.action = (int)NetProtoType.C2S_TAKEDAILYREWARD;
		}
			
		NetMsgMng.SendMsg(pData);	
	}
	
	//_needMoney:消耗钻、_action:协议
	public void C2S_AskFinishAllTask(int _needMoney, int _action)
	{
		int diamondCount = GameCenter.curMainPlayer.actorInfo.DiamondCount;
		int BindDiamondCount = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
		
		string[] temp = new string[1];
		temp[0] = _needMoney.ToString();
		
		// Message 121 shows the fee. The packet is sent only from its confirm callback, with the
		// action captured from the argument.
		if((diamondCount + BindDiamondCount) >= _needMoney)
		{			
			GameCenter.messageMng.AddClientMsg(121,temp,delegate(object[] p){
				NetMsgMng.SendMsg(new pt_action_d002(){action = _action});
			});
		}
		else
		{		
			DiamondIsNotEnough(_action);
		}
	}
	
	/// <summary>
	/// Records the return window for the daily and guild finish-all actions, records none for camp,
	/// and then offers the recharge window.
	/// </summary>
	protected void DiamondIsNotEnough(int _action)
	{
		if(_action == (int)NetProtoType.C2S_ASK_ALL_FINISH)
		{
			InventoryUtility.SetNextWndType(GUIType.POSTREWARD, SubGUIType.NONE);
		}
		else if(_action == (int)NetProtoType.C2S_ASK_CAMP_ALL_FINISH)
		{	
		}
		else if(_action == (int)NetProtoType.C2S_TASK_FINISH_ALL)
		{
			InventoryUtility.SetNextWndType(GUIType.GUILDMAIN, SubGUIType.NONE);
		}
		GameCenter.messageMng.AddClientMsg(137, 
				delegate(object[] p){
		GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
		},
		delegate(object[] p){
		}
		);	
	}
    
	/// <summary>
	/// Leaves curPostInfo on the last PostReward task enumerated, or null when there is none, and
	/// raises PostTaskChangeEvent on every call.
	/// </summary>
	protected void SetCurPostInfo()
    {
        Dictionary<int, TaskInfo> tempDic = GetTaskDic(TaskType.PostReward);

        if (tempDic.Count <= 0)
        {
            curPostInfo = null;
        }

        foreach (TaskInfo info in tempDic.Values)
        {
            curPostInfo = info;
        }
		
		if(null != PostTaskChangeEvent)
		{
			PostTaskChangeEvent();
		}
	}
	
	/// <summary>
	/// 请求每日任务活动，重置当前任务
	/// </summary>
	public void C2S_AskReLoad()
	{
		int diamondCount = GameCenter.curMainPlayer.actorInfo.DiamondCount;
		int BindDiamondCount = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
		
		string[] temp = new string[1];
		// curPlayerExpRef must already be set by RefreshAlongPlayerLv. Its resetDailyCost is both
		// the price shown and the threshold checked.
		temp[0] = curPlayerExpRef.resetDailyCost.ToString();
		
		if((diamondCount + BindDiamondCount) >= curPlayerExpRef.resetDailyCost)
		{	
			GameCenter.messageMng.AddClientMsg(122,temp,delegate(object[] p){
				NetMsgMng.SendMsg(new pt_action_d002(){action = (int)NetProtoType.C2S_ASK_RESUMPTION});
			});
		}
		else
		{
			
			GameCenter.messageMng.AddClientMsg(137, 
					delegate(object[] p){
						InventoryUtility.SetNextWndType(GUIType.POSTREWARD, SubGUIType.NONE);
						GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
					},
					delegate(object[] p){
					}
					);
		}

	}
	
	/// <summary>
	/// 一键完成
	/// </summary>
	public void AskFinishAllPostTask()
	{
        // Requires curPostInfo to be set. A Finished ring sends nothing.
        if (curPostInfo.TaskState == TaskStateType.Finished)
        {
            return;
        }
		C2S_AskFinishAllTask( FinishAllTaskFee() ,(int)NetProtoType.C2S_ASK_ALL_FINISH);
	}
	
	/// <summary>
	/// 判断完成当前环数据是否显示一键完成
	/// </summary>
    public bool JugeCanFinishAllPostTask()
    {
        bool result = false;
        if (null != curPostInfo)
        {
            result = (curPostInfo.TaskState == TaskStateType.Finished) ? false : true;
        }
        return result;
    }
	
	/// <summary>
	/// 获得重置按钮上字样
	/// </summary>
	/// <returns>
	/// A <see cref="System.String"/>
	/// </returns>
	public string RelaodTimes()
	{
		// Builds "重置(used/limit)", where the limit is reloadNum plus the VIP level's
		// exWantedTimes. For example, 0 used, reloadNum 1 and exWantedTimes 2 give "重置(0/3)".
		int curVipLv = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
		int addTimes = ConfigMng.Instance.GetVipRef(curVipLv).exWantedTimes;
		
		string result = "重置";
		
		result += "(" + curResetNum + "/" + (reloadNum + addTimes) + ")";
		return result;
	}
	
	public int FinishAllTaskFee()
	{
		// The remaining rings include the current one. With curPostCount 3, sub is 10 - 3 + 1 = 8,
		// and the fee is 8 * (200 / 10) = 160.
		int sub = 10 - this.curPostCount + 1;
		return sub * (this.costDiamondFinishAll / 10);
	}
	
	/// <summary>
	/// 完成当前日常任务
	/// </summary>
	public void C2S_AskFinishCurPostTask()
	{
		// Commits the cached daily task at its current step. curPostInfo must not be null.
		C2S_ReqCommitTask(curPostInfo.ID, curPostInfo.Step);
	}
	
    /// <summary>
    /// 请求随机活动一周奖励
    /// </summary>
    /// <param name="_id"></param>
    public void C2S_AskPostWeekReward(int _id)
    {
        pt_action_int_d003 pData = new pt_action_int_d003();
        pData.action = (int)NetProtoType.C2S_GET_TASK_WEEK_REWARD;
        pData.data = (ulong)_id;
		
		// Stored before sending so that the 9999 success branch can find this reward's drop list.
		curWeekRewrdID = _id;
        NetMsgMng.SendMsg(pData);
    }

    public void C2S_AskPostWeekRewardData()
    {
        pt_action_d002 pData = new pt_action_d002();
        pData.action = (int)NetProtoType.C2S_GET_TASK_WEEK_INFO;
        NetMsgMng.SendMsg(pData);
    }
	
	/// <summary>
	/// 后台返回当前环数，星星数量和10倍奖励领取状态
	/// </summary>
	/// <param name="_pt">
	/// A <see cref="Pt"/>
	/// </param>
	protected void S2C_GetStarAndCount(Pt _pt)
	{
		// Stores the server's reset count, ring, stars and ten-fold state, and reports ring
		// progress against a total of 10 to the function tip.
		pt_wanted_task_d132 pData = _pt as pt_wanted_task_d132;
		
		this.curResetNum = (int)pData.wanted_reset_num;
		this.curPostCount = (int)pData.wanted_task_loop;
		this.curStar= (int)pData.wanted_task_star;
		this.getTenCountReward = (int)pData.wanted_rewards_state;
		GameCenter.mainPlayerMng.UpdateFunProcess(FunctionTipTag.PostReward, curPostCount, 10);
		if(null != GetStarAndCountEvent)
		{
			GetStarAndCountEvent();
		}
	}
	
	/// <summary>
	/// 返回领取10倍奖励成功状态
	/// </summary>
	/// <param name="_pt">
	/// A <see cref="Pt"/>
	/// </param>
	protected void S2C_GetTenCountRewardSuccess(Pt _pt)
	{
		pt_task_rewards_succeed_d133 pData = _pt as pt_task_rewards_succeed_d133;
		
        List<EquipmentInfo> infos = new List<EquipmentInfo>();

        // Only the first success entry is read. For an unknown code, infos stays empty, and
        // RandomBoxReward receives an empty list.
        if (pData.get_success_list.Count > 0)
        {
            int s = (int)pData.get_success_list[0].success_action;
            // Codes 4 and 3 show rewardList and mark the camp or the daily ten-fold reward as
            // taken. Code 9 shows rewardList without marking anything.
            if (s == 4)
            {
                infos = this.rewardList;
                this.campGetTenCountReward = 1;
            }
            else if (s == 3)
            {
                infos = this.rewardList;
                this.getTenCountReward = 1;
            }
            else if (s == 9999) //随机任务一周奖励
            {
                // For 9999, the drops of the week reward stored in curWeekRewrdID are shown, and
                // then the week data is requested again so the claimed flags refresh.
                PostWeekRewardRef pRef = ConfigMng.Instance.GetPostWeekRewardRef(this.curWeekRewrdID);
                if (null != pRef)
                {
                    List<EquipmentInfo> temp = GameCenter.mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(pRef.dropid);
                    if (null != temp)
                    {
                        infos = temp;
                    }
                    else
                    {
                        Debug.LogError("list=null");
                    }
                }
                else
                {
                    Debug.LogError("curRef=null");
                }
                C2S_AskPostWeekRewardData();
            }
            else if (s == 9)
            {
                infos = this.rewardList;
            }
        }

        GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
        // The reward box plays only when the current stage is a PlayGameStage. The success event
        // fires in every case.
        PlayGameStage playStage = GameCenter.curGameStage as PlayGameStage;
        if (playStage!=null)
        {
            playStage.RandomBoxReward(infos);
        }
		
		if(null != GetTenCountRewardSuccessEvent)
		{
			GetTenCountRewardSuccessEvent();
		}
	}
	
    protected void S2C_GetPostWeekRewardState(Pt _pt)
    {
        pt_week_rewards_info_d16d pData = _pt as pt_week_rewards_info_d16d;
        this.postWeekCount = (int)pData.week_rewards_time;
        // Each listed ID is marked claimed. IDs absent from the message keep their old flag.
        for (int i = 0; i < pData.week_rewards_list.Count; ++i)
        {
            int curId = (int)pData.week_rewards_list[i].week_rewards_id;
            if (!postWeekRewardIsGotDic.ContainsKey(curId))
            {
                postWeekRewardIsGotDic.Add(curId, true);
            }
            this.postWeekRewardIsGotDic[curId] = true;
        }
        if (null != GetPostWeekRewardStateEvent)
        {
            GetPostWeekRewardStateEvent();
        }
    }
	
	/// <summary>
	/// 清除每日任务的一周缓存数据（主要是清除之前扫荡的缓存数据）
	/// </summary>
    protected void InitWeekPostTask()
    {
        // Called from UnRegist, so a rebuilt manager has no week flags until the server sends
        // them.
        this.postWeekRewardIsGotDic.Clear();
        this.postWeekCount = 0;
    }
    #endregion

    #region 阵营任务

    public void C2S_AskFinishCurCampTask()
    {
        // Commits the cached camp task at its current step. curCampInfo must not be null.
        C2S_ReqCommitTask(curCampInfo.ID, curCampInfo.Step);
    }

    /// <summary>
    /// Same selection rule as SetCurPostInfo, applied to CampReward tasks, with CampTaskChangeEvent
    /// raised on every call.
    /// </summary>
    protected void SetCurCampInfo()
    {
        Dictionary<int, TaskInfo> tempDic = GetTaskDic(TaskType.CampReward);

        if (tempDic.Count <= 0)
        {
            curCampInfo = null;
        }

        foreach (TaskInfo info in tempDic.Values)
        {
            curCampInfo = info;
        }
		
			if(null != CampTaskChangeEvent)
			{
				CampTaskChangeEvent();
			}
	}
	
	public void AskFinishAllCampTask()
	{
        // A finished camp ring shows the unclaimed-reward message instead of charging.
        if(curCampInfo.TaskState == TaskStateType.Finished)
        {
            GameCenter.messageMng.AddClientMsg("有奖励未领取",true);
            return;
        }
        C2S_AskFinishAllTask(FinishAllCampTaskFee(), (int)NetProtoType.C2S_ASK_CAMP_ALL_FINISH);
	}
	
	/// <summary>
	/// 完成全部环数所需要的钻石数量
	/// </summary>
	/// <returns>
	/// A <see cref="System.Int32"/>
	/// </returns>
	public int FinishAllCampTaskFee()
	{
		// Same formula as FinishAllTaskFee. curCampCount 11 gives sub 0 and a fee of 0.
		int sub = 10 - curCampCount + 1;
		return sub * (this.costDiamondFinishAll / 10);
	}
	
	#region S2C
	
	protected void S2C_GetCampStarAndCount(Pt _pt)
	{
		pt_camp_task_d135 pData = _pt as pt_camp_task_d135;
		
		this.curCampCount = (int)pData.camp_task_loop;
		this.campCurStar = (int)pData.camp_task_star;
		this.campGetTenCountReward = (int)pData.camp_rewards_state;
		
		if(null != GetCampStarAndCountEvent)
		{
			GetCampStarAndCountEvent();
		}
				
		// Above 10 rings, the finished camp task is retired through GetCampTask with no data, and
		// the camp window is closed.
		if(curCampCount > 10)
		{
			GetCampTask();
			CloseNpcTaskWnd(TaskType.CampReward);
		}
	}
	
	public void UpdataCampInfoAndStar()
	{
		SetCurCampInfo();
		if(null != curCampInfo)
		{
			// Pushes the last reported camp star count into the cached camp task after reselecting
			// it.
			curCampInfo.UpdateStar(campCurStar);
		}
	}
	
	public string CampTaskProcess
	{
		get
		{
			string ret = string.Empty;
			// Rings left, including the current one, clamped to 0..10: curCampCount 3 gives
			// "8/10", 0 gives 11 clamped to "10/10", and 12 gives "0/10".
			ret = Mathf.Clamp( 10 - curCampCount + 1, 0, 10) + "/" + 10;
			
			return ret;
		}
	}
	#endregion

    #endregion

    #region 帮派任务

    /// <summary>
    /// Same selection rule as SetCurPostInfo, applied to GuildeDaily tasks.
    /// </summary>
    protected void SetCurGuildeInfo()
    {
        Dictionary<int, TaskInfo> tempDic = GetTaskDic(TaskType.GuildeDaily);

        if (tempDic.Count <= 0)
        {
            curGuildeInfo = null;
        }

        foreach (TaskInfo info in tempDic.Values)
        {
            curGuildeInfo = info;
        }
		
		if(null != GuildeTaskChangeEvent)
		{
			GuildeTaskChangeEvent();
		}
	}
	
	/// <summary>
	/// 请求帮派任务活动，重置当前任务
	/// </summary>
	public void C2S_AskGuildeReLoad()
	{
		int diamondCount = GameCenter.curMainPlayer.actorInfo.DiamondCount;
		int BindDiamondCount = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
		
		string[] temp = new string[1];
		temp[0] = curPlayerExpRef.resetDailyCost.ToString();
		
		if((diamondCount + BindDiamondCount) >= curPlayerExpRef.resetDailyCost)
		{	
			GameCenter.messageMng.AddClientMsg(122,temp,delegate(object[] p){
				NetMsgMng.SendMsg(new pt_action_d002(){action = (int)NetProtoType.C2S_GUILD_RELOAD});
			});
		}
		else
		{
			
			GameCenter.messageMng.AddClientMsg(137, 
					delegate(object[] p){
						InventoryUtility.SetNextWndType(GUIType.GUILDMAIN, SubGUIType.NONE);
						GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
					},
					delegate(object[] p){
					}
					);
		}

	}
	
	/// <summary>
	/// 一键完成
	/// </summary>
	public void AskFinishAllGuildeTask()
	{
        // Requires curGuildeInfo. For a finished ring nothing is sent, and no message is shown.
        if (curGuildeInfo.TaskState != TaskStateType.Finished)
        {
            C2S_AskFinishAllTask( FinishAllGuildeTaskFee() ,(int)NetProtoType.C2S_TASK_FINISH_ALL);
        }
	}
	
	/// <summary>
	/// 判断完成当前环数据是否显示一键完成
	/// </summary>
    public bool JugeCanFinishAllGuildeTask()
    {
        bool result = false;
        if (null != curGuildeInfo)
        {
            result = (curGuildeInfo.TaskState == TaskStateType.Finished) ? false : true;
        }
        return result;
    }
	
	/// <summary>
	/// 获得重置按钮上字样
	/// </summary>
	/// <returns>
	/// A <see cref="System.String"/>
	/// </returns>
	public string RelaodGuildeTimes()
	{
		int curVipLv = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
		int addTimes = ConfigMng.Instance.GetVipRef(curVipLv).exWantedTimes;
		
		string result = "重置";
		
		// The limit shown is reloadNum alone. With 0 resets used and reloadNum 1 it reads
		// "重置(0/1)".
		result += "(" + curGuildeResetNum + "/" + reloadNum + ")" ;
		
		return result;
	}
	
	public int FinishAllGuildeTaskFee()
	{	
		// Same formula as FinishAllTaskFee, using curguildeCount.
		int sub = 10 - this.curguildeCount + 1;
		return sub * (this.costDiamondFinishAll / 10);
	}
	
	/// <summary>
	/// 完成当前帮派任务
	/// </summary>
	public void C2S_AskFinishCurGuildeTask()
	{
		C2S_ReqCommitTask(curGuildeInfo.ID, curGuildeInfo.Step);
	}
	
	/// <summary>
	/// 后台返回当前环数，星星数量和10倍奖励领取状态
	/// </summary>
	protected void S2C_GetGuildeStarAndCount(Pt _pt)
	{
		pt_guild_task_d166 pData = _pt as pt_guild_task_d166;
		// Stores the guild reset count, ring, stars and ten-fold state as sent by the server.
		this.curGuildeResetNum = (int)pData.guild_task_reset_num;
		this.curguildeCount = (int)pData.guild_task_loop;
		this.curguildeStar= (int)pData.guild_task_star;
		this.getguildeTenCountReward = (int)pData.guild_task_rewards_state;
		if(null != GetGuildeStarAndCountEvent)
		{
			GetGuildeStarAndCountEvent();
		}
	}

    #endregion

    #region 首都战任务
    public void SetCurCountryFightInfo()
    {
        // Which type map is read depends on CurCountryTaskType, so the cached task follows the
        // player's side.
        Dictionary<int, TaskInfo> tempDic = GetTaskDic(CurCountryTaskType);

        if (tempDic.Count <= 0)
        {
            curCountryFightInfo = null;
        }

        foreach (TaskInfo info in tempDic.Values)
        {
            curCountryFightInfo = info;
        }
		
		if(null != CountryFightTaskChangeEvent)
		{
			CountryFightTaskChangeEvent();
		}
    }
    
    public void C2S_AskFinishCurCountryFightTask()
    {
        C2S_ReqCommitTask(curCountryFightInfo.ID, curCountryFightInfo.Step);
    }

    public bool IsCountryAttack
    {
        get
        {
			// Defaults to true when there is no camp info. Otherwise it is true when the defending
			// camp is the player's camp.
			bool result = true;
            if (null != GameCenter.campMng.MyCampInfo)
            {
                int defCamp = GameCenter.campMng.MyCampInfo.DefCamp;
                int playerCamp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;

                result = (defCamp == playerCamp) ? true : false;
            }

            return result;
        }
    }

    public bool IsCanTaskCounryTask
    {
        get
        {
            bool result = false;
            if (null != GameCenter.campMng.MyCampInfo)
            {
                // False when there is no camp info. Otherwise true unless FightState is 1 or 4.
                result = (GameCenter.campMng.MyCampInfo.FightState != 1  && GameCenter.campMng.MyCampInfo.FightState != 4) ? true : false;
            }

            return result;
        }
    }
	public bool IsCanTakeTaskCountry
	{
		get
		{
			return 	true;
		}
	}

    public bool MainPlayLevelIsEnough
    {
        get
        {
            int playerLv = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
            return playerLv >= 48;
        }
    }

    public int StartNpcID
    {
        get
        {
            // When IsCountryAttack is true, the NPC of CountryDailyProtect is returned, while
            // CurCountryTaskType returns CountryDaily for the same flag.
            if (IsCountryAttack)
            {
                return ConfigMng.Instance.TaskNpcID(TaskType.CountryDailyProtect);
            }
            else
            {
                return ConfigMng.Instance.TaskNpcID(TaskType.CountryDaily);
            }
        }
    }

    public TaskType CurCountryTaskType
    {
        get
        {
            return IsCountryAttack ? TaskType.CountryDaily : TaskType.CountryDailyProtect;
        }
    }

    /// <summary>
    /// Always the opposite of CurCountryTaskType. GetNPCTaskList excludes active tasks of this
    /// type.
    /// </summary>
    public TaskType OtherCountryTaskType
    {
        get
        {
            return IsCountryAttack ? TaskType.CountryDailyProtect : TaskType.CountryDaily;
        }
    }


    #region S2C
    protected void S2C_GetCountryFightStarAndCount(Pt _pt)
    {
        pt_fortress_task_info_d172 pt = _pt as pt_fortress_task_info_d172;

        int taskID = (int)pt.task_id;
        int taskStep = (int)pt.task_step;
        int taskStar = (int)pt.task_star;
        
        // Only the ring count and star are kept from this message.
        curCountryCount = (int)pt.task_loop;

        curCountryFightStar = taskStar;

		if(null != GetCountryFightStarAndCountEvent)
		{
			GetCountryFightStarAndCountEvent();
		}
    }
    #endregion
    #endregion

    /// <summary>
    /// The response is handled by S2C_UpdateTaskList, which merges it into the matching active
    /// TaskInfo. _info must not be null.
    /// </summary>
    public void C2S_AskTaskRewardList(TaskInfo _info)
    {
        pt_action_two_int_d012 pData = new pt_action_two_int_d012();
        pData.action = (int)NetProtoType.C2S_ASKREWARDLIST;
        pData.data_One = (ulong)_info.ID;
        pData.data_Two = (ulong)_info.Step;
        NetMsgMng.SendMsg(pData);
    }

    protected void S2C_UpdateTaskList(Pt _pt)
    {
        pt_task_rewards_info_d165 pData = _pt as pt_task_rewards_info_d165;

        int taskId = (int)pData.task_id;
        int taskStep = (int)pData.task_step;

        TaskStepRef pRef = ConfigMng.Instance.GetTaskStepRef(taskId, taskStep);
        // Reward data is applied only when the step config exists and the task is active under
        // that config's type.
        if (null != pRef && taskInfoDic.ContainsKey(pRef.sort) && taskInfoDic[pRef.sort].ContainsKey(taskId))
        {
            taskInfoDic[pRef.sort][taskId].UpdateServerDataRewardDic(pData);
        }
		
		if(null != UpdateTaskListEvent)
		{
			UpdateTaskListEvent();
		}
    }

	//选上NPC，获取与该NPC有关的任务显示列表
	public List<TaskInfo> GetNPCTaskList(int _npcID)
    {
		// Collects offers from the NPC start map and then active tasks tied to this NPC, and sorts
		// them with SortForNPC.
		List<TaskInfo> result = new List<TaskInfo>();
		
		CampType curPlayerCamp = GameCenter.mainPlayerMng.MainPlayerInfo.PlayerCamp;
		
		// 能接的任务显示
		if(npcStartTaskInfoDic.ContainsKey(_npcID ))
        {
            PlayerConfig playerCfg = ConfigMng.Instance.GetPlayerConfig(GameCenter.mainPlayerMng.MainPlayerInfo.Prof);

			foreach(TaskInfo info in npcStartTaskInfoDic[_npcID].Values)
			{
                bool isOk = false;
                if(info.ReqProf != 0)
                {
                    PlayerConfig reqCfg = ConfigMng.Instance.GetPlayerConfig(info.ReqProf);
                    if (null != playerCfg && null != reqCfg)
                    {
                        int b1 = playerCfg.proFlag;
                        int b2 = reqCfg.proFlag;
                        // The profession check passes when the player's proFlag holds every bit of
                        // the required one. For example, 0b0110 & 0b0010 equals 0b0010, so it
                        // matches.
                        isOk = ((b1 & b2) == b2);
                    }
                }
                else
                {
                    isOk = true;
                }
				
				// KillMonster and GuildeDaily offers are never listed here.
				if(info.TaskType == TaskType.KillMonster 
					|| info.TaskType == TaskType.GuildeDaily)
				{
				}
                else if (info.ReqLevel <= GameCenter.mainPlayerMng.MainPlayerInfo.Level && isOk)
				{
					// Offers with no camp are listed directly, except country tasks, which need
					// the player's current country type and an allowed fight state. Camp offers
					// need the player's camp and must either match the unfinished cached camp
					// task's EID or be the current Dart task whose active copy is Finished.
					if(info.TaskCamp == CampType.NONECAMP)
                    {
                        //首都战特殊处理，Dialog 显示并不显示任务信息
                        if(info.TaskType == TaskType.CountryDaily || info.TaskType == TaskType.CountryDailyProtect)
                        {
                            if(info.TaskType == this.CurCountryTaskType && IsCanTaskCounryTask)
                            {
                                result.Add(info);
                            }
                        }
                        else
                        {
						    result.Add(info);
                        }
					}
					else
					{
						// 阵营任务
						if(null != curCampInfo 
							&& info.EID == curCampInfo.EID 
							&& info.TaskCamp == curPlayerCamp
							&& curCampInfo.TaskState != TaskStateType.Finished)
						{
							result.Add(info);
						}
						
						// 没接镖车任务，点击车夫接任务
						if(info.TaskType == TaskType.Dart
							&& info.TaskCamp == curPlayerCamp
							&& info.EID == GameCenter.dartMng.CurDartTaskID
							&& null != GetDartTaskInfo()
							&& GetDartTaskInfo().TaskState == TaskStateType.Finished)
						{
							result.Add(info);
						}
					}
				}
			}
		}
		
		// 能交的任务显示
		foreach (Dictionary<int, TaskInfo>tasks in taskInfoDic.Values)
		{
			foreach(TaskInfo task in tasks.Values)
			{
				// Active tasks appear at their taking NPC while still UnTake, and at their commit
				// NPC once taken. Offer tasks, the other side's country type and KillMonster are
				// excluded in both cases.
				if(task.TakeFromNPCID == _npcID && task.TaskState == TaskStateType.UnTake)
				{
					//这里是对接一次性任务做的限制
					if(task.TaskType != TaskType.Offer
						&& task.TaskType != OtherCountryTaskType
						&& task.TaskType != TaskType.KillMonster)
					{
						result.Add(task);
						continue;
					}
				}
				else if( task.CommitNPCID == _npcID && task.TaskState != TaskStateType.UnTake)
				{
					//同上
					if(task.TaskType != TaskType.Offer
						&& task.TaskType != OtherCountryTaskType
						&& task.TaskType != TaskType.KillMonster)
					{
						result.Add(task);
					}
				}
			}
		}

		result.Sort(SortForNPC);
		
		return result;
	}

	#region NPC Task
	#region pt events
	
	protected void OnMainPlayerLevelChange(ActorBaseTag _tag, int _value, bool _fromAbility)
	{
		if(_tag == ActorBaseTag.Level)
		{
			// A level change can unlock offers, so the NPC start map is rebuilt.
			CalculateNPCStartTask();
		}
	}
	
	//NPC头顶任务标记
	protected void CalculateNPCStartTask()
	{		
		// Rebuilds the map from scratch for every NPC in the config table. An NPC without a
		// start-task list gets no entry, while one whose list yields no offers gets an empty
		// dictionary.
		npcStartTaskInfoDic.Clear();
		FDictionary data = ConfigMng.Instance.GetNpcRefTable();
		foreach(int key in data.Keys)
		{
			Dictionary<int, TaskInfo> temp = InitNPCStartTaskDic(key);
			
			if(null != temp)
			{	
				npcStartTaskInfoDic[key] = temp;
			}
		}
	}
	
	protected Dictionary<int, TaskInfo> InitNPCStartTaskDic(int _npcID)
	{
		MainPlayerInfo curInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
		if(null == curInfo)
		{
			return null;
		}
		
		int curLv = curInfo.Level;		//1.角色等级		
		List<TaskStepRef> data = ConfigMng.Instance.GetStartTaskListFromNPC(_npcID);			//任务列表
		
		
		if(null != data)
		{
			Dictionary<int, TaskInfo> resultNoCamp = new Dictionary<int, TaskInfo>();
			// Keeps non-Daily start steps that the level allows, that are neither ended nor active
			// under their own type, and whose prerequisite passes IsStartTaskCanTake.
			foreach(TaskStepRef f in data)
			{
				//等级满足；本层不是日常任务；非已完成；非进行中
				if( f.sort != TaskType.Daily
					&& f.need_lev <= curLv 
					&& !IsTaskEnded(f.task, f.sort) 
					&& !IsTaskStepping(f.task, f.sort))		//非进行中和已完成的
				{
					//测试条件：完成或进行中的任务信息列表
					if(IsStartTaskCanTake(f))
					{
						// Each offer is a new step-1 UnTake TaskInfo, separate from any active
						// one. S2C_OnAddTask moves it into the active map on accept.
						resultNoCamp[f.task] = new TaskInfo(f.task, (uint)1, TaskStateType.UnTake);
					}
				}
			}
			
			curInfo = null;
			return resultNoCamp;
		}
		
		curInfo = null;
		
		return null;
	}
	
	public Dictionary<int, TaskInfo> GetNPCStartTaskDic(int _npcID)
	{
		// Returns null, not an empty dictionary, for an NPC with no entry.
		if(npcStartTaskInfoDic.ContainsKey(_npcID))
		{
			return npcStartTaskInfoDic[_npcID];
		}
		return null;
	}
	
	public void SetNPCDialogActive(bool _state)
	{	
		//当AI除栈后对界面的操作
		if(_state)
		{
			// True shows the little map and the skill bar. False releases them and also the menu.
			GameCenter.uIMng.SwitchToUI( GUIType.LITTLEMAP );
			GameCenter.uIMng.SwitchToUI( GUIType.SKILLRELEASE);
		}
		else
		{
			GameCenter.uIMng.ReleaseGUI( GUIType.LITTLEMAP);
			GameCenter.uIMng.ReleaseGUI( GUIType.SKILLRELEASE);
			GameCenter.uIMng.ReleaseGUI( GUIType.MENU);
		}
		
	}
	#endregion
	#endregion
}
