/*
 * Keeps the character's current route as a queue of TaskSinglePath steps in the shared static list
 * taskSinglePath, which is consumed from the head through PopTaskPath. Every Trace and Build
 * method clears that list before filling it, so only the latest request's route remains. Routes
 * across scenes come from GetPathFlyPointList, a depth-first search over teleport points from
 * config, and end with a step for the position, NPC or teleport point sought. Task entry points
 * read a TaskInfo's state and progress, then build a route, ask the player object to trace the
 * task, or open the window a condition needs.
 */
using System.Collections.Generic;
using UnityEngine;
	
/// <summary>
/// 寻路相关工具类
/// </summary>
public static class PathFindUtility
{
    #region 三件套
    public static System.Action OpenPathTipEvent;
    #endregion
    /// <summary>
    /// Set by TraceToNpc on every call with a non-negative ID, even when no route is found.
    /// </summary>
    public static int CurfocusNpc = 0;  //需要聚焦显示的NPC ID
    /// <summary>
    /// Set by TraceWildBoss only when the boss's monster distribution config is found.
    /// </summary>
    public static int CurfocusBoss = 0; //需要聚焦显示的BOSSID
    /// <summary>
    /// Set by TraceToScene(int) before its checks, so it changes even when that call fails or the
    /// ID is negative.
    /// </summary>
    public static int CurFocusScene = 0; //需要聚焦的SceneId
    /// <summary>
    /// Route steps in walking order, where index 0 is the next step: teleport point steps come
    /// first and the final target comes last.
    /// </summary>
    public static List<TaskSinglePath> taskSinglePath = new List<TaskSinglePath>();
    /// <summary>
    /// The step most recently removed by PopTaskPath, kept so RePushCurTaskPath can put it back.
    /// </summary>
    public static TaskSinglePath lastTaskSinglePath = null;
    /// <summary>
    /// Removes and returns the head step. On an empty list it returns null and leaves
    /// lastTaskSinglePath as it was.
    /// </summary>
    public static TaskSinglePath PopTaskPath()
    {
        if (taskSinglePath == null || taskSinglePath.Count == 0)
        {
            return null;
        }
        lastTaskSinglePath = taskSinglePath[0];
        taskSinglePath.RemoveAt(0);
        return lastTaskSinglePath;
    }
    /// <summary>
    /// Puts the last popped step back at the head and returns false if nothing was ever popped.
    /// Each call inserts that same step again.
    /// </summary>
    public static bool RePushCurTaskPath()
    {
        if (lastTaskSinglePath != null)
        {
            taskSinglePath.Insert(0, lastTaskSinglePath);
            return true;
        }
        return false;
    }
    public static int RestPathCount
    {
        get
        {
            return taskSinglePath.Count;
        }
    }
    /// <summary>
    /// Same routing as TraceToScene(int, Vector3), but the final step carries _type as its
    /// actionTypeAfterReach and success is reported. It returns false with an empty list for a
    /// negative scene, a stage that is not a PlayGameStage, or no teleport route. Example: from
    /// scene 1 to scene 3 with route [10, 20], the steps are FlyPoint 10, FlyPoint 20, then the
    /// position.
    /// </summary>
    public static bool BuildCurFocusTaskPath(int _sceneID, Vector3 _pos, ActionTypeAfterReach _type)
    {
        taskSinglePath.Clear();
        if (_sceneID < 0)
        {
            return false;
        }
        // Routing needs the current scene ID, which here only a PlayGameStage supplies.
        PlayGameStage playGameStage = GameCenter.curGameStage as PlayGameStage;
        if (playGameStage == null)
        {
            return false;
        }
        bool ret = false;
        if (_sceneID == playGameStage.SceneID)
        {
            taskSinglePath.Add(new TaskSinglePath(_type, _pos));
            ret = true;
        }
        else
        {
            List<int> _flyPoints = new List<int>();
            List<int> _forbidPoints = new List<int>();
            // _forbidPoints starts empty for each search and collects the scene IDs already
            // entered.
            if (GetPathFlyPointList(playGameStage.SceneID, _sceneID, ref _flyPoints, ref _forbidPoints))
            {
                //add task path flyPoint
                foreach (int flyPoint in _flyPoints)
                {
                    taskSinglePath.Add(new TaskSinglePath(ObjectType.FlyPoint, flyPoint));
                }
                taskSinglePath.Add(new TaskSinglePath(_type, _pos));
                ret = true;
            }
        }
        return ret;
    }
    /// <summary>
    /// 游戏策划的跳转方式搬下来的
    /// </summary>
    /// <param name="_taskInfo"></param>
    public static void BuildCurFocusTaskPath(TaskInfo _taskInfo)
    {
        if (_taskInfo == null) { return; }
        // Picks the target from the task state: an untaken task leads to the giver NPC, a finished
        // one to the commit NPC, and one in progress to its content.
        switch (_taskInfo.TaskState)
        {
            case TaskStateType.Process:
                switch (_taskInfo.ContentType)
                {
                    case TaskContentType.NPC_FUNCTION:
                        TraceToNpc(_taskInfo.ContentValue);
                        break;
                    case TaskContentType.GOTO_SCENE:
                        TraceToScene(_taskInfo.ContentValue);
                        break;
                    case TaskContentType.DO_SOMETHING:
                        // Traces to the first condition whose progress is below its required
                        // number. Only when every condition is met does the route lead to the
                        // commit NPC. The Count check skips conditions without a progress entry.
                        // Example: progress [5, 2] against numbers [5, 3] traces condition 1.
                        bool flagOK = true;
                        for (int i = 0; i < _taskInfo.ConditionCount; i++)
                        {
                            if (_taskInfo.ProgressConditionList.Count > i &&
                                _taskInfo.ProgressConditionList[i] < _taskInfo.ConditionRefList[i].number)
                            {
                                TraceToAction(_taskInfo, _taskInfo.ConditionRefList[i]);
                                flagOK = false;
                                break;
                            }
                        }
                        if (flagOK)
                        {
                            TraceToNpc(_taskInfo.CommitNPCID);
                        }
                        break;
                }
                break;
            case TaskStateType.UnTake:
                TraceToNpc(_taskInfo.TakeFromNPCID);
                break;
            case TaskStateType.Finished:
                TraceToNpc(_taskInfo.CommitNPCID);
                break;
        }
    }
    /// <summary>
    /// 根据任务条件转化，由游戏策划转化过来
    /// </summary>
    /// <param name="_ref"></param>
    public static void TraceToAction(TaskInfo _info, TaskConditionRef _ref)
    {
        // Clearing first means that cases which only open a window, or do nothing, leave the route
        // empty.
        taskSinglePath.Clear();
        if (_ref == null)
        { return; }
        // For map and sports conditions, data holds a scene ID; the other cases ignore it.
        int sceneID = _ref.data;

        switch (_ref.sort)
        {
            case TaskConditionType.KillAnyKindMonster:
            case TaskConditionType.KillOneKindMonster:
            case TaskConditionType.KillAnyKindMonsterAnyScene:
            case TaskConditionType.KillMonsterAboutFightTask:
                // Kill conditions walk to the task's content scene and target position, not to a
                // scene named by the condition.
                TraceToScene(_info.ContentValue, _info.TargetPos);
                break;
            case TaskConditionType.FinishAnyKindMap:
            case TaskConditionType.FinishOneKindMap:
                SceneRef sceneRef = null;
                // A non-positive ID skips the config lookup, so nothing happens.
                if (sceneID > 0)
                {
                    sceneRef = ConfigMng.Instance.GetSceneRef(sceneID);
                }
                if (sceneRef != null)
                {
                    SceneJugement(sceneRef);
                }
                break;
            // FinishStoryMap adds no route here; the TaskConditionRef overload handles it.
            case TaskConditionType.FinishStoryMap:
                break;
            case TaskConditionType.SubmitOneKindItem:
            case TaskConditionType.HaveOneKindItem:
                TraceToScene(_info.ContentValue, _info.TargetPos);
                break;
            case TaskConditionType.UpPlayerLevel:
                // For level tasks, a finished task walks to its scene and one in progress opens
                // the growth book window. Other states do nothing.
                if (_info.TaskState == TaskStateType.Finished)
                {
                    TraceToScene(_info.ContentValue, _info.TargetPos);
                }
                else if (_info.TaskState == TaskStateType.Process)
                    GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, GUIType.NONE);
                break;
            case TaskConditionType.Sports:
                SceneRef sceneRef2 = null;
                if (sceneID > 0)
                {
                    sceneRef2 = ConfigMng.Instance.GetSceneRef(sceneID);
                }
                if (sceneRef2 != null)
                {
                    // Arenas open the arena window and return, and dungeons go through
                    // SceneJugement. Other scene types do nothing.
                    if (sceneRef2.sort == SceneType.ARENA)
                    {
                        GameCenter.uIMng.SwitchToUI(GUIType.ARENE, GUIType.NONE);
                        return;
                    }
                    else if (sceneRef2.sort == SceneType.DUNGEONS)
                    {
                        SceneJugement(sceneRef2);
                    }
                }
                break;
            case TaskConditionType.Map:
            case TaskConditionType.CollectSceneItem:
                TraceToScene(_info.ContentValue, _info.TargetPos);
                break;
            case TaskConditionType.WoundedSoliderSee:
            case TaskConditionType.BossCall:
                // The preview boss ID is looked up as an NPC type.
                TraceToNpc(_info.PreviewBossID);
                break;
        }
    }
    /// <summary>
    /// Opens the dungeon window for a dungeon scene picked by a task, but only when the player is
    /// not already in a dungeon. The chain scene → dungeon → group → chapter must resolve fully;
    /// any missing config link only logs and opens nothing.
    /// </summary>
    public static void SceneJugement(SceneRef _sceneRef)
    {
        int curSceneID = GameCenter.mainPlayerMng.MainPlayerInfo.SceneID;
        SceneType curSceneType = GameCenter.curGameStage.SceneType;
        // Inside a dungeon no new dungeon is started. Message 132 is shown when the player is in a
        // different scene from the target, and 134 when already in it.
        if (curSceneType == SceneType.DUNGEONS)
        {
            //判断自身所在的场景和传进来的场景不为同一场景
            if (_sceneRef.id != curSceneID)
            {
                GameCenter.messageMng.AddClientMsg(132);
                return;
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(134);
                return;
            }
        }

        DungeonRef dung = ConfigMng.Instance.GetDungeonSceneTypeRef(_sceneRef.id);
        if (dung != null)
        {
            var dungeonGroup = ConfigMng.Instance.GetDungeonGroupRefFormNormal(dung.id); //居然允许为空
            if (dungeonGroup != null)
            {
                // The group ID is stored even if the chapter lookup below fails.
                GameCenter.dungeonMng.CurDungeonGroupID = dungeonGroup.id;
                DungeonChapter chapter = ConfigMng.Instance.GetDungeonChapter(dungeonGroup.id);
                if (chapter != null)
                {

                    // The free-count request is sent and the dungeon manager state is set before
                    // the window is switched to.
                    GameCenter.dungeonMng.C2S_RequestDGFreeNum();
                    GameCenter.dungeonMng.curChooseChapter = chapter;
                    GameCenter.dungeonMng.isGoDungenFormTask = true;
                    GameCenter.uIMng.SwitchToUI(GUIType.DUNGEON, GUIType.NONE);
                }
                else 
                { 
                    Debug.Log("当前章节信息获取不到，请查副本章节配置！！！");
                }
            }
            else { Debug.Log("当前副本组信息获取不到，请查副本组配置！！！"); }
        }
        else 
        {
            Debug.Log("当前副本信息获取不到，请查副本配置！！！");
        }
    }
    /// <summary>
    /// Variant of TraceToAction(TaskInfo) that leaves the main windows alone: it only closes the
    /// menu and NPC dialogue, and opens the little map if it is not open. The checks before that
    /// and the trace after it are the same.
    /// </summary>
    public static void TraceToActionWithoutWndAction(TaskInfo _info)
    {
        if (_info == null)
        {
            return;
        }
        // An escort task in progress, or any escort under way, calls DarkALong. During an escort
        // nothing else runs.
        if (_info.TaskType == TaskType.Dart && _info.TaskState == TaskStateType.Process)
        {
            GameCenter.curMainPlayer.DarkALong();
        }
        if (GameCenter.dartMng.IsDuringDart())
        {
            GameCenter.curMainPlayer.DarkALong();
            return;
        }
        // Finished mail-reward and guild-daily tasks only open their own window.
        if (_info.TaskType == TaskType.PostReward && _info.TaskState == TaskStateType.Finished)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.POSTREWARD, GUIType.NONE);
            return;
        }

        if (_info.TaskType == TaskType.GuildeDaily && _info.TaskState == TaskStateType.Finished)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.GUILDEDAILY, GUIType.NONE);
            return;
        }
        
        GameCenter.uIMng.ReleaseGUI(GUIType.MENU);
        GameCenter.uIMng.ReleaseGUI(GUIType.NPCDIALOGUE);
        LittleMapWnd little = GameCenter.uIMng.GetGui<LittleMapWnd>(string.Empty);
        if (little == null)
            GameCenter.uIMng.SwitchToUI(GUIType.LITTLEMAP, GUIType.NONE);
        // Below the task's level the windows are still arranged, but no trace starts.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.Level < _info.TaskNeedLv)
            return;
        // When the player object cannot trace a DO_SOMETHING task, each unmet condition is passed
        // in turn to TraceToAction(TaskConditionRef). The break fires only on a true result.
        if (!GameCenter.curMainPlayer.GoTraceTask(_info) && _info.ContentType == TaskContentType.DO_SOMETHING)
        {
            for (int i = 0; i < _info.ConditionCount; i++)
            {
                if (_info.ProgressConditionList.Count > i &&
                    _info.ProgressConditionList[i] < _info.ConditionRefList[i].number && TraceToAction(_info.ConditionRefList[i]))
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 根据任务条件转化，由游戏策划转化过来
    /// </summary>
    /// <param name="_info"></param>
    public static void TraceToAction(TaskInfo _info)
    {
        if (_info == null)
        {
            return;
        }
        
        if (_info.TaskType == TaskType.Dart && _info.TaskState == TaskStateType.Process)
        {
            GameCenter.curMainPlayer.DarkALong();
        }

        //大富豪正在运镖中
        if (GameCenter.dartMng.IsDuringDart())
        {
            GameCenter.curMainPlayer.DarkALong();
            return;
        }

        //邮件奖励的任务，直接跳到邮件界面
        if (_info.TaskType == TaskType.PostReward && _info.TaskState == TaskStateType.Finished)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.POSTREWARD, GUIType.NONE);
            return;
        }

        //公会每日活动任务
        if (_info.TaskType == TaskType.GuildeDaily && _info.TaskState == TaskStateType.Finished)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.GUILDEDAILY, GUIType.NONE);
            return;
        }


        // Restores the fight screen, skill bar, task panel and little map, and closes the menu
        // before tracing.
        GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.SKILLRELEASE, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.TASK, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.LITTLEMAP, GUIType.NONE);
        GameCenter.uIMng.ReleaseGUI(GUIType.MENU);
        if (GameCenter.mainPlayerMng.MainPlayerInfo.Level < _info.TaskNeedLv)
            return;
        if (!GameCenter.curMainPlayer.GoTraceTask(_info) && _info.ContentType == TaskContentType.DO_SOMETHING)
        {
            for (int i = 0; i < _info.ConditionCount; i++)
            {
                if (_info.ProgressConditionList.Count > i &&
                    _info.ProgressConditionList[i] < _info.ConditionRefList[i].number && TraceToAction(_info.ConditionRefList[i]))
                {
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Handles conditions that are met through a window rather than a walk: it opens the matching
    /// window or sub-tab, or shows a message. It returns false on every branch and never touches
    /// taskSinglePath.
    /// </summary>
    public static bool TraceToAction(TaskConditionRef _ref)
    {

        int sceneId = _ref.data;

        switch (_ref.sort)
        {
            case TaskConditionType.FinishStoryMap:
                // In the story scene the player completes the task. Elsewhere message 168 is shown
                // with a callback that calls C2S_AskFlyToScene for that scene.
                if (GameCenter.mainPlayerMng.MainPlayerInfo.SceneID == sceneId)
                {
                    GameCenter.curMainPlayer.GoCompleteTask();
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(168, (objs) =>
                    {
                        GameCenter.flyShoesMng.C2S_AskFlyToScene(_ref.data);
                    });
                }
                break;
            case TaskConditionType.StrenthenEquipment:
            case TaskConditionType.StrenthenNum:
            case TaskConditionType.StrenthenAllNum:
                // Both forging cases check IsOpenFun(Forging, n), with 1 for strengthening and 2
                // for star-up, and show message 163 when it is false.
                if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 1))
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.STRENG, GUIType.NONE);
                }
                else
                    GameCenter.messageMng.AddClientMsg(163);
                break;
            case TaskConditionType.UpStar:
            case TaskConditionType.UpStarNum:
            case TaskConditionType.UpAllStarNum:
                if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 2))
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.STARUP, GUIType.NONE);
                }
                else
                    GameCenter.messageMng.AddClientMsg(163);
                break;
            case TaskConditionType.ArmyEquipment:
            case TaskConditionType.SubmitOneKindItem:
                GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK, GUIType.NONE);
                break;
            case TaskConditionType.FrontSee:
                GameCenter.uIMng.SwitchToUI(GUIType.CAMPMAIN, GUIType.NONE);
                break;
            case TaskConditionType.HeroChanganle:
                GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER, GUIType.NONE);
                break;
            case TaskConditionType.WildBossContention:
                GameCenter.uIMng.SwitchToUI(GUIType.WILDBOSS, GUIType.NONE);
                break;
            case TaskConditionType.SquareContention:
                GameCenter.uIMng.SwitchToUI(GUIType.COUNTRYFIGHTWND, SubGUIType.KINGSQUAREWAR, GUIType.NONE);
                break;
            case TaskConditionType.FightClub:
                GameCenter.uIMng.SwitchToUI(GUIType.BOXINGCLUB, GUIType.NONE);
                break;
            case TaskConditionType.HeroAddLev:
                GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN, GUIType.NONE);
                break;
            case TaskConditionType.DemonSquare:
                GameCenter.uIMng.SwitchToUI(GUIType.BATTLEFIELD, GUIType.NONE);
                break;
            case TaskConditionType.RefineWnd:
                // The trial window opens at the type held by the trial farm manager.
                NewTrialMainWnd.OpenTrialsWndByType(GameCenter.trialFarmMng.TrialsOpenType);
                break;
            case TaskConditionType.FortressStation:
                GameCenter.uIMng.SwitchToUI(GUIType.COUNTRYFIGHTWND, GUIType.NONE);
                break;
            case TaskConditionType.AreaWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.ARENE, GUIType.NONE);
                break;
            case TaskConditionType.GemWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.INLAY, GUIType.NONE);
                break;
            case TaskConditionType.AchieveWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.ACHIEVEMENT, GUIType.NONE);
                break;

        }
        return false;
    }

    /// <summary>
    /// 根据npc id 寻路,如果当前场景下没有此NPC，则自动寻找到此NPC的路径，并返回
    /// path列表有值代表寻路成功，否者失败
    /// 如果寻路成功，则foucsNPC记下当前场景下的此npc,然后在小地图寻路展示面板的时候刷新此npc动画 
    /// </summary>
    /// <param name="_npcID"></param>
    public static bool TraceToNpc(int _npcID)
    {
        // Routes to an NPC type. If one is spawned in the current stage, the route is a single
        // step holding that object. Otherwise the NPC's scene comes from NPCAIRef config, and the
        // route is the teleport chain plus an NPC step by ID that TryGenTarget resolves later.
        taskSinglePath.Clear();
        if (_npcID < 0)
        {
            return false;
        }
        NPC targetNpc = null;
        CurfocusNpc = _npcID;
        var dic = GameCenter.sceneMng.NPCInfoDictionary;
        if (dic != null)
        {
            // Matches by NPC type, not by instance; the first type match that has a spawned object
            // wins.
            foreach (NPCInfo info in dic.Values)
            {
                if (info.Type == _npcID)
                {
                    targetNpc = GameStageUtility.GetNPC(GameCenter.curGameStage, info.ServerInstanceID);
                    if (targetNpc != null)
                        break;
                }
            }
        }
        if (targetNpc != null)
        {
            taskSinglePath.Add(new TaskSinglePath(targetNpc));
            return true;
        }
        else
        {
            NPCAIRef _ref = ConfigMng.Instance.GetNPCAIRefByType(_npcID);
            if (_ref != null)
            {
                // TraceToScene clears the list again and sets CurFocusScene. When the NPC's scene
                // is the current one, or no route exists, it adds no steps, yet the NPC step is
                // still appended and true is returned.
                TraceToScene(_ref.scene);
                taskSinglePath.Add(new TaskSinglePath(ObjectType.NPC, _npcID));
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 根据bossID寻路
    /// </summary>
    /// <param name="_bossID"></param>
    public static void TraceWildBoss(int _bossID)
    {
        // Follows boss ID → wild boss config → monster distribution, whose scene and position
        // become the target. A missing link returns without touching the existing route.
        var wildBossRef = ConfigMng.Instance.GetWildBossByBossIDRef(_bossID);
        if (wildBossRef != null)
        {
            int monsterRefID = wildBossRef.distributionId;
            var monsterDistributionRef = ConfigMng.Instance.GetMonsterDistributionRef(monsterRefID);
            if (monsterDistributionRef != null)
            {
                CurfocusBoss = _bossID;
                TraceToScene(monsterDistributionRef.sceneId, monsterDistributionRef.position);
            }
        }
    }
    /// <summary>
    /// 带目标坐标的寻路
    /// </summary>
    /// <param name="_sceneID"></param>
    /// <param name="_pos"></param>
    public static void TraceToScene(int _sceneID, Vector3 _pos)
    {
        // Like BuildCurFocusTaskPath(int, Vector3, ActionTypeAfterReach), but the final position
        // step has no arrival action and no result is returned. When no route exists the list
        // stays empty.
        taskSinglePath.Clear();
        if (_sceneID < 0)
        {
            return;
        }
        PlayGameStage playGameStage = GameCenter.curGameStage as PlayGameStage;
        if (playGameStage == null)
        {
            return;
        }

        if (_sceneID == playGameStage.SceneID)
        {
            taskSinglePath.Add(new TaskSinglePath(_pos));
        }
        else
        {
            List<int> _flyPoints = new List<int>();
            List<int> _forbidPoints = new List<int>();
            if (GetPathFlyPointList(playGameStage.SceneID, _sceneID, ref _flyPoints, ref _forbidPoints))
            {
                //add task path flyPoint
                foreach (int flyPoint in _flyPoints)
                {
                    taskSinglePath.Add(new TaskSinglePath(ObjectType.FlyPoint, flyPoint));
                }
                taskSinglePath.Add(new TaskSinglePath(_pos));
            }
        }
    }
    /// <summary>
    /// Builds only the teleport chain to a scene, and callers append their own final step. A target
    /// in the same scene gives an empty list and false, as does a missing route.
    /// </summary>
    public static bool TraceToScene(int _sceneID)
    {
        CurFocusScene = _sceneID;
        taskSinglePath.Clear();
        if (_sceneID < 0)
        {
            return false;
        }
        PlayGameStage playGameStage = GameCenter.curGameStage as PlayGameStage;
        if (playGameStage == null)
        {
            return false;
        }

        bool ret = false;
        if (_sceneID == playGameStage.SceneID)
        {
        }
        else
        {
            List<int> _flyPoints = new List<int>();
            List<int> _forbidPoints = new List<int>();
            if (GetPathFlyPointList(playGameStage.SceneID, _sceneID, ref _flyPoints, ref _forbidPoints))
            {
                //add task path flyPoint
                for (int i = 0; i < _flyPoints.Count; i++)
                {
                    taskSinglePath.Add(new TaskSinglePath(ObjectType.FlyPoint, _flyPoints[i]));
                }

                ret = true;
            }
        }
        return ret;
    }

    /// <summary>
    /// 根据传送点寻路
    /// </summary>
    /// <param name="_id"></param>
    public static void TraceToFlyPoint(int _id)
    {
        // Routes to a teleport point. One present in the current stage becomes a single object
        // step. Otherwise its config scene is reached by the teleport chain and the point is
        // appended by ID. An unknown ID or a missing route leaves the list empty.
        taskSinglePath.Clear();
        if (_id < 0)
        {
            return;
        }
        // The cast to ulong happens only after the negative check above.
        InteractiveObject obj = GameCenter.curGameStage.GetObject(ObjectType.FlyPoint, (ulong)_id);
        if (obj != null)
        {
            taskSinglePath.Add(new TaskSinglePath(obj));
            return;
        }
        else
        {
            PlayGameStage playGameStage = GameCenter.curGameStage as PlayGameStage;
            if (playGameStage == null)
            {
                return;
            }
            FlyPointRef flyPtRef = ConfigMng.Instance.GetFlyPointRef(_id);
            if (flyPtRef != null)
            {

                List<int> _flyPoints = new List<int>();
                List<int> _forbidPoints = new List<int>();
                if (GetPathFlyPointList(playGameStage.SceneID, flyPtRef.scene, ref _flyPoints, ref _forbidPoints))
                {
                    //add task path flyPoint
                    foreach (int flyPoint in _flyPoints)
                    {
                        taskSinglePath.Add(new TaskSinglePath(ObjectType.FlyPoint, flyPoint));
                    }
                    taskSinglePath.Add(new TaskSinglePath(ObjectType.FlyPoint, _id));
                }
            }
        }
    }
    /// <summary>
    /// Depth-first search for the teleport point IDs leading from _curScene to _targetScene, where
    /// _forbidPoints gathers the scene IDs already entered so that cycles end. Only targetScene or
    /// recall points whose camp is friendly to the player in this scene type are used. It returns
    /// the first route found, not the shortest.
    /// </summary>
    public static bool GetPathFlyPointList(int _curScene, int _targetScene, ref List<int> _flyPoints, ref List<int> _forbidPoints)
    {
        // The same scene needs no teleport and succeeds with _flyPoints unchanged.
        if (_curScene == _targetScene)
        {
            return true;
        }
        _forbidPoints.Add(_curScene);

        List<FlyPointRef> flyPointList = ConfigMng.Instance.GetFlyPointRefByScene(_curScene);
        SceneRef sceneRef = ConfigMng.Instance.GetSceneRef(_curScene);
        // A scene with no teleport points or no scene config is a dead end.
        if (flyPointList.Count == 0 || sceneRef == null)
        {
            return false;
        }
        foreach (FlyPointRef pointRef in flyPointList)
        {
            if (pointRef.sort == FlyPointSort.targetScene
                || pointRef.sort == FlyPointSort.recall)
            {
                //阵营站下是传送阵停止判定
                if (ConfigMng.Instance.GetRelationType(GameCenter.curMainPlayer.Camp, pointRef.camp, sceneRef.sort) != CampRelationType.FRIEND)
                {
                    continue;
                }
                if (pointRef.targetScene == _targetScene)
                {
                    _flyPoints.Add(pointRef.id);
                    return true;
                }
                else
                {
                    // The forbid list is shared across branches, so a scene tried in a failed
                    // branch is not tried again from another.
                    if (_forbidPoints.Contains(pointRef.targetScene))
                        continue;
                    List<int> _currentFlyPoints = new List<int>();
                    // Example: going from 1 to 3 with point 10 (1→2) and point 20 (2→3), the call
                    // for scene 2 fills [20]. This level then adds 10 ahead of it, giving [10, 20]
                    // with the forbid list [1, 2].
                    if (GetPathFlyPointList(pointRef.targetScene, _targetScene, ref _currentFlyPoints, ref _forbidPoints))
                    {
                        _flyPoints.Add(pointRef.id);
                        foreach (int next in _currentFlyPoints)
                        {
                            _flyPoints.Add(next);
                        }
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
