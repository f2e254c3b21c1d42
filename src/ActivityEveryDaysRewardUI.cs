/*
 * Shows one reward box: Refresh stores the data, shows its requirement, shows the opened object
 * only when claimed, the closed object while unclaimed, and the glow when claimable; a click hands
 * the stored data to the treasure book manager.
 */
using UnityEngine;

public class ActivityEveryDaysRewardUI : MonoBehaviour
{
    public UILabel activityDot;
    public GameObject openObj, closeObj;
    public GameObject effect;
    protected ActivityEveryDaysRewardData curData;
    private void Awake()
    {
        // The click handler is attached once, in Awake.
        UIEventListener.Get(gameObject).onClick = ClickeBox;
    }
    private void OnEnable()
    {
        
    }
    private void OnDisable()
    {
        
    }

    public void Refresh(ActivityEveryDaysRewardData _data)
    {
        if (_data == null)
        {
            Debug.LogError("_data为Null");
            return;
        }
        curData = _data;
        if (activityDot != null)
        {
            activityDot.text = _data.NeedActiviyDot.ToString();
        }
        if (openObj != null)
        {
            // A None state, before any total was pushed, hides both the opened and closed objects.
            openObj.gameObject.SetActive(_data.CurState == ActivityEveryDaysRewardData.State.Got);
        }
        if (closeObj != null)
        {
            closeObj.gameObject.SetActive(_data.CurState == ActivityEveryDaysRewardData.State.CannotGet || 
                _data.CurState == ActivityEveryDaysRewardData.State.CanGet);
        }
        if (effect != null)
        {
            effect.gameObject.SetActive(_data.CurState == ActivityEveryDaysRewardData.State.CanGet);
        }
    }

    protected void ClickeBox(GameObject _obj)
    {
        // Passes the data from the last successful Refresh, or null if none has happened.
        GameCenter.treasureBookMng.ClickRewardBox(curData);
    }
}
