/*
 * The player's own character in the scene. Its state machine has three states: normal, tracing a
 * route (the steps PathFindUtility queued: it walks to each step's object or position in turn, and
 * at a fly point asks to fly on) and escorting a cart. Tracing a task or an npc builds the route
 * and starts tracing; stopping goes back to normal.
 */
using System;
using UnityEngine;
using fsm;
using Event = fsm.Event;

public class MainPlayer : PlayerBase
{
    public enum EventType
    {
        NORMAL = 1,
        TASK_PATH_FIND = 2,
        ALONGDARK = 3,
    }

    /// <summary>
    /// 选中的目标变了
    /// </summary>
    public Action OnTargetChange;
    /// <summary>
    /// 开始（true）或停止（false）护送镖车
    /// </summary>
    public Action<bool> DartAlongEvent;
    protected SmartActor curTarget;
    protected EventType curFSMState = EventType.NORMAL;
    protected State taskPathFind;
    protected State dartAlong;
    /// <summary>
    /// 正在走的路径点
    /// </summary>
    protected TaskSinglePath curPath;
    /// <summary>
    /// 正在寻路的任务
    /// </summary>
    protected TaskInfo traceTask;

    public static MainPlayer Create(MainPlayerInfo _info)
    {
        GameObject go = new GameObject("MainPlayer");
        MainPlayer player = go.AddComponent<MainPlayer>();
        player.actorInfo = _info;
        player.isDead = !_info.IsAlive;
        player.moveFSM = go.AddComponent<ActorMoveFSM>();
        player.curMoveSpeed = _info.RefData != null ? _info.RefData.speed : 0f;
        player.CurRealSpeed = player.curMoveSpeed;
        player.RegistMoveEvent(true);
        player.Init();
        return player;
    }

    public new MainPlayerInfo actorInfo
    {
        get { return base.actorInfo as MainPlayerInfo; }
        set { base.actorInfo = value; }
    }

    /// <summary>
    /// 职业
    /// </summary>
    public int Prof
    {
        get { return actorInfo.Prof; }
    }

    public int Level
    {
        get { return actorInfo.Level; }
    }

    public SmartActor CurTarget
    {
        get { return curTarget; }
        set
        {
            curTarget = value;
            if (OnTargetChange != null)
            {
                OnTargetChange();
            }
        }
    }

    public EventType CurFSMState
    {
        get { return curFSMState; }
    }

    public int MaxHp
    {
        get { return actorInfo.MaxHP; }
    }

    public int curHp
    {
        get { return actorInfo.CurHP; }
    }

    protected override void Init()
    {
        base.Init();
        stateMachine.Start();
        inited_ = true;
        // 换场景前没走完的路线接着走
        if (PathFindUtility.RestPathCount > 0)
        {
            stateMachine.Send((int)EventType.TASK_PATH_FIND);
        }
    }

    void Update()
    {
        stateMachine.Update();
    }

    #region FSM
    protected override void InitStateMachine()
    {
        normal = new State("normal", stateMachine);
        normal.onEnter += delegate(State _from, State _to, Event _event) { curFSMState = EventType.NORMAL; };
        taskPathFind = new State("taskPathFind", stateMachine);
        taskPathFind.onEnter += EnterTaskPathFindState;
        taskPathFind.onExit += ExitTaskPathFindState;
        taskPathFind.onAction += UpdateTaskPathFindState;
        dartAlong = new State("dartAlong", stateMachine);
        dartAlong.onEnter += delegate(State _from, State _to, Event _event) { curFSMState = EventType.ALONGDARK; if (DartAlongEvent != null) DartAlongEvent(true); };
        dartAlong.onExit += delegate(State _from, State _to, Event _event) { if (DartAlongEvent != null) DartAlongEvent(false); };
        State[] states = new State[] { normal, taskPathFind, dartAlong };
        EventType[] events = new EventType[] { EventType.NORMAL, EventType.TASK_PATH_FIND, EventType.ALONGDARK };
        for (int i = 0; i < states.Length; i++)
        {
            for (int j = 0; j < states.Length; j++)
            {
                if (i != j)
                {
                    states[i].Add<EventTransition>(states[j], (int)events[j]);
                }
            }
        }
        stateMachine.initState = normal;
    }

    protected void EnterTaskPathFindState(State _from, State _to, Event _event)
    {
        curFSMState = EventType.TASK_PATH_FIND;
        curPath = null;
    }

    protected void ExitTaskPathFindState(State _from, State _to, Event _event)
    {
        curPath = null;
        StopMovingTo();
    }

    /// <summary>
    /// 走完一个路径点走下一个；到了传送点就请求传送，走完则回到普通状态
    /// </summary>
    protected void UpdateTaskPathFindState(State _curState)
    {
        if (moveFSM.isMoving) return;
        if (curPath != null && curPath.target is FlyPoint)
        {
            GameCenter.flyShoesMng.C2S_AskFlyToScene((curPath.target as FlyPoint).refData.targetScene);
            GoNormal();
            return;
        }
        curPath = PathFindUtility.PopTaskPath();
        if (curPath == null || !curPath.TryGenTarget())
        {
            GoNormal();
            return;
        }
        moveFSM.MoveTo(curPath.target != null ? curPath.target.transform.position : curPath.targetPos);
    }
    #endregion

    #region 行为
    public void GoNormal()
    {
        stateMachine.Send((int)EventType.NORMAL);
    }

    /// <summary>
    /// 寻路去做任务，有路线返回true
    /// </summary>
    public bool GoTraceTask(TaskInfo _info)
    {
        PathFindUtility.BuildCurFocusTaskPath(_info);
        if (PathFindUtility.RestPathCount == 0)
        {
            return false;
        }
        traceTask = _info;
        StartTrace();
        return true;
    }

    /// <summary>
    /// 寻路去找类型为_npcID的NPC
    /// </summary>
    public void GoTraceNPC(int _npcID)
    {
        if (PathFindUtility.TraceToNpc(_npcID))
        {
            StartTrace();
        }
    }

    protected void StartTrace()
    {
        if (curFSMState == EventType.TASK_PATH_FIND)
        {
            curPath = null;
            StopMovingTo();
        }
        else
        {
            stateMachine.Send((int)EventType.TASK_PATH_FIND);
        }
    }

    /// <summary>
    /// 完成正在寻路的任务
    /// </summary>
    public void GoCompleteTask()
    {
        if (traceTask != null)
        {
            GameCenter.taskMng.C2S_ReqCommitTask(traceTask.ID, traceTask.Step);
        }
    }

    /// <summary>
    /// 护送镖车
    /// </summary>
    public void DarkALong()
    {
        stateMachine.Send((int)EventType.ALONGDARK);
    }

    /// <summary>
    /// 停下当前的行为
    /// </summary>
    public void StopCurAction()
    {
        StopMovingTo();
        GoNormal();
    }

    /// <summary>
    /// 停下来看消息
    /// </summary>
    public void StopForCheckMsg()
    {
        StopMovingTo();
    }
    #endregion
}
