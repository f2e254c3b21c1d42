/*
 * Sub-window that shows the countdown of the whole opening-service event: on open it starts
 * timerLab from OpenServiceWholeTimes and hides the label once the time runs out.
 */
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;

public class GuildRankSubWnd : SubWnd
{
    public UITimer timerLab;

    void Awake()
    {
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefTimes();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    private void RefTimes()
    {
        if (timerLab != null)
        {
            timerLab.gameObject.SetActive(true);
            // A value of 0 or less hides the label at once instead of starting the timer.
            if (GameCenter.openServiceMng.OpenServiceWholeTimes > 0)
            {
                timerLab.StartIntervalTimer((int)GameCenter.openServiceMng.OpenServiceWholeTimes);
                timerLab.onTimeOut = delegate (GameObject x)
                {
                    timerLab.gameObject.SetActive(false);
                };
            }
            else
            {
                timerLab.gameObject.SetActive(false);
            }

        }
    }
}
