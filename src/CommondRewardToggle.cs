/*
 * Drives the red-dot tip of one reward tab. While enabled, it listens for the common reward
 * manager's event and shows tipObj only when rewardState holds a value above zero for this
 * component's type.
 */
using UnityEngine;

public class CommondRewardToggle : MonoBehaviour
{
    public RewardSystemType type;
    public UIToggle toggle;
    public GameObject tipObj;
    /// <summary>
    /// 当点击后去 该活动是否有可以领取的奖励
    /// </summary>
    protected bool ContainerRewardCanGet
    {
        get
        {
            //查找该活动的领取状态,判断是否可以领取
            if (GameCenter.commonRewardMng.rewardState.ContainsKey(type))
            {
                // A missing key counts as nothing to claim. A stored 0 or below hides the tip, and
                // a stored 2 shows it.
                return GameCenter.commonRewardMng.rewardState[type] > 0;
            }
            return false;
        }
    }
    void Awake()
    {
    }
    void OnEnable()
    {
        GameCenter.commonRewardMng.CommonRewardIsCanGetEvent += SetCommondRewardTip;
        // Refreshing on enable picks up changes that were missed while the component was disabled
        // and unsubscribed.
        Refresh();
    }
    void OnDisable()
    {
        GameCenter.commonRewardMng.CommonRewardIsCanGetEvent -= SetCommondRewardTip;
    }
    void Refresh()
    {
        SetCommondRewardTip();
    }
    /// <summary>
    /// 设置红点
    /// </summary>
    protected void SetCommondRewardTip()
    {
        if (tipObj != null)
        {
            tipObj.SetActive(ContainerRewardCanGet);
        }
    }
}
