/*
 * Draws the current bounty task screen from state held in GameCenter.taskMng: description, goal,
 * star bar, round count, star-scaled coin and experience, and the go, finish and max-star
 * controls. Handlers are attached only while the object is enabled. A star/count change runs
 * SetStar, which ends in Refresh, so one event redraws the whole screen. Once the round is over,
 * the task parts are blanked and the weekly reward panel and count take their place.
 */
using UnityEngine;

/// <summary>
/// 单个任务界面
/// </summary>
public class OneConutTask : MonoBehaviour {

    public UILabel taskCount;                       //任务次数
    public UILabel taskDes;                         //任务描述
    public UILabel taskGoal;                        //任务目标
    public UILabel coin;
    public UILabel exp;
    public UILabel costMaxStar;
    public UISprite star;
    public UIButton gotoBtn;
    public UIButton finishBtn;
    public GameObject noneObj;
    public GameObject haveObj;
    public GameObject maxStarObj;
    public GameObject weekRewardObj;                //周常任务奖励
    public UILabel postWeeklyCount;                 //周常任务数量



    /// <summary>
    /// Every read goes to taskMng.curPostInfo, so the screen always shows the manager's current
    /// bounty task, and the value is null when none is set.
    /// </summary>
    protected TaskInfo CurInfo
    {
        get { return GameCenter.taskMng.curPostInfo; }
    }

    void Awake()
    {
        UIEventListener.Get(gotoBtn.gameObject).onClick = GoToDoTask;
    }

    void OnEnable()
    {
        // Removing the handlers before adding them keeps one subscription per handler. SetStar
        // already ends in Refresh, and OnTaskUpDate repeats that only when a task exists.
        UnRegitEvent();
        RegistEvent();
        SetStar();
        OnTaskUpDate(CurInfo);
        SetWeekCount();
    }

    void OnDisable()
    {
        UnRegitEvent();
    }


    /// <summary>
    /// 注册事件
    /// </summary>
    protected void RegistEvent()
    {
        GameCenter.taskMng.PostTaskChangeEvent += Refresh;
        GameCenter.taskMng.GetStarAndCountEvent += SetStar;
        GameCenter.taskMng.updateSingleTask += OnTaskUpDate;
        GameCenter.taskMng.GetPostWeekRewardStateEvent += SetWeekCount;
    }

    /// <summary>
    /// 反注册事件
    /// </summary>
    protected void UnRegitEvent()
    {
        GameCenter.taskMng.PostTaskChangeEvent -= Refresh;
        GameCenter.taskMng.GetStarAndCountEvent -= SetStar;
        GameCenter.taskMng.updateSingleTask -= OnTaskUpDate;
        GameCenter.taskMng.GetPostWeekRewardStateEvent -= SetWeekCount;
    }



