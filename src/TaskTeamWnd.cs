/*
 * Drives a main-screen side panel with two tabs, a task list and a team list, plus an area that
 * shows either chapter progress or a world boss entry. Awake wires the button listeners and loads
 * three row templates. OnOpen resets the first-open flags and rebuilds every section. While bound,
 * HandEvent ties rebuild handlers to manager events, so the lists follow game state without
 * polling. Task and team rows are pooled: each rebuild hides all rows, then reuses or clones rows
 * by a running index. A collapse/expand animation on startPlayer is guarded by isPlayingAnimation,
 * which OnFinishAnimation clears.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TaskTeamWnd : GUIBase
{
    /// <summary>
    /// Values line up with indexes into toggles: SetCurToggle casts the index of the checked toggle
    /// to this enum, so toggles[0] is the Task tab and toggles[1] the Team tab.
    /// </summary>
    public enum ToggleType
    {
        Task,
        Team,
    }
    /// <summary>
    /// Holds the tab that was current before the latest tab click; SetCurToggle compares against it
    /// to detect a repeated click on the Task tab.
    /// </summary>
    protected ToggleType curToggleType = ToggleType.Task;

    public UIGrid teamParent;
    public UIGrid taskParent;
    public UIGrid adveentureParent;

    #region 组队
    public GameObject teamBtn;
    public GameObject releaseTeamBtn;
    /// <summary>
    /// Shown in place of releaseTeamBtn when the player is not in a team and is level 29 or below
    /// (see RefreshTeam).
    /// </summary>
    public GameObject CantReleaseTeam;

    public GameObject joinTeamBtn;

    /// <summary>
    /// Pool of team rows indexed by teammate position; rows are cloned on demand and only hidden
    /// between refreshes, never removed.
    /// </summary>
    public List<TeamMemberListSingle> teamMemberList = new List<TeamMemberListSingle>();
    #endregion

    #region 任务

    public GameObject taskBtn;
    /// <summary>
    /// Pool of task row objects shared by every task type; RefreshTask(TaskType, int) fills them in
    /// sequence, so each type's rows follow those of the type before it.
    /// </summary>
    public List<GameObject> taskList = new List<GameObject>();

    #region 章节
    public GameObject chapterObj;
    public GameObject chapterBtn;
    public GameObject finishObj;
    public GameObject waitLockObj;
    public UILabel nameLab;
    public UISlider slider;
    public UILabel taskNumLab;
    public UISprite sysIcon;
    /// <summary>
    /// This toggle and checkBossBtn switch between chapterObj and wildBossObj; ForbidCheck disables
    /// both colliders briefly after each switch.
    /// </summary>
    public UIToggle checkChapterBtn;
    public UIToggle checkBossBtn;
    #endregion 

    #region 全民BOSS
    public GameObject wildBossObj;
    public GameObject existObj;
    public GameObject noExistObj;
    public UILabel wildBossName;
    public GameObject displayBossBtn;
    public UISpriteEx bossIcon;
    public GameObject goBtn;
    public GameObject transBtn;
    /// <summary>
    /// Shown instead of transBtn while the teleport cooldown of 20 (measured from
    /// wildBossMng.SynchroTime) is still running.
    /// </summary>
    public GameObject transCD;

    #endregion

    #endregion
    /// <summary>
    /// 组队项
    /// </summary>
    public TeamMemberListSingle teamMemberInstance;
    /// <summary>
    /// Template loaded in Awake; RefreshAdventure clones it once into curSingleUI and reuses that
    /// single instance afterwards.
    /// </summary>
    protected AdventureSingleUI adventureSingleUI;
    protected AdventureSingleUI curSingleUI; 
    #region 奇遇

    public UIScrollView taskScrollView;

    #endregion
 public TaskListSingle taskListSingleInstance;
  /// <summary>
  /// Update reads toggles[0] and toggles[1] directly, so at least two entries must be assigned.
  /// </summary>
  public UIToggle[] toggles;
  /// <summary>
  /// The UIPlayAnimation on this button plays the collapse/expand tween; StartPlayAnimation reads
  /// its tweenTarget's Y rotation (0 or 180) to know the current state.
  /// </summary>
  public UIButton startPlayer;
    protected UIToggle curTogle;
    public TaskTeamWnd()
        : base()
    { }

    void Awake()
    {
        // curVipLevel is cached here and again in RefreshBaseDate; a level of 3 or more shows the
        // teleport button in place of the go button in the boss panel.
        actorInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        curVipLevel = actorInfo.CurVipLevel;
        // Each listener is registered only when its reference is assigned, so prefabs that lack
        // some of these buttons still open.
        if (teamBtn != null)
        {
            UIEventListener.Get(teamBtn.gameObject).onClick = OnClickTeamOpenBtn; 
        }

        if (taskBtn != null)
        {
            UIEventListener.Get(taskBtn.gameObject).onClick = OnClickTaskOpenBtn;
        }

        if (joinTeamBtn != null)
        {
            UIEventListener.Get(joinTeamBtn.gameObject).onClick = OnClickQuickTeamBtn;
        }

        if (chapterBtn != null)
        {
            UIEventListener.Get(chapterBtn).onClick = OnClickChapterBtn;
        }
        if (releaseTeamBtn != null)
        {
            UIEventListener.Get(releaseTeamBtn.gameObject).onClick = ReleaseTeamBtn;
        }


        if (checkChapterBtn != null)
        {
            UIEventListener.Get(checkChapterBtn.gameObject).onClick = OnClickCheckChapter;
        }

        if (checkBossBtn != null)
        {
            UIEventListener.Get(checkBossBtn.gameObject).onClick = OnClickCheckBoss;
        }

        if (displayBossBtn != null)
        {
            UIEventListener.Get(displayBossBtn).onClick = OnClickWildBoss;
        }

        if (goBtn != null)
        {
            UIEventListener.Get(goBtn).onClick = OnClickGo;
        }

        if (transBtn != null)
        {
            UIEventListener.Get(transBtn).onClick = OnClickTrans;
        }


        {
            UnityEngine.Object obj;
            // The loaded object is cast to GameObject and its component read without a check, so
            // each of these three resources must exist at its path. The templates are never shown
            // themselves; rows are cloned from them via CreateNew.
            obj = exResources.GetResource(ResourceType.GUI, "mainUI/TeamInstance");

            teamMemberInstance = (obj as GameObject).GetComponent<TeamMemberListSingle>();
        }

        {
            UnityEngine.Object obj;
            obj = exResources.GetResource(ResourceType.GUI, "mainUI/TaskInstance");
            taskListSingleInstance = (obj as GameObject).GetComponent<TaskListSingle>();
        }

        #region 奇遇
        {
            UnityEngine.Object obj;
            obj = exResources.GetResource(ResourceType.GUI, "mainUI/SearchInstance");
            adventureSingleUI = (obj as GameObject).GetComponent<AdventureSingleUI>();
        }
        #endregion
    }

    #region override functions

    /// <summary>
    /// Both first-open flags are reset, so the chapter panel is selected again on every open.
    /// RefreshChapter runs before RefreshWildBoss, and each call consumes its own flag.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        firstOpenChapter = true;
        firstOpen = true;
        RefreshTask();
        RefreshChapter();
        RefreshWildBoss();
        RefreshPostTask();
        SetStartPlayerAnimation();
        if (taskScrollView != null)
        {
            // Scrolls the task list back to its start after the rows were rebuilt.
            taskScrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Handler for newbieGuideMng.SetTaskTeamToggle: while the current guide step has widgetID 1,
    /// it forces the Task tab on.
    /// </summary>
    protected void SetCurToggleByOther()
    {
        NewGuideRef guilder = GameCenter.newbieGuideMng.CurGuide;
        if (guilder != null && guilder.widgetID == 1 && toggles[0] != null)
        {
            toggles[0].value = true;
        }
    }

    /// <summary>
    /// Raises that same guide event, which reaches SetCurToggleByOther on every subscribed window,
    /// this one included.
    /// </summary>
    protected void SetCurToggleByOtherEvent()
    {
        NewGuideRef guilder = GameCenter.newbieGuideMng.CurGuide;
        if (guilder != null && guilder.widgetID == 1 && GameCenter.newbieGuideMng.SetTaskTeamToggle != null)
        {
            GameCenter.newbieGuideMng.SetTaskTeamToggle();
        }
    }

    /// <summary>
    /// Takes the highest checked index (a later checked toggle overwrites an earlier one); if none
    /// is checked, value stays 0. Example: curToggleType is Task and toggles[0] is on, so value 0
    /// equals the current type, the Task tab was tapped again, and TASK_MAIN opens. Coming from
    /// Team (1), the same tap only switches the tab.
    /// </summary>
    protected void SetCurToggle()
    {
        int value = 0;
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i] != null && toggles[i].value == true)
            {
                value = i;
            }
        }

        if (value == (int)curToggleType && value == 0)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.TASK_MAIN);
        }

        curToggleType = (ToggleType)value;
    }

    protected override void OnClose()
    {
        // RefreshBaseDate reassigns actorInfo from MainPlayerInfo, so clearing it here does not
        // break later VIP updates.
        actorInfo = null;
        base.OnClose();
    }

    /// <summary>
    /// Passing true subscribes every refresh handler, and false removes them. Two handlers share
    /// OnChapterEvent and run in subscription order, the animation before DisplayChapter.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshBaseDate;
            GameCenter.teamMng.onTeammateUpdateEvent += OnTeammateUpdateEvent;
            GameCenter.taskMng.OnTaskListUpdate += RefreshTask;
            GameCenter.chapterMng.OnChapterEvent += SetStartPlayerAnimationAlongGuilde;
            GameCenter.chapterMng.OnChapterEvent += DisplayChapter;
            GameCenter.taskMng.GetStarAndCountEvent += RefreshPostTask;
            GameCenter.taskMng.CampTaskChangeEvent += RefreshCampTask;
            // SetAnimation ignores the TaskInfo it receives, so any new task only triggers the
            // panel animation.
            GameCenter.taskMng.AddNewTask += SetAnimation;
            GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent += SetAnimationAlongTreatrue;
            GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent += RefreshTask;
            GameCenter.newbieGuideMng.SetTaskTeamToggle += SetCurToggleByOther;
            GameCenter.taskMng.CountryFightTaskChangeEvent += RefreshTask;
            GameCenter.campMng.OnGetCountryEvent += UpdataCountryFightTask;
            GameCenter.guildMng.GuildeOperatorEvent += RefreshTask;
            GameCenter.wildBossMng.OnWildBossInfoUpdate += DisplayWildBoss;
            GameCenter.wildBossMng.OnWildBossBlackListEvent += RefreshWildBoss;
            GameCenter.mainPlayerMng.UpdateOpenFun += SysOpenFunction;
            GameCenter.taskMng.OnRefreshTaskWndGird += RefreshGird;
            
        }
        else
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshBaseDate;
            GameCenter.teamMng.onTeammateUpdateEvent -= OnTeammateUpdateEvent;
            GameCenter.taskMng.OnTaskListUpdate -= RefreshTask;
            GameCenter.chapterMng.OnChapterEvent -= SetStartPlayerAnimationAlongGuilde;
            GameCenter.chapterMng.OnChapterEvent -= DisplayChapter;
            GameCenter.taskMng.GetStarAndCountEvent -= RefreshPostTask;
            GameCenter.taskMng.CampTaskChangeEvent -= RefreshCampTask;
            GameCenter.taskMng.AddNewTask -= SetAnimation;
            GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= SetAnimationAlongTreatrue;
            GameCenter.newbieGuideMng.SetTaskTeamToggle -= SetCurToggleByOther;
            GameCenter.taskMng.CountryFightTaskChangeEvent -= RefreshTask;
            GameCenter.campMng.OnGetCountryEvent -= UpdataCountryFightTask;
            GameCenter.guildMng.GuildeOperatorEvent -= RefreshTask;
            GameCenter.wildBossMng.OnWildBossInfoUpdate -= DisplayWildBoss;
            GameCenter.wildBossMng.OnWildBossBlackListEvent -= RefreshWildBoss;
            GameCenter.mainPlayerMng.UpdateOpenFun -= SysOpenFunction;
            GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= RefreshTask;
            GameCenter.taskMng.OnRefreshTaskWndGird -= RefreshGird;
        }
    }
    /// <summary>
    /// Removes most of the handlers again; in C#, removing a delegate that is not subscribed has no
    /// effect, so running this after HandEvent(false) does nothing extra.
    /// </summary>
    void OnDisable()
    {
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshBaseDate;
        GameCenter.teamMng.onTeammateUpdateEvent -= OnTeammateUpdateEvent;
        GameCenter.taskMng.OnTaskListUpdate -= RefreshTask;
        GameCenter.chapterMng.OnChapterEvent -= SetStartPlayerAnimationAlongGuilde;
        GameCenter.taskMng.GetStarAndCountEvent -= RefreshPostTask;
        GameCenter.taskMng.CampTaskChangeEvent -= RefreshCampTask;
        GameCenter.taskMng.AddNewTask -= SetAnimation;
        GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= SetAnimationAlongTreatrue;
        GameCenter.newbieGuideMng.SetTaskTeamToggle -= SetCurToggleByOther;
        GameCenter.taskMng.CountryFightTaskChangeEvent -= RefreshTask;
        GameCenter.campMng.OnGetCountryEvent -= UpdataCountryFightTask;
        GameCenter.guildMng.GuildeOperatorEvent -= RefreshTask;
        GameCenter.wildBossMng.OnWildBossInfoUpdate -= DisplayWildBoss;
        GameCenter.wildBossMng.OnWildBossBlackListEvent -= RefreshWildBoss;
        GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= RefreshTask;
    }

    /// <summary>
    /// Runs when country data arrives and asks taskMng to recompute the current country fight task
    /// info.
    /// </summary>
    protected void UpdataCountryFightTask()
    {
        GameCenter.taskMng.SetCurCountryFightInfo();
    }

    #endregion

    protected void OnClickTaskOpenBtn(GameObject _obj)
    {
        // SetCurToggle runs first so curToggleType reflects the tab just tapped before the list is
        // rebuilt.
        SetCurToggle();
        RefreshTask();
    }

	protected void OnClickTeamOpenBtn(GameObject _obj)
    {
        SetCurToggle();
        RefreshTeam();
    }

    /// <summary>
    /// Attached to each team row in RefreshTeam. It opens TEAMMATEWND only when the current scene
    /// has config and is not a dungeon, arena or sky ladder scene; otherwise it shows client
    /// message 119.
    /// </summary>
    protected void OnClickJoinTeamBtn(GameObject _obj)
    {
        int curSceneid = GameCenter.mainPlayerMng.MainPlayerInfo.SceneID;
        SceneRef Scenedata;
        SceneType sceneType = SceneType.NONE;
        Scenedata = ConfigMng.Instance.GetSceneRef(curSceneid);
        if (Scenedata != null)
        {
            sceneType = Scenedata.sort;
        }

        if (Scenedata != null && sceneType != SceneType.DUNGEONS && sceneType !=SceneType.ARENA && sceneType !=SceneType.SKYLADDER)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.TEAMMATEWND);
        }
        else 
        {
            GameCenter.messageMng.AddClientMsg(119);
        }
    }

    /// <summary>
    /// Unlike the row handler, only dungeon scenes (or scenes without config) are refused here. It
    /// asks the server for nearby teams before switching to QUICKTEAM.
    /// </summary>
    protected void OnClickQuickTeamBtn(GameObject _obj)
    {
        int curSceneid = GameCenter.mainPlayerMng.MainPlayerInfo.SceneID;
        SceneRef Scenedata;
        SceneType sceneType;
        Scenedata = ConfigMng.Instance.GetSceneRef(curSceneid);
        sceneType = Scenedata != null ? Scenedata.sort : SceneType.NONE;
        if (Scenedata != null && sceneType != SceneType.DUNGEONS )
        {
            GameCenter.teamMng.C2S_NearTeam();
            GameCenter.uIMng.SwitchToUI(GUIType.QUICKTEAM); 
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(119);
        }
    }

    protected void ReleaseTeamBtn(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.RELEASETEAM);
    }

    /// <summary>
    /// Stores the tapped row and handles it 0.1 s later. Invoke finds OnClickTaskBtnDelay by its
    /// string name, so renaming that method silently stops task clicks.
    /// </summary>
    protected void OnClickTaskBtn(GameObject _obj)
    {
        taskUI = _obj.GetComponent<TaskListSingle>();
        Invoke("OnClickTaskBtnDelay", 0.1f);
    }

    protected void OnClickChapterBtn(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHAPTER);
    }

    protected void OnClickWildBoss(GameObject _go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.WILDBOSS);
    }

    protected void OnClickGo(GameObject _go)
    {
        // CheckBossID is the boss picked by the last RefreshWildBoss. The go button is then locked
        // for 1 s to block repeated taps.
        GameCenter.curMainPlayer.GoTraceWildBoss(GameCenter.wildBossMng.CheckBossID);
        ForbidContinueClick();
    }

    /// <summary>
    /// Teleport cooldown: a request within 20 of the last SynchroTime is refused with message 464.
    /// Example: SynchroTime 100 and CurTime 115 gives 15, which is refused; at CurTime 120 the
    /// request goes out and SynchroTime becomes 120. Update and RefreshWildBoss use the same 20 to
    /// swap transBtn and transCD.
    /// </summary>
    protected void OnClickTrans(GameObject _go)
    {
        if (GameCenter.mainPlayerMng.CurTime - GameCenter.wildBossMng.SynchroTime < 20)
        {
            GameCenter.messageMng.AddClientMsg(464);
            return;
        }
        GameCenter.wildBossMng.C2S_RequestTransBossID(GameCenter.wildBossMng.CheckBossID);
        GameCenter.wildBossMng.SynchroTime = GameCenter.mainPlayerMng.CurTime;
    }

    private void ForbidContinueClick()
    {
        // Collider is disabled, not the object, so the button stays visible; Delay re-enables it 1
        // s later through a string Invoke.
        BoxCollider colliser = goBtn.GetComponent<BoxCollider>();
        if (colliser != null)
        {
            colliser.enabled = false;
            Invoke("Delay", 1f);
        }
    }
    
    /// <summary>
    /// Stops the player's current action first, then makes the row's task the focused one.
    /// Kill-monster and branch tasks that are Finished are committed directly. Branch tasks still
    /// UnAccept are accepted. Every other case pathfinds to the task's action.
    /// </summary>
    private void OnClickTaskBtnDelay()
    {
        if (taskUI == null)
        {
            Debug.LogError("找不到名为tasklistsingle的组件");
            return;
        }
        GameCenter.curMainPlayer.GoNormal();
        TaskInfo entity = taskUI.MyTaskInfo;
        if (entity == null)
        {
            return;
        }
        GameCenter.taskMng.CurfocusTask = entity;
        if (entity.TaskType != TaskType.KillMonster && entity.TaskType !=TaskType.Branch)
        {
            PathFindUtility.TraceToActionWithoutWndAction(entity);
        }
        else if (entity.TaskType == TaskType.KillMonster)//杀怪任务
        {
            if (entity.TaskState == TaskStateType.Finished)
            {
                GameCenter.taskMng.C2S_ReqCommitTask(entity.ID, entity.Step);
            }
            else
            {
                PathFindUtility.TraceToActionWithoutWndAction(entity);
            }
        }
        else if (entity.TaskType == TaskType.Branch)//支线任务
        {
            if (entity.TaskState == TaskStateType.Finished)
            {
                GameCenter.taskMng.C2S_ReqCommitTask(entity.ID, entity.Step);
            }
            else if (entity.TaskState == TaskStateType.UnAccept)
            {
                GameCenter.taskMng.C2S_ReqAcceptTask(entity.ID, entity.Step);
            }
            else
            {
                PathFindUtility.TraceToActionWithoutWndAction(entity);
            }
        }
    }

    /// <summary>
    /// Invoked by name from ForbidContinueClick to give the go button its collider back.
    /// </summary>
    private void Delay()
    {
        BoxCollider colliser = goBtn.GetComponent<BoxCollider>();
        if (colliser != null)
        {
            colliser.enabled = true;
        }
    }

    /// <summary>
    /// Same 1 s lock as ForbidContinueClick, applied to the teleport button and undone by
    /// TransDelay.
    /// </summary>
    private void ForbidContinueClick2()
    {
        BoxCollider colliser = transBtn.GetComponent<BoxCollider>();
        if (colliser != null)
        {
            colliser.enabled = false;
            Invoke("TransDelay", 1f);
        }
    }

    private void TransDelay()
    {
        BoxCollider colliser = transBtn.GetComponent<BoxCollider>();
        if (colliser != null)
        {
            colliser.enabled = true;
        }
    }

    /// <summary>
    /// The check tabs only swap panel visibility; the panel contents come from RefreshChapter and
    /// RefreshWildBoss.
    /// </summary>
    private void OnClickCheckChapter(GameObject obj)
    {
        chapterObj.SetActive(true);
        wildBossObj.SetActive(false);
        ForbidCheck();
    }

    private void OnClickCheckBoss(GameObject obj)
    {
        chapterObj.SetActive(false);
        wildBossObj.SetActive(true);
        ForbidCheck();
    }

    /// <summary>
    /// Locks both check tabs for 0.5 s so a fast double tap cannot flip the panels twice;
    /// DelayCheck undoes it through a string Invoke.
    /// </summary>
    private void ForbidCheck()
    {
        BoxCollider colliserChapter = checkChapterBtn.GetComponent<BoxCollider>();
        if (colliserChapter != null)
        {
            colliserChapter.enabled = false;
        }

        BoxCollider colliserWild = checkBossBtn.GetComponent<BoxCollider>();
        if (colliserWild != null)
        {
            colliserWild.enabled = false;
        }

        Invoke("DelayCheck", 0.5f);
    }

    private void DelayCheck()
    {
        BoxCollider colliserChapter = checkChapterBtn.GetComponent<BoxCollider>();
        if (colliserChapter != null)
        {
            colliserChapter.enabled = true;
        }

        BoxCollider colliserWild = checkBossBtn.GetComponent<BoxCollider>();
        if (colliserWild != null)
        {
            colliserWild.enabled = true;
        }
    }

    #region 组队
    /// <summary>
    /// Sends OnClick to teamBtn so its components react as they would to a tap, and the team list
    /// is rebuilt through the tab handler. Then it plays the panel animation.
    /// </summary>
    void OnTeammateUpdateEvent()
    {
        teamBtn.SendMessage("OnClick", teamBtn);
        SetAnimation(null);
    }

    /// <summary>
    /// Hides every pooled row first, so rows left over from a larger team stay hidden. In a team,
    /// it fills one row per teammate in dictionary order and hides the join/release buttons.
    /// Outside a team, the join button shows, and releasing is offered only above level 29.
    /// </summary>
    protected void RefreshTeam()
    {
        for (int i = 0; i < teamMemberList.Count; i++)
        {
            if (teamMemberList[i] != null)
            {
                teamMemberList[i].gameObject.SetActive(false);
            }
        }
        if (GameCenter.teamMng.isInTeam)
        {
            if (joinTeamBtn != null)
            {
                joinTeamBtn.SetActive(false);
            }

            if (releaseTeamBtn != null)
            {
                releaseTeamBtn.SetActive(false);
            }

            FDictionary tempDic = GameCenter.teamMng.TeammatesDic;
            int i = 0;
            foreach (TeamMenberInfo tmInfo in tempDic.Values)
            {
                // There is no row yet at index i. Example: with 2 pooled rows and a third
                // teammate, i is 2, and 2 < 3 triggers a clone.
                if (teamMemberList.Count < i + 1)
                {
                    if (teamMemberInstance != null)
                    {
                        teamMemberList.Add(teamMemberInstance.CreateNew(teamParent.transform, i));
                    }

                    if (teamMemberList[i] != null)
                    {
                        teamParent.AddChild(teamMemberList[i].transform);
                        // Removing before adding keeps exactly one join handler per row even if
                        // this block runs again for the same object.
                        UIEventListener.Get(teamMemberList[i].gameObject).onClick -= OnClickJoinTeamBtn;
                        UIEventListener.Get(teamMemberList[i].gameObject).onClick += OnClickJoinTeamBtn;
                    }
                }
                if (teamMemberList[i] !=null)
                {
                    teamMemberList[i].gameObject.SetActive(true);
                    teamMemberList[i].SetInfo(tmInfo);
                }
                i++;
            }
            
        }
        else
        {
            if (joinTeamBtn != null)
            {
                joinTeamBtn.SetActive(true);
            }

            if (releaseTeamBtn != null)
            {
                if (GameCenter.curMainPlayer.Level > 29)
                {
                    releaseTeamBtn.SetActive(true);
                    CantReleaseTeam.SetActive(false);
                }
                else
                {
                   
                    CantReleaseTeam.SetActive(true);
                    releaseTeamBtn.SetActive(false);
                }
            }
        }
        if (teamParent != null)
        {
            teamParent.repositionNow = true;
        }
    }
    #endregion

    #region 任务

    /// <summary>
    /// Matches the OnTaskListUpdate signature; both arguments are ignored and the whole list is
    /// rebuilt.
    /// </summary>
    protected void RefreshTask(TaskDataType dataType, TaskType type)
    {
        RefreshTask();
    }

    /// <summary>
    /// Plays the panel animation only while a search treasure adventure exists and has not ended.
    /// </summary>
    private void SetAnimationAlongTreatrue()
    {
        if (GameCenter.searchTreasureMng.curAdventureInfo != null && !GameCenter.searchTreasureMng.curAdventureInfo.isEnd)
        {
            StartPlayAnimation(false);
        }
    }

    /// <summary>
    /// The animation is skipped in dungeon, arena, battlefield, country war field and sky ladder
    /// scenes; the TaskInfo argument is unused, so callers pass null.
    /// </summary>
    private void SetAnimation(TaskInfo _info)
    {
        SceneType scene = GameCenter.curGameStage.SceneType;
        if (scene != SceneType.DUNGEONS && scene != SceneType.ARENA && scene != SceneType.BATTLEFIELD && scene != SceneType.COUNTRYWARFIELD && scene !=SceneType.SKYLADDER)
        {
            StartPlayAnimation(false);
        }
    }

    /// <summary>
    /// The call order below fixes the on-screen order of task types, and index threads through
    /// every call so rows never overlap.
    /// </summary>
    protected void RefreshTask()
    {
        for (int i = 0; i < taskList.Count; i++)
        {
            if (taskList[i] != null)
            {
                taskList[i].gameObject.SetActive(false);
            }
        }

            bool joinInGuild = GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild;
            int index = 0;
            index = RefreshTask(TaskType.Main, index);      //主线任务
            index = RefreshTask(TaskType.Branch, index);      //支线任务
            index = RefreshTask(TaskType.CampReward, index);      //阵营任务
            index = RefreshTask(TaskType.PostReward, index);      //驿站任务
            index = RefreshTask(TaskType.RunCircle, index);      //跑环任务
            index = RefreshTask(TaskType.KillMonster, index);      //杀怪任务
            index = RefreshTask(TaskType.Grow, index);      //成长任务
            index = RefreshTask(TaskType.Guild, index);      //公会任务
            index = RefreshTask(TaskType.Daily, index);      //每日任务
            index = RefreshTask(TaskType.Offer, index);      //悬赏任务
            // Guild daily tasks appear only when the player is in a guild and the FightWorld
            // function is open.
            if (joinInGuild && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.FightWorld))
            {
                index = RefreshTask(TaskType.GuildeDaily, index);         //公会日常任务
            }
            // taskMng decides which task type the country fight tasks use at the moment.
            index = RefreshTask(GameCenter.taskMng.CurCountryTaskType, index); //国家战任务
            index = RefreshTask(TaskType.Dart, index);      //运镖任务
            index = RefreshTask(TaskType.MoveSand, index);  //搬运沙石任务
            index = RefreshAdventure(index);                //奇遇任务
        // Marks the grid to lay out its children again on its next update, after all rows are
        // placed.
        taskParent.repositionNow = true;
    }

    /// <summary>
    /// Returns the index after the last row it filled. Example: start 3 with two tasks fills rows 3
    /// and 4 and returns 5; an empty dictionary returns 3 unchanged. A row is cloned only when the
    /// pool has none at that index.
    /// </summary>
    protected int RefreshTask(TaskType _type, int _startIndex)
    {
        Dictionary<int, TaskInfo> taskDic = GameCenter.taskMng.GetTaskDic(_type);
        int taskI = _startIndex;

        foreach (TaskInfo tmInfo in taskDic.Values)
        {
            if (taskList.Count < taskI + 1)
            {
                   TaskListSingle newTaskListSingleInstance = taskListSingleInstance.CreateNew(taskParent.transform, taskI);
                   if (newTaskListSingleInstance != null)
                   {
                       taskList.Add(newTaskListSingleInstance.gameObject);
                       taskParent.AddChild(newTaskListSingleInstance.transform);
                   }
                    if (taskList[taskI] != null)
                    {
                        UIEventListener.Get(taskList[taskI].gameObject).onClick -= OnClickTaskBtn;
                        UIEventListener.Get(taskList[taskI].gameObject).onClick += OnClickTaskBtn;
                    }
            }
            if (taskList[taskI] != null)
            {
                taskList[taskI].gameObject.SetActive(true);
                TaskListSingle tls = taskList[taskI].GetComponent<TaskListSingle>();
                if (tls != null)
                {
                    tls.MyTaskInfo = tmInfo;
                    // Any finished task among the rows plays the panel animation, so the player
                    // sees it is ready to hand in.
                    if (tls.MyTaskInfo.TaskState == TaskStateType.Finished)
                    {
                        SetAnimation(null);
                    }
                }
                else
                {
                    Debug.LogError("找不到名为TaskListSingle的预制");
                }
            }
            taskI++;
        }
       
        return taskI;
    }

    #region 章节
    /// <summary>
    /// On a chapter event, a finished chapter forces the chapter panel to the front; RefreshChapter
    /// then keeps that panel because it is active.
    /// </summary>
    private void DisplayChapter()
    {
        if (GameCenter.chapterMng.IsFinish)
        {
            if (wildBossObj != null)
            {
                wildBossObj.SetActive(false);
            }

            if (chapterObj != null)
            {
                chapterObj.SetActive(true);

            }
        }
        RefreshChapter();
    }
    /// <summary>
    /// When every chapter is done (IsEndChapter and HasGetChapterID equal to the chapter table
    /// count), the chapter panel and both check tabs are hidden and the boss panel takes over.
    /// Otherwise the first call after opening selects the chapter tab, and later calls keep
    /// whichever panel is active while syncing the two toggles to it.
    /// </summary>
    protected void RefreshChapter()
    {
        if (GameCenter.chapterMng.IsEndChapter && GameCenter.chapterMng.HasGetChapterID == ConfigMng.Instance.GetChapterRefTableCount())
        {
            chapterObj.SetActive(false);

            if (checkChapterBtn != null)
            {
                checkChapterBtn.gameObject.SetActive(false);
            }

            if (checkBossBtn != null)
            {
                checkBossBtn.gameObject.SetActive(false);
            }

            RefreshWildBoss();
            return;
        }
        else
        { 
            if (finishObj != null)
            {
                // finishObj and waitLockObj are opposites: exactly one shows, based on IsFinish.
                finishObj.SetActive(GameCenter.chapterMng.IsFinish);
            }

            if (waitLockObj != null)
            {
                waitLockObj.SetActive(!GameCenter.chapterMng.IsFinish);
            }

            if (firstOpenChapter)
            {
                if (chapterObj != null)
                {
                    chapterObj.SetActive(true);
                }
                if (wildBossObj != null)
                {
                    wildBossObj.SetActive(false);
                }

                checkChapterBtn.value = true;
                checkBossBtn.Set(false);

                firstOpenChapter = false;
            }
            else
            {
                if (chapterObj.gameObject.activeSelf == true)
                {
                    chapterObj.SetActive(true);
                    wildBossObj.SetActive(false);

                    checkChapterBtn.value = true;
                    checkBossBtn.Set(false);
                }
                else
                {
                    chapterObj.SetActive(false);
                    wildBossObj.SetActive(true);

                    checkBossBtn.value = true;
                    checkChapterBtn.Set(false);
                }
            }
        }

        if (nameLab != null)
        {
            nameLab.text = GameCenter.chapterMng.SysName;
        }

        // Progress is capped at need. Example: need 5 and cur 7 shows "5/5" with the slider at
        // 1.0, while cur 2 shows "2/5" and 0.4.
        int need = GameCenter.chapterMng.NeedTaskNum;
        int cur = GameCenter.chapterMng.CurTaskNum;
        if (taskNumLab != null)
        {
            taskNumLab.text = ((cur > need) ? need : cur) + "/" + need;
        }

        if (slider != null)
        {
            slider.value = (float)((cur > need) ? need : cur) / (float)need;
        }

        if (sysIcon != null)
        {
            sysIcon.spriteName = GameCenter.chapterMng.Icon;
        }
    }

    #endregion

    #region 全民BOSS

    /// <summary>
    /// Only VIP level changes act here, because VIP level decides between the go and teleport
    /// buttons.
    /// </summary>
    private void RefreshBaseDate(ActorBaseTag tag, int value, bool _fromAbility)
    {
        actorInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        switch (tag)
        {
            case ActorBaseTag.VipLevel:
                curVipLevel = actorInfo.CurVipLevel;
                RefreshWildBoss();
                break;
        }
    }

    /// <summary>
    /// When a newly opened function maps through its sysId to Boss, the boss panel is refreshed so
    /// it can appear.
    /// </summary>
    protected void SysOpenFunction(int ID)
    {
        SysOpenRef entity = ConfigMng.Instance.GetSysOpenRef(ID);
        FunctionType sysID = (FunctionType)entity.sysId;
        switch (sysID)
        {
            case FunctionType.Boss:
                RefreshWildBoss();
                break;
        }
    }

    /// <summary>
    /// New boss info brings the boss panel forward; RefreshWildBoss then keeps it, because after
    /// the first open it keeps the active panel.
    /// </summary>
    private void DisplayWildBoss()
    {
        if (wildBossObj != null)
        {
            wildBossObj.SetActive(true);
        }
        if (chapterObj != null)
        {
            chapterObj.SetActive(false);
        }
        RefreshWildBoss();
    }

    void Update()
    {
        // Keeps one tab checked at all times by falling back to the Task tab.
        if (!toggles[0].value && !toggles[1].value)
        {
            toggles[0].value = true;
        }
        // Once every 1200 frames, this re-applies the same go/teleport/cooldown rule as
        // RefreshWildBoss; between checks the buttons keep their last state.
        if (Time.frameCount % 1200 == 0)
        {
            if (curVipLevel >= 3)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }
                if (GameCenter.mainPlayerMng.CurTime - GameCenter.wildBossMng.SynchroTime < 20)
                {
                    if (transBtn != null)
                    {
                        transBtn.SetActive(false);
                    }
                    if (transCD != null)
                    {
                        transCD.SetActive(true);
                    }
                }
                else
                {
                    if (transBtn != null)
                    {
                        transBtn.SetActive(true);
                    }
                    if (transCD != null)
                    {
                        transCD.SetActive(false);
                    }
                }
            }
            else
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(true);
                }
                if (transBtn != null)
                {
                    transBtn.SetActive(false);
                }
                if (transCD != null)
                {
                    transCD.SetActive(false);
                }
            }
        } 
    }

    /// <summary>
    /// Three states. When the Boss function is closed, the boss panel and tabs hide and the chapter
    /// panel shows. When it is open and all chapters are done, only the boss panel shows. Otherwise
    /// both tabs show, with the same first-open and keep-active rule as RefreshChapter.
    /// </summary>
    protected void RefreshWildBoss()
    {
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Boss))
        {
            if (GameCenter.chapterMng.IsEndChapter && GameCenter.chapterMng.HasGetChapterID == ConfigMng.Instance.GetChapterRefTableCount())
            {
                if (wildBossObj != null)
                {
                    wildBossObj.SetActive(true);
                }

                if (checkChapterBtn != null)
                {
                    checkChapterBtn.gameObject.SetActive(false);
                }

                if (checkBossBtn != null)
                {
                    checkBossBtn.gameObject.SetActive(false);
                }

                if (chapterObj != null)
                {
                    chapterObj.SetActive(false);
                }
            }
            else
            {
                if (checkChapterBtn != null)
                {
                    checkChapterBtn.gameObject.SetActive(true);
                }

                if (checkBossBtn != null)
                {
                    checkBossBtn.gameObject.SetActive(true);
                }

                if (firstOpen)
                {
                    if (chapterObj != null)
                    {
                        chapterObj.SetActive(true);
                    }
                    if (wildBossObj != null)
                    {
                        wildBossObj.SetActive(false);
                    }

                    checkChapterBtn.value = true;
                    checkBossBtn.Set(false);

                    firstOpen = false;
                }
                else
                {
                    if (chapterObj.gameObject.activeSelf == true)
                    {
                        chapterObj.SetActive(true);
                        wildBossObj.SetActive(false);

                        checkChapterBtn.value = true;
                        checkBossBtn.Set(false);
                    }
                    else
                    {
                        chapterObj.SetActive(false);
                        wildBossObj.SetActive(true);

                        checkBossBtn.value = true;
                        checkChapterBtn.Set(false);
                    }
                }
            }

            // The chosen boss is stored in CheckBossID, which OnClickGo and OnClickTrans send on;
            // an id of 0 shows the "no boss" state instead.
            int bossId = GameCenter.wildBossMng.ShowCheckBossID();
            GameCenter.wildBossMng.CheckBossID = bossId;
            if (bossId == 0)
            {
                if (existObj != null)
                {
                    existObj.SetActive(false);
                }
                if (noExistObj != null)
                {
                    noExistObj.SetActive(true);
                }
            }
            else
            {
                if (existObj != null)
                {
                    existObj.SetActive(true);
                }
                if (noExistObj != null)
                {
                    noExistObj.SetActive(false);
                }

                if (wildBossName != null)
                {
                    BossWildRef entity = ConfigMng.Instance.GetWildBossByBossIDRef(bossId);
                    if (entity != null)
                    {
                        wildBossName.text = entity.name;
                    }
                }

                // The icon comes from the monster config under the same id as the boss config, so
                // a boss id is expected to exist in both tables.
                MonsterRef entity1 = ConfigMng.Instance.GetMonsterRef(bossId);
                if (entity1 != null && bossIcon != null)
                {
                    bossIcon.spriteName = entity1.res;
                }

                // Players at VIP level 3 or more get teleport in place of walking; transCD shows
                // while less than 20 has passed since SynchroTime.
                if (curVipLevel >= 3)
                {
                    if (goBtn != null)
                    {
                        goBtn.SetActive(false);
                    }
                    if (GameCenter.mainPlayerMng.CurTime - GameCenter.wildBossMng.SynchroTime < 20)
                    {
                        if (transBtn != null)
                        {
                            transBtn.SetActive(false);
                        }
                        if (transCD != null)
                        {
                            transCD.SetActive(true);
                        }
                    }
                    else
                    {
                        if (transBtn != null)
                        {
                            transBtn.SetActive(true);
                        }
                        if (transCD != null)
                        {
                            transCD.SetActive(false);
                        }
                    }
                }
                else
                {
                    if (goBtn != null)
                    {
                        goBtn.SetActive(true);
                    }
                    if (transBtn != null)
                    {
                        transBtn.SetActive(false);
                    }
                    if (transCD != null)
                    {
                        transCD.SetActive(false);
                    }
                }
            }
        }
        else       //关闭boss面板
        {
            if (wildBossObj != null)
            {
                wildBossObj.SetActive(false);
            }

            if (checkChapterBtn != null)
            {
                checkChapterBtn.gameObject.SetActive(false);
            }

            if (checkBossBtn != null)
            {
                checkBossBtn.gameObject.SetActive(false);
            }

            if (chapterObj != null)
            {
                chapterObj.SetActive(true);
            }
        }
    }
    #endregion

    protected void ChapterGuilder()
    {
    }
    #endregion
    #region 奇遇任务
    /// <summary>
    /// A single adventure entry is cloned once, re-added to the grid on each refresh, and shown
    /// only while curAdventureInfo is set. The start index is returned unchanged, so the entry
    /// takes no slot in taskList.
    /// </summary>
    protected int RefreshAdventure(int _startIndex)
    {
        int adventureIndex = _startIndex;

        if (curSingleUI == null)
        {
            curSingleUI = adventureSingleUI.CreateNew(taskParent.transform, adventureIndex);
        }

        if (curSingleUI != null)
        {
            curSingleUI.gameObject.SetActive(GameCenter.searchTreasureMng.curAdventureInfo != null);
            taskParent.AddChild(curSingleUI.transform);
        }

        return adventureIndex;
    }

    #endregion

    #region 驿站进度

    private void RefreshPostTask()
    {
    }
	#endregion

    #region 阵营任务

    /// <summary>
    /// A camp task change rebuilds the whole task list.
    /// </summary>
    private void RefreshCampTask()
    {
        RefreshTask();
    }

    #endregion

    #region 任务类型详细解释界面
    /// <summary>
    /// Unlike repositionNow, Reposition lays out the grid immediately.
    /// </summary>
    private void RefreshGird()
    {
        if(taskParent != null)
        {
            taskParent.Reposition();
        }
    }
    #endregion 
    /// <summary>
    /// In dungeon, arena, battlefield, country war field and sky ladder scenes, the panel is played
    /// from its 0-rotation state and the button's collider is disabled so players cannot toggle it
    /// there; other scenes re-enable the collider.
    /// </summary>
    protected void SetStartPlayerAnimation()
    {
        SceneType sceneType = GameCenter.curGameStage.SceneType;
        BoxCollider playerBox = startPlayer.GetComponent<BoxCollider>();
        if (sceneType == SceneType.DUNGEONS || sceneType == SceneType.ARENA || sceneType == SceneType.BATTLEFIELD || sceneType == SceneType.COUNTRYWARFIELD || sceneType == SceneType.SKYLADDER)
        {
           
            StartPlayAnimation(true);
            if (playerBox != null)
            {
                playerBox.enabled = false;
            }
         
        }
        else
        {
            if (playerBox != null)
            {
                playerBox.enabled = true;
            }
        }
    }

    protected void SetStartPlayerAnimationAlongGuilde()
    {
        StartPlayAnimation(false);
    }

    /// <summary>
    /// Flooring the Y rotation selects the direction. false plays only from 180 (new content such
    /// as an adventure), true only from 0 (scene switch). Example: 179.99 floors to 179 and nothing
    /// plays. isPlayingAnimation blocks a second play until OnFinishAnimation.
    /// </summary>
    private void StartPlayAnimation(bool _isToggle = false)
    { 
        UIPlayAnimation tween = startPlayer.GetComponent<UIPlayAnimation>();
        if (tween != null)
        {
            if (_isToggle == false)//为奇遇任务出现点
            {
                if (Mathf.FloorToInt(startPlayer.tweenTarget.transform.localRotation.eulerAngles.y) == 180 && isPlayingAnimation == false)
               {
                  isPlayingAnimation = true;

                  tween.Play(true);
               }
            }
            else //当切换toggle的时候
            {
                if (Mathf.FloorToInt(startPlayer.tweenTarget.transform.localRotation.eulerAngles.y) == 0 && isPlayingAnimation == false)
                {
                    isPlayingAnimation = true;

                    tween.Play(true);
                }
            }
        }
    }
    /// <summary>
    /// Set when a play starts and cleared only in OnFinishAnimation, so that callback must run for
    /// any later play to start.
    /// </summary>
    protected bool isPlayingAnimation = false;

    protected TaskListSingle taskUI;

    protected ItemUI itemUI;
    protected MainPlayerInfo actorInfo;
    protected int curVipLevel = 1;

    /// <summary>
    /// Consumed by RefreshChapter, while firstOpen is consumed by RefreshWildBoss. OnOpen resets
    /// both so each method selects the chapter tab once per open.
    /// </summary>
    protected bool firstOpenChapter = true;
    protected bool firstOpen = true;

    /// <summary>
    /// Clears isPlayingAnimation so the next StartPlayAnimation call can play again.
    /// </summary>
    public void OnFinishAnimation()
    {
        isPlayingAnimation = false;

        ChapterGuilder();
    }
    }
