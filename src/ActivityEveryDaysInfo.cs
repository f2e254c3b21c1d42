/*
 * Builds, from the config tables, the player's daily activities (filtered by camp) and the
 * activity-point reward boxes, then applies server packets that update run counts, the total
 * activity points and which boxes are claimed. Boxes are grouped into grades by their table type:
 * each grade's highest requirement becomes a threshold, and each grade maps to a range of reward
 * IDs. The total picks the grade shown, stepping back while an earlier grade still holds a
 * claimable box, and the progress bar measures points gained since the previous grade's threshold.
 * The first activity packet also records which activities are already open, so later openings show
 * as new.
 */
using UnityEngine;
using System.Collections.Generic;
public class ActivityEveryDaysInfo
{
    /// <summary>
    /// Total activity points from the latest server packet; every grade and progress value below is
    /// derived from it.
    /// </summary>
    protected int curProcessActiviyNum;
    protected int maxProcessActiviyNum;
    /// <summary>
    /// Public, and replaced wholesale by SortActivityEveryDaysDataList, so a reference held
    /// elsewhere keeps the old order.
    /// </summary>
    public List<ActivityEveryDaysData> ActivityEveryDaysDataList = new List<ActivityEveryDaysData>();
    protected List<ActivityEveryDaysRewardData> ActivityEveryDaysRewardDataList = new List<ActivityEveryDaysRewardData>();
    /// <summary>
    /// Reward type (grade) to that grade's requireAct values, kept sorted ascending.
    /// </summary>
    protected Dictionary<int, List<int>> activityEveryDaysRewardDataDic = new Dictionary<int, List<int>>();
    /// <summary>
    /// One threshold per grade, the grade's highest requireAct, sorted ascending.
    /// </summary>
    protected List<int> rewardActiviyTypeList = new List<int>();
    /// <summary>
    /// Grade to its [first reward ID, last reward ID] range.
    /// </summary>
    protected Dictionary<int, List<int>> rewardActiviyTypeGradeList = new Dictionary<int, List<int>>();
    protected bool isFirstLogin = true;
    public ActivityEveryDaysInfo(MainPlayerMng mng)
    {
        IsFirstLog = true;
        // Both lists are empty on construction, so both initialisers run here.
        if (ActivityEveryDaysDataList.Count <= 0)
        {
            InitActivityEveryDaysDataList(mng);
        }
        
        if (ActivityEveryDaysRewardDataList.Count <= 0)
        {
            InitActivityEveryDaysRewardDataList();
        }
        
    }
    #region 初始化与更新
    protected void InitActivityEveryDaysDataList(MainPlayerMng mng)
    {
        // A null manager gives camp -1, which keeps only rows with camp 0.
        int camp = mng != null ? mng.MainPlayerInfo.Camp : -1;
        FDictionary tableDic = ConfigMng.Instance.GetActivitiesRefTable();
        if (tableDic != null)
        {
            foreach (object item in tableDic.Values)
            {
                ActivitiesRef tableValueItem = item as ActivitiesRef;
                if (tableValueItem != null)
                {
                    ActivityEveryDaysData serverValueItem = new ActivityEveryDaysData(tableValueItem);
                    if (serverValueItem != null)
                    {
                        // Keeps the player's own camp activities plus the shared camp 0 ones.
                        if (serverValueItem.Camp == camp || serverValueItem.Camp == 0)
                        {
                            ActivityEveryDaysDataList.Add(serverValueItem);
                        }
                    }
                }
            }
        }
        else
        {
            Debug.LogError("获取到的每日活跃度静态表为Null");
        }
    }
    protected void InitActivityEveryDaysRewardDataList()
    {
        FDictionary tableDic = ConfigMng.Instance.GetActRewardsRefTable();
        rewardActiviyTypeList.Clear();
        if (tableDic != null)
        {
            foreach (object item in tableDic.Values)
            {
                ActRewardsRef tableValueItem = item as ActRewardsRef;
                if (tableValueItem != null)
                {
                    ActivityEveryDaysRewardData serverValueItem = new ActivityEveryDaysRewardData(tableValueItem);
                    if (serverValueItem != null)
                    {
                        ActivityEveryDaysRewardDataList.Add(serverValueItem);
                        if (!activityEveryDaysRewardDataDic.ContainsKey(serverValueItem.Type))
                        {
                            activityEveryDaysRewardDataDic[serverValueItem.Type] = new List<int>();
                        }
                        activityEveryDaysRewardDataDic[serverValueItem.Type].Add(serverValueItem.NeedActiviyDot);
                        // Sorting after each insert keeps the last element equal to the grade's
                        // largest requirement.
                        activityEveryDaysRewardDataDic[serverValueItem.Type].Sort();
                    }
                }
            }
            // Runs only after the whole table is grouped, because thresholds and ranges need each
            // grade's full list.
            InitRewardActiviyTypeList();
        }
        else
        {
            Debug.LogError("获取到的每日活跃度静态表为Null");
        }
    }