    /// <summary>
    /// 刷新界面
    /// </summary>
    private void Refresh()
    {
        TaskInfo taskInfo = CurInfo;
        int _number = 0;
        // The round is over once more than ten posts have been counted or no task is current. For
        // example, a curPostCount of 11 makes the rewards show 0 and swaps in the weekly panel.
        bool _isOver = GameCenter.taskMng.curPostCount>10 || taskInfo == null;
        int _curStar = GameCenter.taskMng.curStar;
        // Each star above the first adds percentEveryStar percent. With 10 and three stars,
        // 10*2/100 = 0.2, so a 1000 coin reward shows CeilToInt(1200) = 1200.
        float _rewardPercent = GameCenter.taskMng.percentEveryStar * (_curStar - 1) / 100f;
        int _rewardCoin = !_isOver ? Mathf.CeilToInt(taskInfo.RewardCoin * (1 + _rewardPercent)) : _number;
        int _rewardExp = !_isOver ? Mathf.CeilToInt(taskInfo.RewardExp * (1 + _rewardPercent)) : _number;

         
        if (noneObj != null)
            noneObj.SetActive(_isOver);
        if (haveObj != null)
            haveObj.SetActive(!_isOver);
        if (weekRewardObj != null)
            weekRewardObj.SetActive(_isOver);
        // While that panel is visible, every Refresh asks the server for weekly reward data.
        if (weekRewardObj != null && weekRewardObj.activeSelf)
        {
            GameCenter.taskMng.C2S_AskPostWeekRewardData();
        }
        if (costMaxStar != null)
            costMaxStar.text = GameCenter.taskMng.costDiamondMaxStar.ToString();    //满星价格

        // With no current task, maxStarObj keeps whatever state it had.
        if(CurInfo!=null)
            if (maxStarObj != null)
                maxStarObj.SetActive(CurInfo.TaskState == TaskStateType.Process&&_curStar<5); //只有进行中而且未满星时才需要显示满星所需花费


        if (taskDes != null && taskInfo!=null)
            taskDes.text = "[b]" + (!_isOver ?  taskInfo.TaskDescription: string.Empty);  //任务描述
        if (taskGoal != null && taskInfo != null)
            taskGoal.text = "[b]" + (!_isOver ? taskInfo.TaskGoalText : string.Empty); //任务目标
        if (coin != null)
            coin.text = "[b]" + (!_isOver ?  _rewardCoin.ToString() : _number.ToString()); //金币
        if (exp != null)
            exp.text = "[b]" + (!_isOver ? _rewardExp.ToString() : _number.ToString()); //经验
        // When the round is over, the go and finish buttons keep whatever state they had.
        if (!_isOver)
        {
            if (gotoBtn != null)
                gotoBtn.gameObject.SetActive(CurInfo.TaskState != TaskStateType.Finished);//前往
            if (finishBtn != null)
                finishBtn.gameObject.SetActive(CurInfo.TaskState == TaskStateType.Finished);//完成
        }
    }



    /// <summary>
    /// 设置星级并计数
    /// </summary>
    private void SetStar()
    {
        //星级
        int _curStar = GameCenter.taskMng.curStar;

        // Each star is 70 pixels wide, so three stars give a width of 210, and with no task the
        // bar collapses to 0.
        if (star != null)
            star.width = CurInfo != null ? 70 * _curStar : 0;

        //当前任务计数
        int _curPostNum = GameCenter.taskMng.curPostCount;
        if (taskCount != null)
        {
            TextReplaceConfigRef refTextRef = ConfigMng.Instance.GetTextReplaceConfigRef(12);
            TextReplaceConfigRef refTextEndRef = ConfigMng.Instance.GetTextReplaceConfigRef(13);
            // The first text gets #0# replaced by curPostCount. The second is shown instead when
            // there is no task or curPostCount is above 10.
            if (refTextRef != null && refTextEndRef != null)
                taskCount.text = "[b]" + (CurInfo != null && GameCenter.taskMng.curPostCount <= 10 ? refTextRef.textReplace.Replace("#0#", _curPostNum.ToString()) : refTextEndRef.textReplace);
        }
        Refresh();
    }


    /// <summary>
    /// The passed task is ignored, and the view is redrawn from CurInfo.
    /// </summary>
    protected void OnTaskUpDate(TaskInfo _newTask)
    {
        if (CurInfo == null)
            return;
        Refresh();
    }

    /// <summary>
    /// 立即提升至5星
    /// </summary>
    public void AskMaxSatr()
    {
        GameCenter.taskMng.C2S_AskMaxSatr(TaskType.PostReward);
    }

    /// <summary>
    /// 前往任务
    /// </summary>
    public void GoToDoTask(GameObject obj)
    {
        // Starts tracing the task, then releases this window and brings up the fight and skill
        // UIs.
        GameCenter.curMainPlayer.GoTraceTask(CurInfo);
        GameCenter.uIMng.ReleaseGUI(GUIType.POSTREWARD);
        GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT);
        GameCenter.uIMng.SwitchToUI(GUIType.SKILLRELEASE);
    }


    /// <summary>
    /// 完成任务
    /// </summary>
    public void AskFinishCurPostTask()
    {
        GameCenter.taskMng.C2S_AskFinishCurPostTask();
    }


    /// <summary>
    /// 周常任务次数
    /// </summary>
    protected void SetWeekCount()
    {
        int _getCount = GameCenter.taskMng.postWeekCount;
        if (postWeeklyCount != null)
        {
            // Shown as the weekly count over the configured maximum, for example 3/7.
            postWeeklyCount.text = _getCount.ToString() + "/" + ConfigMng.Instance.GetMaxPostWeekCount().ToString();
        }
    }
}
