/*
 * One weekly bounty reward slot, looked up in config by its inspector id on every access. A click
 * claims the reward once postWeekCount reaches the slot's condition and otherwise raises
 * ShowPostRewardEvent for a preview. FillInfo redraws the closed, opened and ready states on
 * enable and whenever the weekly reward state changes.
 */
using UnityEngine;

/// <summary>
/// 周常任务奖励单元
/// </summary>
public class PostWeekRewardUI : MonoBehaviour {
    public int id;
    public UISprite closed;
    public UISprite opened;
    public UILabel activeNum;
    public GameObject effectObj;
    protected PostWeekRewardRef CurInfo{get{ return ConfigMng.Instance.GetPostWeekRewardRef(id); }}
    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = GetReward;
    }

    void GetReward(GameObject _obj)
    {
        int _curNum = GameCenter.taskMng.postWeekCount;
        // With a condition of 5, a count of 5 sends the claim for this id, while a count of 4 only
        // opens the preview.
        if (_curNum >= CurInfo.condition)
        {
            GameCenter.taskMng.C2S_AskPostWeekReward(CurInfo.id);
        }
        else 
        {
            GameCenter.taskMng.ShowPostRewardEvent(CurInfo);
        }
        
    }

    void OnEnable()
    {
        FillInfo();
        // Removing before adding keeps a single subscription.
        GameCenter.taskMng.GetPostWeekRewardStateEvent -= FillInfo;
        GameCenter.taskMng.GetPostWeekRewardStateEvent += FillInfo;
    }

    void OnDisable()
    {
        GameCenter.taskMng.GetPostWeekRewardStateEvent -= FillInfo;
    }

    /// <summary>
    /// 填充单元信息
    /// </summary>
    private void FillInfo()
    {
        if (CurInfo == null)
            return;
        var _gotDic = GameCenter.taskMng.postWeekRewardIsGotDic;
        int _needNum = CurInfo.condition;
        int _curHaveNum = GameCenter.taskMng.postWeekCount;
        closed.gameObject.SetActive(!_gotDic.ContainsKey(id));
        // The effect marks a slot that is not yet taken and already reached. For example,
        // condition 5 with count 6 and no entry in the dictionary shows it.
        effectObj.SetActive(!_gotDic.ContainsKey(id) && _needNum <= _curHaveNum);
        opened.gameObject.SetActive(_gotDic.ContainsKey(id));
        activeNum.text = CurInfo.condition.ToString();
    }
}