    protected void InitRewardActiviyTypeList()
    {
        #region 拿到一个级别的奖励值数
        foreach (int type in activityEveryDaysRewardDataDic.Keys)
        {
            if (activityEveryDaysRewardDataDic[type].Count > 0)
            {
                // A grade's threshold is its largest requirement: requirements 20, 40, 60, 80
                // contribute 80.
                rewardActiviyTypeList.Add(activityEveryDaysRewardDataDic[type][activityEveryDaysRewardDataDic[type].Count - 1]);
                if (!rewardActiviyTypeGradeList.ContainsKey(type))
                {
                    rewardActiviyTypeGradeList[type] = new List<int>();
                }

                // Ranges assume every grade holds Count rewards numbered consecutively from 1:
                // with 4 rewards per grade, grade 1 gets [1, 4], grade 2 [5, 8] and grade 3 [9,
                // 12]. For a grade above 1 the lower bound is added only when grade t-1 already
                // has an entry.
                if (type == 1)
                {
                    rewardActiviyTypeGradeList[type].Add(1);
                }
                else if(rewardActiviyTypeGradeList.ContainsKey(type -1) && rewardActiviyTypeGradeList.Count >0)
                {
                    rewardActiviyTypeGradeList[type].Add(type == 1? 1 : (type - 1) * activityEveryDaysRewardDataDic[type].Count + 1);
                }
                if (activityEveryDaysRewardDataDic.ContainsKey(type))
                {
                    rewardActiviyTypeGradeList[type].Add(type * activityEveryDaysRewardDataDic[type].Count);
                }
            }
        }
        #endregion
        rewardActiviyTypeList.Sort();
    }
    public void UpdateActivityEveryDaysDataList(pt_activity_info_d106 _data)
    {
        // Each entry carries an activity id and its run count; ids not in the camp-filtered list
        // are logged and skipped.
        for (int index = 0; index < _data.activity_info.Count; index++)
        {
            int activityID = (int)_data.activity_info[index].activity_id;
            int activityTime = (int)_data.activity_info[index].activity_time;

            ActivityEveryDaysData data = ActivityEveryDaysDataList.Find(
                (ActivityEveryDaysData temp) => { return temp.ID == activityID; }
                );
            if (data != null)
            {
                if (data.CurSerData != null)
                {
                    data.CurSerData.UpdateCurActivityDot(activityTime);
                }else
                {
                    Debug.LogError("curRef.CurSerData为NULL");
                }
            }
            else
            {
                Debug.LogError("找不到索引为" + activityID + "的静态表数据");
            }
        }
        // Runs after the counts are applied, so the first packet sets each activity's open-state
        // baseline.
        UpdateNewFuntion();
    }
    /// <summary>
    /// 判断是否开启新的功能--在有需求时主动调用
    /// </summary>
    protected void UpdateNewFuntion()
    {
        for (int i = 0; i < ActivityEveryDaysDataList.Count; i++)
        {
            if (ActivityEveryDaysDataList[i] != null)
            {
                // Only the first pass takes baselines; later packets leave them alone, so
                // activities that open later stay flagged as new.
                if (IsFirstLog)
                {
                    ActivityEveryDaysDataList[i].UpdateNewFuntion();
                }
            }
            // The flag clears after the last element is visited; with an empty list it stays true.
            if (i == ActivityEveryDaysDataList.Count - 1)
            {
                IsFirstLog = false;
            }
        }
    }
    public void UpdateActivityEveryDaysRewardDataList(pt_activity_info_d106 _data)
    {
        for (int index = 0; index < _data.activity_rewards.Count; index ++)
        {
            int id = (int)_data.activity_rewards[index];

            ActivityEveryDaysRewardData data = ActivityEveryDaysRewardDataList.Find(
                (ActivityEveryDaysRewardData temp) => { return temp.ID == id; }
                );
            if (data != null)
            {
                // Marks the listed reward ID as claimed; later total updates never undo Got.
                data.UpdateCurStateIsGot();
            }
            else
            {
                Debug.LogError("找不到索引为" + id + "的静态表数据");
            }
        }
    }
    public void UpdateCurActivityCount(pt_activity_info_d106 _data)
    {
        // Stores the total and pushes it to every reward so each recomputes CanGet or CannotGet.
        curProcessActiviyNum = (int)_data.activity_val;
        for (int i = 0; i < ActivityEveryDaysRewardDataList.Count; i++)
        {
            if (ActivityEveryDaysRewardDataList[i] != null)
            {
                ActivityEveryDaysRewardDataList[i].UpdateCurActivityCount(curProcessActiviyNum);
            }
        }
    }
    public void UpdateGetRewardSuccess(pt_activity_success_d14a _data)
    {
        for (int i = 0; i < _data.get_success_list.Count; i++)
        {
            int index = (int)_data.get_success_list[i].success_data;

            ActivityEveryDaysRewardData data = ActivityEveryDaysRewardDataList.Find(
                (ActivityEveryDaysRewardData temp) => { return temp.ID == index; }
                );
            if (data != null)
            {
                // After marking the box claimed, sets the gift display type and, only when the
                // current stage is a PlayGameStage, plays the box reward with that reward's item
                // list.
                data.UpdateCurStateIsGot();
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
                if (stage != null)
                {
                    stage.RandomBoxReward(data.RewardList);
                }
            }
            else
            {
                Debug.LogError("找不到索引为" + index + "的静态表数据");
            }
        }
    }
    #endregion
    #region 进度条相关

