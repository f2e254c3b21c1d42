/*
 * Runs a dig countdown window. Dig starts a timer whose slider and label drain from full to zero
 * over maxTime seconds. When the timer runs out, the window asks the server for the
 * search-treasure reward and closes. Being hit while the window is enabled closes it early, with
 * no reward request.
 */
using UnityEngine;

public class DuringDigTreatureWnd : GUIBase
{
    public float maxTime;

    protected float startTime = 0;
    /// <summary>
    /// Refresh sets this and the timeout clears it; Update does nothing while it is false, so the
    /// countdown runs only after Dig.
    /// </summary>
    protected bool skipFlag = false;

    public UISlider slider;
    public UILabel timer;

    public GameObject CloseObj;
    public GameObject digObj;


    void Awake()
    {
        this.mutualExclusion = true;
        this.layer = GUIZLayer.NORMALWINDOW;
        UIEventListener.Get(CloseObj).onClick = CloseWnd;
    }

    public void Dig(GameObject _obj)
    {
        Refresh();
    }

    // Update is called once per frame
    void Update()
    {
        if (skipFlag)
        {
            float t = Time.time - startTime;
            // Example: with maxTime 5 and t 2, the slider shows 0.6 and the label reads "3.0";
            // Lerp clamps, so after maxTime the slider stays at 0.
            slider.value = Mathf.Lerp(1, 0, t / maxTime);

            timer.text = (maxTime * slider.value).ToString("0.0");

            // 倒计时结束
            if (t > maxTime)
            {
                skipFlag = false;
                timer.text = "0";
                GameCenter.searchTreasureMng.C2S_AskSearchTreasureReward();
                CloseWnd(base.gameObject);
            }
        }
    }

    void OnEnable()
    {
        GameCenter.abilityMng.OnMainPlayerBeHit += BeHitCloseWnd;
    }

    void OnDisable()
    {
        GameCenter.abilityMng.OnMainPlayerBeHit -= BeHitCloseWnd;
    }

    void Refresh()
    {
        digObj.SetActive(false);
        slider.gameObject.SetActive(true);
        slider.value = 1;
        startTime = Time.time;
        skipFlag = true;
    }

    protected void BeHitCloseWnd(SmartActor _fromUser)
    {
        CloseWnd(base.gameObject);
    }

    void CloseWnd(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
    }
}
