/*
 * Drives an NPC dialog window that switches views according to sortState: the NPC greeting with
 * function buttons, lists of story or daily tasks, a task's dialog lines, and its rewards with
 * accept, confirm or finish buttons. Show renders the current view. Assigning SortState re-renders
 * it, while code that must pass a task writes sortState directly and calls Show(task). While
 * enabled, the window listens to task-manager and guide events, whose handlers move it between
 * views or close it. Choosing a task plays its '|'-separated dialog; the rewards view then binds
 * the task to the next button and starts a ten-second countdown that confirms it automatically.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NpcWnd : SubWnd
{
    public GameObject uiFx;
    /// <summary>
    /// Icon atlas loaded in Awake and assigned to npcTip by NPCSprite.
    /// </summary>
    private UIAtlas iCon;
    public GameObject gameFuction;
    public UILabel npcName;
    public UISprite npcTip;
    public GameObject gameTask;
    public UILabel npcText;
    public int delayFrame = 0;
    public GameObject taskNext;
    public GameObject returnBtn;
    public GameObject reciveLab;
    public GameObject sureLab;
    public GameObject finishLab;
    public GameObject finishObj;
    public UILabel goalLab;
    public UILabel timeLeftLab;
    public GameObject gameTaskReward;
    public GameObject taskReward;
    public UILabel coinRewardLab;
    public UILabel expRewardLab;
    /// <summary>
    /// Function buttons and their labels, filled by ShowFirst from the NPC's function codes; codes
    /// beyond the array length get no button.
    /// </summary>
    public GameObject[] func = new GameObject[2];
    public UILabel[] func_lab = new UILabel[2];
    /// <summary>
    /// Task slots filled by TaskShow; at most this many tasks are listed.
    /// </summary>
    public NPCTaskItemUI[] tasks = new NPCTaskItemUI[3];
    protected NPCInfo curTarget = null;
    /// <summary>
    /// Code appended by ShowFirst when the NPC has story tasks; 0 is the code OnClickFunctionGame
    /// maps to the story task list.
    /// </summary>
    private int taskTip = 0; 
    /// <summary>
    /// Set by TaskShow when the NPC has exactly one matching task and no functions, so
    /// OnReturnNormal closes the window instead of returning to a list.
    /// </summary>
    protected bool isOnlyOneTask = false;
    protected bool isOnTaskCountDown = false;
    public float gameFuctionSizeX = 100f;
    public float gameTaskSizeY = 134f;
    /// <summary>
    /// Index of the dialog segment being shown, and the number of segments in the last text given
    /// to NPCText.
    /// </summary>
    private int taskTalkNext = 0;
    private int taskTalkTotal = 0;
    /// <summary>
    /// Reward item views keyed by reward index, created on first use and reused by later tasks.
    /// </summary>
    Dictionary<int, ItemUI> allitems = new Dictionary<int, ItemUI>();
    private SortStateType sortState = SortStateType.CONVENTIONAL;
    protected int taskCountDownTime = 10;
    /// <summary>
    /// Seconds left before the rewards view confirms its task by itself; reset to 10 whenever the
    /// countdown starts or stops.
    /// </summary>
    protected float curTaskCountDownTime = 10.0f;

    /// <summary>
    /// 当前的NPC拥有的功能状态
    /// </summary>
    public NPCInfo CurTarget
    {
        get
        {
            return curTarget;
        }
        set
        {
            if(value != null)
            {
                curTarget = value;
            }
        }
    }

    public SortStateType SortState
    {
        get
        {
            return sortState;
        }
        set
        {
            sortState = value;
            // Re-renders with no task, so views that need a task are entered by writing sortState
            // and calling Show(task) instead.
            if(CurTarget != null)
            {
                Show();
            }
        }
    }

    void Awake()
    {
        // Loaded once, so NPCSprite can switch npcTip to this atlas.
        iCon = (UIAtlas)Resources.Load("NGUI/Atlas/Icon1/Icon1", typeof(UIAtlas));
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Only unbinding is handled here; subscribing happens in OnEnable.
        if (!_bind)
        {
            GameCenter.taskMng.AddNewTask -= new Action<TaskInfo>(CommitTask);
            GameCenter.taskMng.CommitForNewTask -= new Action<TaskInfo>(CommitTask);
            GameCenter.taskMng.OnTaskListUpdate -= new Action<TaskDataType, TaskType>(OnTaskListUpdate);
            GameCenter.taskMng.updateSingleTask -= new Action<TaskInfo>(UpdateSingleTask);
            GameCenter.newbieGuideMng.DoGuide -= new Action<int>(CloseCountDown);
        }
    }

    void OnEnable()
    {
        // Removing before adding keeps each handler subscribed once however often OnEnable runs.
        // Removal works with fresh delegate objects because delegates compare equal by target and
        // method.
        GameCenter.taskMng.AddNewTask -= new Action<TaskInfo>(CommitTask);
        GameCenter.taskMng.CommitForNewTask -= new Action<TaskInfo>(CommitTask);
        GameCenter.taskMng.OnTaskListUpdate -= new Action<TaskDataType, TaskType>(OnTaskListUpdate);
        GameCenter.taskMng.updateSingleTask -= new Action<TaskInfo>(UpdateSingleTask);
        GameCenter.taskMng.AddNewTask += new Action<TaskInfo>(CommitTask);
        GameCenter.taskMng.CommitForNewTask += new Action<TaskInfo>(CommitTask);
        GameCenter.taskMng.OnTaskListUpdate += new Action<TaskDataType, TaskType>(OnTaskListUpdate);
        GameCenter.taskMng.updateSingleTask += new Action<TaskInfo>(UpdateSingleTask);
        GameCenter.newbieGuideMng.DoGuide += new Action<int>(CloseCountDown);
        // Clearing the stored task means the next button does nothing until TaskRewardsShow binds
        // a new one.
        UIEventListener.Get(taskNext).onClick = null;
        UIEventListener.Get(taskNext).parameter = null;
        // The default CONVENTIONAL view reads CurTarget, so the target must be set before the
        // window is enabled.
        Show();
        GameCenter.taskMng.IsOpenDialog = true;
    }

    void Update()
    {
        if (isOnTaskCountDown)
        {
            curTaskCountDownTime -= Time.deltaTime;
            // The label update and the expiry check run only on every tenth frame, so the
            // automatic confirm can come up to nine frames after the time falls to one second.
            if (Time.frameCount % 10 == 0)
            {
                // Starting from 10, the label stays hidden while more than 6 seconds remain and
                // then shows the floored value, so 4.7 shows 4. At one second or less, the bound
                // task is confirmed as if the next button had been clicked.
                if (curTaskCountDownTime > 1.0f)
                {
                    if (curTaskCountDownTime > 6.0f)
                    {
                        timeLeftLab.gameObject.SetActive(false);
                    }
                    else
                    {
                        timeLeftLab.gameObject.SetActive(true);
                        timeLeftLab.text = "[b]" + Math.Floor(curTaskCountDownTime);
                    }


                }
                else
                {
                    OnClickTaskCallC2S(null);
                    timeLeftLab.gameObject.SetActive(false);
                    isOnTaskCountDown = false;
                    curTaskCountDownTime = 10.0f;
                }
            }
        }
    }

    void Start()
    {
    }
    void OnDisable()
    {
        GameCenter.taskMng.IsOpenDialog = false;
        GameCenter.taskMng.AddNewTask -= new Action<TaskInfo>(CommitTask);
        GameCenter.taskMng.CommitForNewTask -= new Action<TaskInfo>(CommitTask);
        GameCenter.taskMng.OnTaskListUpdate -= new Action<TaskDataType, TaskType>(OnTaskListUpdate);
        GameCenter.taskMng.updateSingleTask -= new Action<TaskInfo>(UpdateSingleTask);
        GameCenter.newbieGuideMng.DoGuide -= new Action<int>(CloseCountDown);
        UIEventListener.Get(taskNext).onClick = null;
        UIEventListener.Get(taskNext).parameter = null;
        // The fields are written directly, so no re-render happens and the null is not ignored the
        // way CurTarget's setter ignores it.
        sortState = SortStateType.CONVENTIONAL;
        curTarget = null;
        isOnlyOneTask = false;

    }

    void OnClickTaskCallC2S(GameObject games)
    {
        // Invoke calls ConfirmTask by name after 0.1 seconds, so renaming that method breaks this
        // call without a compile error.
        StopAllCoroutines();
        Invoke("ConfirmTask", 0.1f);
    }

    void ConfirmTask()
    {
        // The task comes from the parameter TaskRewardsShow put on the next button; once that has
        // been cleared, nothing is sent.
        TaskInfo curTask = UIEventListener.Get(taskNext).parameter as TaskInfo;
        if (curTask == null)
        {            
            return;
        }

        // Accepting a non-daily task closes the window, while accepting a daily task leaves it
        // open. Committing a finished task keeps the window open for the CommitForNewTask event,
        // and any other state just closes it.
        if (curTask.TaskState == TaskStateType.UnTake)
        {           
            GameCenter.taskMng.C2S_ReqAcceptTask(curTask.ID, curTask.Step);
            if (curTask.TaskType != TaskType.Daily)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);             
            }            
        }
        else if (curTask.TaskState == TaskStateType.Finished)
        {
            GameCenter.taskMng.C2S_ReqCommitTask(curTask.ID, curTask.Step);
        }
        else
        {
            GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
        }
    }
    void UpdateSingleTask(TaskInfo task)
    {
        // A daily task that is in progress switches the window to the daily list.
        if (task.TaskType == TaskType.Daily)
        {
            if (task.TaskState == TaskStateType.Process)
            {
                SortState = SortStateType.DAILYTASKS;
            }
            
        }
        // These story-like types match the STORYTASKS filter in TaskShow. Once such a task has
        // ended, the window returns to the greeting if the NPC still has tasks and closes
        // otherwise; an unfinished task has its dialog replayed.
        if (task.TaskType == TaskType.Main || task.TaskType == TaskType.Branch || task.TaskType == TaskType.CampReward
            || task.TaskType == TaskType.Dart || task.TaskType == TaskType.MoveSand || task.TaskType == TaskType.RunCircle || task.TaskType == TaskType.CountryDaily || task.TaskType == TaskType.CountryDailyProtect)
        {
           
            if (GameCenter.taskMng.IsTaskEnded(task.ID,task.TaskType))
            {              
                List<TaskInfo> list = GameCenter.taskMng.GetNPCTaskList(CurTarget.Type);
                if (list.Count != 0)
                {
                    SortState = SortStateType.CONVENTIONAL;
                }
                else
                {                    
                    GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
                }
            }
            else
            {                
                ViewTaskDescription(task);
            }
        }
    }
    void OnClickBtnRetrun(GameObject games)
    {
        SortState = SortStateType.DAILYTASKS;
    }

    void OnReturnNormal(GameObject games)
    {
        // After the single-task shortcut there is no list to go back to, so the window closes;
        // otherwise it returns to the greeting and restarts the typewriter.
        if (!isOnlyOneTask)
        {
            SortState = SortStateType.CONVENTIONAL;
            TypewriterEffect curText = npcText.GetComponent<TypewriterEffect>();
            curText.ResetToBeginning();
        }
        else
        {
            GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
        }
    }
    void OnClickTaskItem(GameObject games)
    {        
        // TaskShow stored the task on the item's listener. The field is written rather than
        // SortState so that the description view receives the task.
        TaskInfo task = UIEventListener.Get(games).parameter as TaskInfo;
        sortState = SortStateType.TASKDESCRIPTION;
        Show(task);
    }

    void OnClickFunctionGame(GameObject games)
    {
        // The parameter is the function code boxed by ShowFirst, so it must be an int. Codes 0 and
        // 23 switch views in place, code 11 needs a guild name, others open a window, and codes
        // with an empty case or no case do nothing.
        int value = (int)games.GetComponent<UIEventListener>().parameter;

        switch (value)
        {
            case 0:
                SortState = SortStateType.STORYTASKS;
                break;
            case 1:
                GameCenter.uIMng.SwitchToUI(GUIType.STORE, GUIType.NONE);
                break;
            case 2:
                GameCenter.uIMng.SwitchToUI(GUIType.STRENGTHEN, GUIType.NONE);
                break;
            case 3:
                break;
            case 4:
                GameCenter.uIMng.SwitchToUI(GUIType.SKILL, GUIType.NONE);
                break;
            case 5:
                GameCenter.uIMng.SwitchToUI(GUIType.AUCTION, GUIType.NONE);
                break;
            case 6:
                GameCenter.uIMng.SwitchToUI(GUIType.ARENE, GUIType.NONE);
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                break;
            case 11:
                if (GameCenter.mainPlayerMng.MainPlayerInfo.GuildName == string.Empty)
                {
                    GameCenter.messageMng.AddClientMsg("没有公会!",true);
                    return;
                }
                GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, GUIType.NONE);
                break;
            case 12:
                break;
            case 13:
                GameCenter.uIMng.SwitchToUI(GUIType.PREVIEW_MAIN, GUIType.NONE);
                break;
            case 14:  //成长目标
                GameCenter.uIMng.SwitchToUI(GUIType.GROWUP, GUIType.NONE);
                break;
            case 15:
                break;
            case 16:
                break;
            case 17:

                break;
            case 18:
                break;
            case 19:
                break;
            case 20:
                break;
            case 21:
                break;

            case 23:
                SortState = SortStateType.DAILYTASKS;
                break;
            case 25:
                break;
            case 27:
                GameCenter.uIMng.SwitchToUI(GUIType.GUILDCREATE, GUIType.NONE);
                break;
            case 28:
                GameCenter.uIMng.SwitchToUI(GUIType.GUILDLIST, GUIType.NONE);
                break;
            case 29:
                break;
            case 30: 
                GameCenter.uIMng.GenGUI(GUIType.DART, true); 
                break;
            case 31:
                GameCenter.uIMng.GenGUI(GUIType.DARTSELF, true);
                break;
            case 32:
                GameCenter.uIMng.GenGUI(GUIType.MOVESAND, true);
                break;
            case 33:
                GameCenter.uIMng.SwitchToUI(GUIType.PRIVATEBOSS, GUIType.NONE);
                break;
            case 34:
                GameCenter.uIMng.SwitchToUI(GUIType.COUNTRYENTOURAGEWND, GUIType.NONE);
                break;
            case 40:
                GameCenter.commonRewardMng.C2S_AskInTestReward();
                break;
            case 41:
                GameCenter.uIMng.GenGUI(GUIType.NPCSTORE,true);
                break;
        }
    }


    void OnClickTaskTalkNext(TaskInfo task)
    {
        // ViewTaskDescription resets the index to 0 before calling this, so a dialog without '|'
        // has one segment and the first call already reaches the rewards view.
        taskTalkNext++;
        
        if (taskTalkNext >= taskTalkTotal)
        {
            sortState = SortStateType.TASKREWARDS;
            Show(task);         
        }
        else
        {          
            // While segments remain, the same dialog text is set again so that NPCText picks the
            // segment at the new index; a task in progress gets no new text here.
            if (task.TaskState == TaskStateType.UnTake)
            {
                NPCText = task.TakeFromNPCDialogText;               
            }
            else if (task.TaskState == TaskStateType.Finished)
            {
                NPCText = task.CommitToNPCDialogText;
            }
        }
    }

    void CommitTask(TaskInfo task)
    {
        // Clears the bound task so the next button cannot send it again.
        UIEventListener.Get(taskNext).onClick = null;
        UIEventListener.Get(taskNext).parameter = null;

        // A task taken from or committed to another NPC closes the window; CurTarget must be set
        // for this check.
        if (task.TaskState == TaskStateType.UnTake)
        {
            if (task.TakeFromNPCID != CurTarget.Type)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
                return;
            }
        }
        else if (task.TaskState == TaskStateType.Finished)
        {
            if (task.CommitNPCID != CurTarget.Type)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
                return;
            }
        }
        if (task != null)
        {
            // Daily tasks and most other types close the window. Main and Branch return to the
            // story list, Offer sets a view that Show leaves unchanged, and Guild keeps the
            // current view.
            if (task.TaskType == TaskType.Daily)
            {

                GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
            }
            else
            {
                switch (task.TaskType)
                {
                    case TaskType.Offer:
                        SortState = SortStateType.FORTHETASK;
                        break;
                    case TaskType.Guild:
                        break;
                    case TaskType.Branch:
                        SortState = SortStateType.STORYTASKS;
                        break;
                    case TaskType.Main:
                        SortState = SortStateType.STORYTASKS;
                        break;
                    case TaskType.Grow:
                        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
                        break;
                    case TaskType.MoveSand:
                        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
                        break;
                    case TaskType.RunCircle:
                        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
                        break;
                    default:
                        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
                        break;
                }

            }
        }
        else
        {
            GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
        }
    }
    protected string NPCSprite
    {
        get
        {
            return npcTip.spriteName;
        }
        set
        {
            // An empty name keeps the current sprite.
            if (value != string.Empty)
            {
                npcTip.atlas = iCon;
                npcTip.spriteName = value;
                npcTip.MakePixelPerfect();
                // Dividing by 0.9 and then by 0.8 scales the transform by about 1.39 after
                // pixel-perfect sizing, so a scale of 1 becomes about 1.39.
                float x = npcTip.transform.localScale.x / 0.9f / 0.8f;
                float y = npcTip.transform.localScale.y / 0.9f / 0.8f;
                npcTip.transform.localScale = new Vector3(x, y, npcTip.transform.localScale.z);
            }
        }
    }
    protected string NPCText
    {
        set
        {
            if (npcText != null)
            {
                if (!npcText.gameObject.activeSelf)
                {
                    npcText.gameObject.SetActive(true);
                }
            }

            // The text is split on '|' and only the segment at taskTalkNext is shown, in bold;
            // with 'A|B' and index 1 the label shows B. An index at or past the end leaves the
            // label unchanged, but the segment count is still updated.
            string[] talks = value.Split('|');
            taskTalkTotal = talks.Length;
            if (taskTalkTotal > taskTalkNext && npcText != null)
            {
                npcText.text = "[b]" + talks[taskTalkNext];
            }
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    void OnTaskListUpdate(TaskDataType dataType,TaskType type)
    {
   
        // A changed task list makes the task bound to the next button stale, and a change to the
        // daily list reopens the daily view.
        UIEventListener.Get(taskNext).onClick = null;
        UIEventListener.Get(taskNext).parameter = null;
        if (type == TaskType.Daily)
        {
            SortState = SortStateType.DAILYTASKS;
        }        
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    private void Close()
    {
        npcText.gameObject.SetActive(false);
        taskNext.SetActive(false);
    }

    private void Show(TaskInfo task = null)
    {
        // Each case sets which panels are visible before filling the view; FORTHETASK changes
        // nothing.
        switch (sortState)
        {
            case SortStateType.CONVENTIONAL:
                gameFuction.SetActive(true);
                gameTask.SetActive(true);
                gameTaskReward.SetActive(false);
                returnBtn.SetActive(false);
                taskNext.SetActive(false);
                ShowFirst();
                break;
            case SortStateType.STORYTASKS:
                gameFuction.SetActive(true);
                gameTask.SetActive(true);
                gameTaskReward.SetActive(false);
                npcText.gameObject.SetActive(true);
                taskNext.SetActive(false);
                returnBtn.SetActive(false);
                TaskShow(sortState);
                break;
            case SortStateType.DAILYTASKS:
                gameFuction.SetActive(false);
                gameTask.SetActive(true);
                gameTaskReward.SetActive(false);
                npcText.gameObject.SetActive(false);
                taskNext.SetActive(false);
                returnBtn.SetActive(false);
                TaskShow(sortState);
                break;
            case SortStateType.FORTHETASK:
                break;
            case SortStateType.TASKREWARDS:
                if (gameFuction != null)
                {
                    gameFuction.SetActive(false);
                }
                if (gameTask != null)
                {
                    gameTask.SetActive(false);
                }
                if (gameTaskReward != null)
                {
                    gameTaskReward.SetActive(true);
                }
                // An unfinished daily task gets neither the next nor the return button, and
                // TaskRewardsShow binds no handlers for it. The task must not be null in this
                // view.
                if (task.TaskType == TaskType.Daily && task.TaskState != TaskStateType.Finished)
                {
                    taskNext.SetActive(false);
                    returnBtn.SetActive(false);
                }
                else
                {
                    if (returnBtn != null)
                    {
                        returnBtn.SetActive(true);
                    }
                    if (taskNext != null)
                    {
                        taskNext.SetActive(true);
                    }
                }
                TaskRewardsShow(task);
                break;
            case SortStateType.TASKDESCRIPTION:
                gameFuction.SetActive(false);
                gameTask.SetActive(false);
                gameTaskReward.SetActive(false);
                npcText.gameObject.SetActive(true);
                TypewriterEffect curText = npcText.GetComponent<TypewriterEffect>();
                curText.ResetToBeginning();
                taskNext.SetActive(false);
                returnBtn.SetActive(false);
                // The description view needs the task, which ViewTaskDescription plays from its
                // first dialog segment.
                ViewTaskDescription(task);
                break;
            default:
                break;
        }
    }

    void TaskRewardsShow(TaskInfo task)
    {
        if (task.TaskType == TaskType.Daily && task.TaskState != TaskStateType.Finished)
        {            
        }
        else
        {
            if (reciveLab != null)
            {
                // The label matching UnTake, Process or Finished is shown. Without reciveLab the
                // method stops here, before the rewards and the countdown.
                reciveLab.SetActive((task.TaskState == TaskStateType.UnTake));
            }
            else 
            {
                return;
            }
            sureLab.SetActive((task.TaskState == TaskStateType.Process));
            finishLab.SetActive((task.TaskState == TaskStateType.Finished));
            // The task stored here is what ConfirmTask sends when the button is clicked or the
            // countdown ends.
            UIEventListener.Get(taskNext).onClick = new UIEventListener.VoidDelegate(OnClickTaskCallC2S);
            UIEventListener.Get(taskNext).parameter = task;
            UIEventListener.Get(returnBtn).onClick = new UIEventListener.VoidDelegate(OnReturnNormal);
        }

        coinRewardLab.text = "[b]" + task.RewardCoin.ToString();
        expRewardLab.text = "[b]" + task.RewardExp.ToString();
        

        npcName.gameObject.SetActive(true);
        npcText.gameObject.SetActive(true);
        finishObj.SetActive(task.TaskState == TaskStateType.Finished);
        goalLab.gameObject.SetActive(true);
        goalLab.text = "[b]" + task.TaskGoalText;
        TypewriterEffect curText = goalLab.GetComponent<TypewriterEffect>();
        curText.ResetToBeginning();

        ItemValue itemInfo = null;
        // All cached reward views are hidden first, so a task with fewer rewards leaves the extra
        // ones hidden.
        foreach (ItemUI item in allitems.Values)
        {
            if (item != null)
            {
                item.gameObject.SetActive(false);
            }
        }

        // Slot j is reused when it exists. A reward whose equipment has no config entry is skipped
        // and its slot stays hidden; with two rewards where the second has no entry, only slot 0
        // shows.
        for (int j = 0; j < task.RewardList.Count; j++)
        {
            itemInfo = task.RewardList[j];
            EquipmentInfo equip = new EquipmentInfo(itemInfo.eid, itemInfo.count, EquipmentBelongTo.PREVIEW);
            EquipmentRef equipRef = ConfigMng.Instance.GetEquipmentRef(equip.EID);
            if (equip != null && equipRef != null)
            {
                if (!allitems.ContainsKey(j))
                {
                    ItemUI temp = ItemUI.CreatNew(taskReward.GetComponent<UIExGrid>(), j, null);
                    temp.FillInfo(equip);
                    allitems[j] = temp;
                }
                else
                {                    
                    allitems[j].FillInfo(equip);
                }
                allitems[j].gameObject.SetActive(true);
            }
        }
        // Starts the ten-second countdown that Update turns into an automatic confirm.
        timeLeftLab.gameObject.SetActive(false);
        isOnTaskCountDown = true;
        curTaskCountDownTime = 10.0f;
    }
    void CloseCountDown(int _id)
    {
        // Any guide step cancels a pending automatic confirm; the id is not used.
        isOnTaskCountDown = false;
        curTaskCountDownTime = 10.0f;
    }
    private void TaskShow(SortStateType sortType)
    {
        List<TaskInfo> list = new List<TaskInfo>();
        List<TaskInfo> tempList = GameCenter.taskMng.GetNPCTaskList(CurTarget.Type);

        if (tempList.Count == 0)
        {
            gameTask.SetActive(false);
        }

        // STORYTASKS keeps story-like tasks and finished daily ones, and DAILYTASKS keeps untaken
        // daily ones. Collection stops once four are gathered, and only the first tasks.Length go
        // into slots: with five matches and three slots, four are gathered and three shown.
        foreach (TaskInfo temp in tempList)
        {
            if (sortType == SortStateType.STORYTASKS)
            {
                if (temp.TaskType == TaskType.Main || temp.TaskType == TaskType.Branch || temp.TaskType == TaskType.CampReward
                    || temp.TaskType == TaskType.Dart || temp.TaskType == TaskType.MoveSand || temp.TaskType == TaskType.RunCircle || temp.TaskType == TaskType.CountryDaily || temp.TaskType == TaskType.CountryDailyProtect)
                {
                    list.Add(temp);
                }
                else
                {
                    if (temp.TaskType == TaskType.Daily && temp.TaskState == TaskStateType.Finished)
                    {
                      
                        list.Add(temp);
                    }
                }
            }
            else if (sortType == SortStateType.DAILYTASKS)
            {
                if (temp.TaskType == TaskType.Daily && temp.TaskState == TaskStateType.UnTake)
                {


                    list.Add(temp);
                }
            }
            if (list.Count > 3)
            {
                break;
            }
        }

        int Length = tasks.Length;
        // One matching task on an NPC without functions skips the list and opens the task's
        // description directly, marking isOnlyOneTask for OnReturnNormal.
        if (list.Count == 1 && CurTarget.Function == 0 && CurTarget.FunctionNext == 0)
        {
            isOnlyOneTask = true;
            sortState = SortStateType.TASKDESCRIPTION;
            Show(list[0]);
        }
        else
        {
            // Each filled slot carries its task as the click parameter for OnClickTaskItem;
            // leftover slots get a null task.
            for (int i = 0; i < Length; i++)
            {
                if (list.Count > i)
                {

                    tasks[i].Task = list[i];                   
                    UIEventListener.Get(tasks[i].gameObject).onClick = new UIEventListener.VoidDelegate(OnClickTaskItem);                    
                    UIEventListener.Get(tasks[i].gameObject).parameter = list[i];
                }
                else
                {

                    tasks[i].Task = null;
                }
            }

        }
    }

    private void ViewTaskDescription(TaskInfo task)
    {
        taskTalkNext = 0;

        // Untaken and in-progress tasks use the taker's dialog, and finished ones use the
        // committer's. Daily tasks also take that NPC's portrait and name from config, replacing
        // the target's.
        if (task.TaskState == TaskStateType.UnTake || task.TaskState == TaskStateType.Process)
        {
            NPCText = task.TakeFromNPCDialogText;
            if (task.TaskType == TaskType.Daily)
            {
                NPCSprite = task.TakeFromNPCHeadIcon;
                npcName.text ="[b]" + ConfigMng.Instance.GetNPCTypeRef(task.TakeFromNPCID).name;
            }
        }
        else
        {
            NPCText = task.CommitToNPCDialogText;
            if (task.TaskType == TaskType.Daily)
            {
                NPCSprite = task.CommitNPCHeadIcon;
                npcName.text = "[b]" + ConfigMng.Instance.GetNPCTypeRef(task.CommitNPCID).name;
            }
        }

        OnClickTaskTalkNext(task);
    }

    protected void ShowFirst()
    {
        npcText.gameObject.SetActive(true);
        npcText.text = "[b]" + CurTarget.Talk;
        // The tip sprite is set by name on npcTip's current atlas, without the rescaling that
        // NPCSprite applies.
        npcTip.spriteName = CurTarget.Tip;
        npcTip.gameObject.SetActive(true);

        npcName.gameObject.SetActive(true);
        npcName.text = "[b]" + CurTarget.Name;

        // The list holds function codes: the NPC's two functions, then taskTip when any story-like
        // task (here including Grow) or finished daily task exists.
        List<int> list = new List<int>();
        list.Add(CurTarget.Function);
        list.Add(CurTarget.FunctionNext);

        List<TaskInfo> tempList = GameCenter.taskMng.GetNPCTaskList(CurTarget.Type);
        if (tempList.Count == 0)
        {
            gameTask.SetActive(false);
        }

        foreach (TaskInfo temp in tempList)
        {
            if (temp.TaskType == TaskType.Main || temp.TaskType == TaskType.Branch || temp.TaskType == TaskType.Grow || temp.TaskType == TaskType.CampReward
                 || temp.TaskType == TaskType.Dart || temp.TaskType == TaskType.MoveSand || temp.TaskType == TaskType.RunCircle || temp.TaskType == TaskType.CountryDaily || temp.TaskType == TaskType.CountryDailyProtect)
            {
                list.Add(taskTip);
                break;
            }
            else
            {
                if (temp.TaskType == TaskType.Daily && temp.TaskState == TaskStateType.Finished)
                {
                  
                    list.Add(taskTip);
                    break;
                }
            }
        }

        int length = func.Length;
        // Only the first func.Length codes get a button, so with two buttons the appended code
        // gets none. Code 0 hides its button and switches to the story list through SortState,
        // which re-renders at once. Other codes show their button only at the required player
        // level; for example, level 20 against a FunctionOneLevel of 25 hides it.
        for (int i = 0; i < length; i++)
        {
            if (list.Count <= i)
            {
                func[i].SetActive(false);
            }
            else
            {
                UIEventListener.Get(func[i]).onClick = new UIEventListener.VoidDelegate(OnClickFunctionGame);
                // UIEventListener.Get adds the listener when it is missing, so GetComponent finds
                // it here.
                func[i].GetComponent<UIEventListener>().parameter = list[i];
                func_lab[i].text = "[b]" + CurTarget.FunctionOneName;
                if (list[i] == 0)
                {
                    func[i].SetActive(false);
                    SortState = SortStateType.STORYTASKS;
                }
                else
                {
                    int curMainPlayerLev = GameCenter.curMainPlayer.Level;
                    if (list[i] == CurTarget.Function)
                    {
                        func[i].gameObject.SetActive(curMainPlayerLev >= CurTarget.FunctionOneLevel);
                    }
                    else if (list[i] == CurTarget.FunctionNext)
                    {
                        func[i].gameObject.SetActive(curMainPlayerLev >= CurTarget.FunctionTwoLevel);
                    }
                }

            }
        }
        // A player auto-pathing to a task is returned to the normal state when the greeting opens.
        if (GameCenter.curMainPlayer.CurFSMState == MainPlayer.EventType.TASK_PATH_FIND)
        {
            GameCenter.curMainPlayer.GoNormal();
        }
    }
}