    /// <summary>
    /// 当前活动度
    /// </summary>
    public int CurActivityProcess { get { return curProcessActiviyNum; } }
    /// <summary>
    /// 每一级的当前活跃度
    /// </summary>
    protected int CurGradeActivityProcess { get { return curProcessActiviyNum - GradeDiff; } }
    /// <summary>
    /// 比前一个阶级开始的数减了多少
    /// </summary>
    protected int GradeDiff {
        get 
        {
            int diff = 0;
            // Same grade choice as CurRewardDataList: grade 1 if it has a claimable box, else one
            // grade back if the previous grade has one, else the grade the total falls in.
            int gradeType = FigureRewardActiviyType();
            //有可以领取的就减1；
            gradeType = FirstGradeHasRewardCanGet ? 1 : (AdvanceGradeHasRewardCanGet? gradeType - 1 : gradeType);
            
            // 没有可以领取的，则按当前活跃度刷新--所以不需要判断

            //判断是否超了
            gradeType = Mathf.Clamp(gradeType, 1, rewardActiviyTypeList[rewardActiviyTypeList.Count - 1]);
            //比较是否大于第一阶段的
            if (gradeType > 1)
            {
                // Subtracts the previous grade's threshold: with thresholds 80, 160, 240 and a
                // total of 100, grade 2 gives a diff of 80, so CurGradeActivityProcess is 20.
                diff = rewardActiviyTypeList.Count > gradeType - 1 ? rewardActiviyTypeList[gradeType - 2] : 0;
            }
            return diff;
        }
    }
    /// <summary>
    /// 当前阶级活跃度总数
    /// </summary>
    public int CurMaxActivityProcess 
    {
        get 
        {
            // Span of the shown grade: the requirement of the last reward in CurRewardDataList
            // minus GradeDiff; in the example, 160 - 80 = 80. An empty selection gives 0.
            maxProcessActiviyNum = CurRewardDataList.Count > 0 ? CurRewardDataList[CurRewardDataList.Count - 1].NeedActiviyDot - GradeDiff : 0;
            return maxProcessActiviyNum;
        }
    }
    /// <summary>
    /// 当前活跃度总数
    /// </summary>
    public int MaxActivityProcess 
    {
        get 
        {
            // Uses the last reward in table order; it shares maxProcessActiviyNum with
            // CurMaxActivityProcess, so the field holds whichever getter ran last.
            maxProcessActiviyNum = ActivityEveryDaysRewardDataList.Count > 0 ? ActivityEveryDaysRewardDataList[ActivityEveryDaysRewardDataList.Count - 1].NeedActiviyDot : 0;
            return maxProcessActiviyNum;
        }
    }
    /// <summary>
    /// 当前显示的活跃度
    /// </summary>
    public string CurActivityProcessText { get { return CurActivityProcess + "/" + MaxActivityProcess; }}
    /// <summary>
    /// 当前阶段的百分比
    /// </summary>
    public float CurActivityProcessRate {
        get
        {
            float rate = 0f;
            // Fraction of the shown grade, clamped to 0..1; in the example 20 / 80 gives 0.25.
            rate = Mathf.Clamp01((float)CurGradeActivityProcess / CurMaxActivityProcess);
            return rate;
        }
    }
    /// <summary>
    /// 是否首次登陆活跃度宝箱界面
    /// </summary>
    public bool IsFirstLog
    {
        get { return isFirstLogin; }
        set { isFirstLogin = value; }
        
    }
    #endregion
    #region 界面相关
    /// <summary>
    /// 当前显示的级别的数据
    /// </summary>
    public List<ActivityEveryDaysRewardData> CurRewardDataList 
    {
        get
        {
            List<ActivityEveryDaysRewardData> dataList = new List<ActivityEveryDaysRewardData>();
            // Grade from the total, clamped to the number of grades, since a total above every
            // threshold names a grade past the last one.
            int gradeType = FigureRewardActiviyType();
            //判断是否超了
            gradeType = Mathf.Clamp(gradeType, 1, rewardActiviyTypeGradeList.Count);

            // A claimable box in grade 1 pulls the view back to grade 1; otherwise the view steps
            // back one grade while the previous grade has a claimable box.
            if (FirstGradeHasRewardCanGet)
            {
                gradeType = 1;
            }
            else
            {
                //有可以领取的就减1；
                gradeType = AdvanceGradeHasRewardCanGet ? gradeType - 1 : gradeType;
                //判断是否超了
                gradeType = Mathf.Clamp(gradeType, 1, rewardActiviyTypeGradeList.Count);
            }

            // Each grade entry must hold both bounds; rewards are chosen by ID within [min, max].
            int minValue = rewardActiviyTypeGradeList[gradeType][0];
            int maxValue = rewardActiviyTypeGradeList[gradeType][1];
            for (int i = 0; i < ActivityEveryDaysRewardDataList.Count; i++)
            {
                if (ActivityEveryDaysRewardDataList[i].ID >= minValue && ActivityEveryDaysRewardDataList[i].ID <= maxValue)
                {
                    dataList.Add(ActivityEveryDaysRewardDataList[i]);
                }
            }
            return dataList;
        }
    }
    /// <summary>
    /// 拿到前一阶级是否有可以领取的
    /// </summary>
    protected bool AdvanceGradeHasRewardCanGet 
    { 
        get
        {
            bool isCanGet = false;
            int gradeType = FigureRewardActiviyType();
            //判断是否超了
            gradeType = Mathf.Clamp(gradeType, 1, rewardActiviyTypeGradeList.Count);
            // Grade 1 has no previous grade, so the result there is false.
            if (gradeType > 1)
            {
                int minValue = rewardActiviyTypeGradeList[gradeType - 1][0];
                int maxValue = rewardActiviyTypeGradeList[gradeType - 1][1];
                for (int i = 0; i < ActivityEveryDaysRewardDataList.Count; i++)
                {
                    if (ActivityEveryDaysRewardDataList[i].ID >= minValue && ActivityEveryDaysRewardDataList[i].ID <= maxValue
                        && ActivityEveryDaysRewardDataList[i].CurState == ActivityEveryDaysRewardData.State.CanGet)
                    {
                        isCanGet = true;
                        break;
                    }
                }
            }
            return isCanGet;
        }
    }

