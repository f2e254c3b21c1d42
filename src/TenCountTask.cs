/*
 * Ten-round bounty summary panel showing daily coin and experience, reward items, the one-click
 * finish fee, reset cost and time, and rounds done, all read from GameCenter.taskMng. Refresh runs
 * on enable and on CampTaskChangeEvent and calls SetObj, which calls SetNoneObj, so each event
 * redraws from its own step down. The buttons forward to the manager's one-click finish, ten-round
 * reward and reset requests.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 十环任务界面
/// </summary>
public class TenCountTask : MonoBehaviour
{

    public UILabel coin;
    public UILabel exp;
    public ItemUIContainer container;
    public UILabel taskCount;
    public UILabel costFinishAll;
    public UILabel reloadTaskCost;
    public GameObject haveObj;
    public GameObject noneObj;

    public UIButton finishAllBtn;
    public UIButton getTenCountBtn;
    public UILabel reloadLabel;

    void Awake()
    {
        if (finishAllBtn != null)
            UIEventListener.Get(finishAllBtn.gameObject).onClick = AskFinishAllPostTask;
        if (getTenCountBtn != null)
            UIEventListener.Get(getTenCountBtn.gameObject).onClick = AskTenCountReward;
    }

    void OnEnable()
    {
        Refresh();
        GameCenter.taskMng.CampTaskChangeEvent += Refresh;
        GameCenter.taskMng.GetStarAndCountEvent += SetObj;
        GameCenter.taskMng.GetTenCountRewardSuccessEvent += SetNoneObj;
    }

    void OnDisable()
    {
        GameCenter.taskMng.CampTaskChangeEvent -= Refresh;
        GameCenter.taskMng.GetStarAndCountEvent -= SetObj;
        GameCenter.taskMng.GetTenCountRewardSuccessEvent -= SetNoneObj;
    }


    /// <summary>
    /// 刷新
    /// </summary>
    void Refresh()
    {
        List<EquipmentInfo> _tempRewardList = GameCenter.taskMng.rewardList;
        PlayerExpRef _tempPlayerExpRef = GameCenter.taskMng.curPlayerExpRef;
        if (_tempPlayerExpRef != null)
        {
            if (coin != null)
                coin.text = "[b]" + _tempPlayerExpRef.dailyCoin.ToString();
            if (exp != null)
                exp.text = "[b]" + _tempPlayerExpRef.dailyExp.ToString();
        }
        if (costFinishAll != null)
            costFinishAll.text = "[b]" + GameCenter.taskMng.FinishAllTaskFee().ToString();//一键完成的消费
        // Items are refreshed only when the list is non-empty; otherwise the container keeps its
        // old contents.
        if (container != null && _tempRewardList.Count>0)
         container.RefreshItems(_tempRewardList, 3, _tempRewardList.Count);
        if(reloadLabel)
            reloadLabel.text =GameCenter.taskMng.RelaodTimes();//重置任务按钮饿时间
        SetObj();
    }

    /// <summary>
    /// 设置按钮
    /// </summary>
    private void SetObj()
    {
        TaskInfo _tempTask = GameCenter.taskMng.curPostInfo;
        // Uses the same end-of-round rule as the single task screen: more than ten posts counted,
        // or no current task.
        bool _isOver = GameCenter.taskMng.curPostCount > 10 || _tempTask == null;
        // One-click finish appears only while rounds remain and the manager allows it. The
        // ten-round reward button appears only after the round has ended.
        if (finishAllBtn != null)
            finishAllBtn.gameObject.SetActive(!_isOver && GameCenter.taskMng.JugeCanFinishAllPostTask());
        if (getTenCountBtn != null)
            getTenCountBtn.gameObject.SetActive(_isOver);

        // Rounds done is curPostCount minus one, kept within 0 to 10. A count of 1 shows 0/10, and
        // 11 or more shows 10/10.
        int _countNum = Mathf.Clamp(GameCenter.taskMng.curPostCount - 1, 0, 10);
        if (taskCount != null)
            taskCount.text = "[b]" + _countNum.ToString() + "/10";//当前任务次数
        if (costFinishAll != null)
            costFinishAll.text = GameCenter.taskMng.FinishAllTaskFee().ToString();//当前一键完成花费
        if (reloadLabel != null)
        {
            reloadLabel.text = GameCenter.taskMng.RelaodTimes();
        }
        SetNoneObj();
    }

    /// <summary>
    /// 设置没有领取意外的UI
    /// </summary>
    private void SetNoneObj()
    {
        // A value of 1 means the ten-round reward was taken and shows noneObj; any other value
        // shows haveObj.
        int _isGot = GameCenter.taskMng.getTenCountReward;
        if (haveObj != null)
            haveObj.SetActive(_isGot != 1);
        if (noneObj != null)
            noneObj.SetActive(_isGot == 1);

        PlayerExpRef _tempPlayerExpRef = GameCenter.taskMng.curPlayerExpRef;
        if (reloadTaskCost != null && _tempPlayerExpRef != null)
            reloadTaskCost.text = "[b]" + _tempPlayerExpRef.resetDailyCost.ToString();
    }



    /// <summary>
    /// 询问一键完成所有任务
    /// </summary>
    public void AskFinishAllPostTask(GameObject obj)
    {
        // Goes through the manager's AskFinishAllPostTask rather than a direct server request.
        GameCenter.taskMng.AskFinishAllPostTask();
    }

    /// <summary>
    /// 询问领取十环任务奖励
    /// </summary>
    public void AskTenCountReward(GameObject obj)
    {
        GameCenter.taskMng.C2S_AskTenCountReward(TaskType.PostReward);
    }

    /// <summary>
    /// 重置任务
    /// </summary>
    public void AskReLoad()
    {
         GameCenter.taskMng.C2S_AskReLoad();
    }
}
