/*
 * A top-layer, mutually exclusive window that previews weekly bounty rewards. While its events are
 * bound, ShowPostRewardEvent opens a panel listing the items of the given reward, and the close
 * object hides it again. Closing the window sets the next window through InventoryUtility and asks
 * the task manager to refresh its task window grid.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 悬赏的奖励界面
/// </summary>
public class PostRewardWnd : GUIBase
{

    public GameObject rewardObj;
    public GameObject clseRewardObj;
    public ItemUIContainer conatainer;



    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        UIEventListener.Get(clseRewardObj).onClick = CloseShowReward;
    }


    void OnEnable()
    {
    }

    void OnDisable()
    {

    }

    /// <summary>
    /// 刷新
    /// </summary>
    void Refresh()
    {

            }

    /// <summary>
    /// 打开窗口
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
        InventoryUtility.SetNextWndType();
        if (GameCenter.taskMng.OnRefreshTaskWndGird != null) GameCenter.taskMng.OnRefreshTaskWndGird();
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.taskMng.ShowPostRewardEvent += OpenShowReward;
        }
        else
        {
            GameCenter.taskMng.ShowPostRewardEvent -= OpenShowReward;
        }
    }
    

    protected void OpenAdventureWnd()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.ADVENTURE);
    }

    /// <summary>
    /// 展示周常奖励
    /// </summary>
    protected void OpenShowReward(PostWeekRewardRef _curRef)
    {
        // The panel is shown before the items are loaded. If GetRewardListAlongProf returns null
        // for the dropid, the container keeps its previous items.
        if (rewardObj != null)
            rewardObj.SetActive(true);
        List<EquipmentInfo> _tempEqList = GameCenter.mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(_curRef.dropid);
        if (_tempEqList != null)
           conatainer.RefreshItems(_tempEqList);
    }

    /// <summary>
    ///关闭展示周常奖励
    /// </summary>
    protected void CloseShowReward(GameObject _obj)
    {
        if (rewardObj != null)
            rewardObj.SetActive(false);
    }
}