    protected bool FirstGradeHasRewardCanGet
    {
        get
        {
            bool isCanGet = false;
            // Requires grade 1 to have a two-bound entry in the range table.
            int minValue = rewardActiviyTypeGradeList[1][0];
            int maxValue = rewardActiviyTypeGradeList[1][1];
            for (int i = 0; i < ActivityEveryDaysRewardDataList.Count; i++)
            {
                if (ActivityEveryDaysRewardDataList[i].ID >= minValue && ActivityEveryDaysRewardDataList[i].ID <= maxValue
                    && ActivityEveryDaysRewardDataList[i].CurState == ActivityEveryDaysRewardData.State.CanGet)
                {
                    isCanGet = true;
                    break;
                }
            }
            return isCanGet;
        }
    }
    /// <summary>
    /// 是否有可以领取的
    /// </summary>
    public bool IsHaveRewardCanGet
    {
        get
        {
            // Scans every reward in all grades; true as soon as one is claimable.
            for (int i = 0; i < ActivityEveryDaysRewardDataList.Count; i ++)
            {
                if (ActivityEveryDaysRewardDataList[i].CurState == ActivityEveryDaysRewardData.State.CanGet)
                {
                    return true;
                }
            }
            return false;
        }
    }
    #endregion
    #region 其他
    public void SortActivityEveryDaysDataList()
    {
        List<ActivityEveryDaysData> tempList = new List<ActivityEveryDaysData>();
        List<ActivityEveryDaysData> orderList = new List<ActivityEveryDaysData>();
        for (int i = 0; i < ActivityEveryDaysDataList.Count; i ++)
        {
            // New activities still in progress go first, in their current order; the rest are
            // sorted by SortList and appended after them.
            if (ActivityEveryDaysDataList[i].IsNewFunction && ActivityEveryDaysDataList[i].CurState == ActivityEveryDaysData.State.Process)
            {
                tempList.Add(ActivityEveryDaysDataList[i]);
            }
            else
            {
                orderList.Add(ActivityEveryDaysDataList[i]);
            }
        }
        orderList.Sort(SortList);
        tempList.AddRange(orderList);
        ActivityEveryDaysDataList = tempList;
    }
    protected int SortList(ActivityEveryDaysData _e1, ActivityEveryDaysData _e2)
    {
        // Only the sign matters: lower state values first (Process, NotOpen, Finish), with equal
        // states ordered by IndexID ascending.
        if (_e1.CurState < _e2.CurState)
        {
            return int.MinValue;
        }
        else
        {
            if (_e1.CurState == _e2.CurState)
            {
                return _e1.IndexID - _e2.IndexID;
            }
            else
            {
                return int.MaxValue;
            }
        }
    }

    protected int FigureRewardActiviyType()
    {
        int activityType = 1;
        for (int i = 0; i < rewardActiviyTypeList.Count; i ++)
        {
            // Counts the thresholds the total strictly exceeds, plus one: with thresholds 80, 160,
            // 240, a total of 80 gives 1, 100 gives 2, and 300 gives 4, past the last grade, which
            // is why callers clamp.
            if (CurActivityProcess > rewardActiviyTypeList[i])
            {
                activityType++;
            }
            else 
            {
                break;
            }
        }
        return activityType;
    }

    #endregion

}
